/// <summary>
/// An immutable wrapper around one int, marked with the Tag attribute.
/// </summary>
[Tag]
internal struct SizeValue
{
	public readonly int Value;

	public SizeValue(int value)
	{
		Value = value;
	}
}

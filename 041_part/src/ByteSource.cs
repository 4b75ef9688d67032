/// <summary>
/// Abstract base whose subclasses hand out bytes one at a time through GetToken.
/// </summary>
internal abstract class ByteSource
{
	public abstract byte GetToken();

	protected ByteSource()
	{
	}
}

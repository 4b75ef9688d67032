/// <summary>
/// Declares validity check, value retrieval and reset operations for implementers.
/// </summary>
internal interface IValidatable
{
	bool IsValid();

	object GetValue();

	void Reset();
}

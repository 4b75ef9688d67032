// A kind of the runtime's stack values that the given kinds copy from. Its values are made by the runtime's
// interpreter, which is not in this part; the kinds here read them through the one member they call.
internal abstract class Int64Value : StackValue
{
	protected Int64Value()
		: base(6)
	{
	}

	public abstract long ayx();
}

// A kind of the runtime's stack values that the given kinds copy from. Its values are made by the runtime's
// interpreter, which is not in this part; the kinds here read them through the one member they call.
internal abstract class DoubleValue : StackValue
{
	protected DoubleValue()
		: base(14)
	{
	}

	public abstract double zi();
}

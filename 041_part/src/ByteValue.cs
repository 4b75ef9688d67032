// A kind of the runtime's stack values that the given kinds copy from. Its values are made by the runtime's
// interpreter, which is not in this part; the kinds here read them through the one member they call.
internal abstract class ByteValue : StackValue
{
	protected ByteValue()
		: base(23)
	{
	}

	public abstract byte avr();
}

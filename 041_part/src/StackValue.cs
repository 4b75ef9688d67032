// A value on the obfuscator runtime's evaluation stack: its kind (the number each kind hands its base) and
// the tag a value carries along when it is copied or cloned.
internal abstract class StackValue
{
	private readonly int kind;
	private object tag;

	protected StackValue(int kind)
	{
		this.kind = kind;
	}

	public int avc()
	{
		return this.kind;
	}

	public object bfd()
	{
		return this.tag;
	}

	public void avc(object tag)
	{
		this.tag = tag;
	}

	public abstract object GetBoxedValue();

	public abstract void SetBoxedValue(object value);

	public abstract StackValue Clone();

	public abstract StackValue CopyFrom(StackValue source);
}

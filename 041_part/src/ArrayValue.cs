/*
 * Holds an Array reference as a stack value with base code 10, and converts it to and from boxed
 * objects and other stack values.
 */
using System;

internal sealed class ArrayValue : StackValue
{
	private Array array;

	public ArrayValue()
		: base(10)
	{
	}

	public Array GetArray()
	{
		return this.array;
	}

	public void SetArray(Array value)
	{
		this.array = value;
	}

	public override object GetBoxedValue()
	{
		return GetArray();
	}

	public override void SetBoxedValue(object value)
	{
		SetArray((Array)value);
	}

	public override StackValue Clone()
	{
		ArrayValue copy = new ArrayValue();
		copy.SetArray(this.array);
		copy.avc(bfd());
		return copy;
	}

	/// <summary>
	/// Accepts only sources whose avc() code is 4 or 10. For code 4, the object from azs() must be
	/// an Array, or the cast throws InvalidCastException.
	/// </summary>
	public override StackValue CopyFrom(StackValue source)
	{
		avc(source.bfd());
		switch (source.avc())
		{
		case 4:
			this.SetArray((Array)((ObjectRefValue)source).azs());
			break;
		case 10:
			this.SetArray(((ArrayValue)source).GetArray());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}

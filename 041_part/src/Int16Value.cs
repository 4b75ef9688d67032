/*
 * A short stack value with base code 18 that converts boxed objects and other stack values into a
 * 16-bit signed integer.
 */
using System;

internal sealed class Int16Value : StackValue
{
	private short value;

	public Int16Value()
		: base(18)
	{
	}

	public short GetValue()
	{
		return this.value;
	}

	public void SetValue(short value)
	{
		this.value = value;
	}

	public override object GetBoxedValue()
	{
		return GetValue();
	}

	public override void SetBoxedValue(object value)
	{
		// Each boxed type is unboxed as itself before it is narrowed, because unboxing a boxed int
		// straight to short throws InvalidCastException. Other values, such as strings, go through
		// Convert.ToInt16, which throws OverflowException when out of range and returns 0 for
		// null.
		if (value is int)
		{
			SetValue((short)(int)value);
			return;
		}
		if (value is long)
		{
			SetValue((short)(long)value);
			return;
		}
		if (value is ushort)
		{
			SetValue((short)(ushort)value);
			return;
		}
		if (value is uint)
		{
			SetValue((short)(uint)value);
			return;
		}
		if (value is ulong)
		{
			SetValue((short)(ulong)value);
			return;
		}
		if (value is float)
		{
			SetValue((short)(float)value);
			return;
		}
		if (value is double)
		{
			SetValue((short)(double)value);
			return;
		}
		SetValue(Convert.ToInt16(value));
	}

	public override StackValue Clone()
	{
		Int16Value copy = new Int16Value();
		copy.SetValue(this.value);
		copy.avc(bfd());
		return copy;
	}

	public override StackValue CopyFrom(StackValue source)
	{
		// avc(source.bfd()) runs before the switch, so it has already taken effect when an unknown
		// code throws ArgumentOutOfRangeException.
		avc(source.bfd());
		switch (source.avc())
		{
		case 5:
			// Code 5 goes through Convert.ToByte, so values outside 0 to 255 throw
			// OverflowException. The plain casts in the other cases, in an unchecked context, keep
			// only the low 16 bits, so 70000 becomes 4464.
			this.SetValue((short)Convert.ToByte(((cu)source).akn()));
			break;
		case 23:
			this.SetValue((short)((ByteValue)source).avr());
			break;
		case 19:
			this.SetValue((short)((StringValue)source).zk());
			break;
		case 18:
			this.SetValue(((Int16Value)source).GetValue());
			break;
		case 12:
			this.SetValue((short)((IntVariant)source).Amount());
			break;
		case 6:
			this.SetValue((short)((Int64Value)source).ayx());
			break;
		case 2:
			this.SetValue(Convert.ToInt16(((EnumValue)source).ayr()));
			break;
		case 25:
			this.SetValue((short)((ShortValue)source).asq());
			break;
		case 9:
			this.SetValue((short)((UInt32Value)source).avw());
			break;
		case 8:
			this.SetValue((short)((UInt64Value)source).GetValue());
			break;
		case 14:
			this.SetValue((short)((DoubleValue)source).zi());
			break;
		case 3:
			this.SetValue((short)((FloatValue)source).arz());
			break;
		case 11:
			this.SetValue((short)(int)((IntPtrValue)source).avy());
			break;
		case 4:
			this.SetValue(Convert.ToInt16(((ObjectRefValue)source).azs()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}

/*
 * A ulong stack value with base code 8 that converts boxed objects and other stack values into an
 * unsigned 64-bit integer.
 */
using System;

internal sealed class UInt64Value : StackValue
{
	private ulong value;

	public UInt64Value()
		: base(8)
	{
	}

	public ulong GetValue()
	{
		return this.value;
	}

	public void SetValue(ulong value)
	{
		this.value = value;
	}

	public override object GetBoxedValue()
	{
		return GetValue();
	}

	public override void SetBoxedValue(object value)
	{
		// Signed and floating boxed types are unboxed as themselves and then cast, so in an
		// unchecked context -1 becomes 18446744073709551615. Other values go through
		// Convert.ToUInt64, which throws OverflowException for negatives and returns 0 for null.
		if (value is short)
		{
			SetValue((ulong)(short)value);
			return;
		}
		if (value is int)
		{
			SetValue((ulong)(int)value);
			return;
		}
		if (value is long)
		{
			SetValue((ulong)(long)value);
			return;
		}
		if (value is float)
		{
			SetValue((ulong)(float)value);
			return;
		}
		if (value is double)
		{
			SetValue((ulong)(double)value);
			return;
		}
		SetValue(Convert.ToUInt64(value));
	}

	public override StackValue Clone()
	{
		UInt64Value copy = new UInt64Value();
		copy.SetValue(this.value);
		copy.avc(bfd());
		return copy;
	}

	public override StackValue CopyFrom(StackValue source)
	{
		// avc(source.bfd()) runs before the switch, so it stays applied even when an unknown code
		// throws ArgumentOutOfRangeException.
		avc(source.bfd());
		switch (source.avc())
		{
		case 5:
			this.SetValue((ulong)Convert.ToByte(((cu)source).akn()));
			break;
		case 23:
			this.SetValue((ulong)((ByteValue)source).avr());
			break;
		case 18:
			this.SetValue((ulong)((Int16Value)source).GetValue());
			break;
		case 12:
			this.SetValue((ulong)((IntVariant)source).Amount());
			break;
		case 19:
			this.SetValue((ulong)((StringValue)source).zk());
			break;
		case 25:
			this.SetValue((ulong)((ShortValue)source).asq());
			break;
		case 9:
			this.SetValue((ulong)((UInt32Value)source).avw());
			break;
		case 6:
			this.SetValue((ulong)((Int64Value)source).ayx());
			break;
		case 8:
			this.SetValue(((UInt64Value)source).GetValue());
			break;
		case 2:
			this.SetValue(Convert.ToUInt64(((EnumValue)source).ayr()));
			break;
		case 4:
			this.SetValue(Convert.ToUInt64(((ObjectRefValue)source).azs()));
			break;
		case 11:
			// Goes through long first, so a negative value wraps exactly as a negative long would.
			this.SetValue((ulong)(long)((IntPtrValue)source).avy());
			break;
		case 17:
			this.SetValue((ulong)((NativeUIntValue)source).amc());
			break;
		case 3:
			this.SetValue((ulong)((FloatValue)source).arz());
			break;
		case 14:
			this.SetValue((ulong)((DoubleValue)source).zi());
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}
}

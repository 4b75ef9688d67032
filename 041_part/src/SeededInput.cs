/*
 * Pairs an IDataSource with its own copy of a byte range. The constructor copies the slice,
 * throwing ArgumentNullException for a null source or data. GetData returns a new clone each time,
 * so no caller can change the stored bytes.
 */
using System;

internal sealed class SeededInput : IDataSource
{
	private readonly IDataSource source;
	private readonly byte[] data;

	public SeededInput(IDataSource source, byte[] data)
		: this(source, data, 0, data.Length)
	{
	}

	public SeededInput(IDataSource source, byte[] data, int offset, int count)
	{
		if (source == null)
		{
			throw new ArgumentNullException(ResourceStrings.lf(302825863));
		}
		if (data == null)
		{
			throw new ArgumentNullException(ResourceStrings.lf(302829486));
		}
		this.source = source;
		this.data = new byte[count];
		Array.Copy(data, offset, this.data, 0, count);
	}

	public byte[] GetData()
	{
		return (byte[])this.data.Clone();
	}

	public IDataSource GetSource()
	{
		return this.source;
	}
}

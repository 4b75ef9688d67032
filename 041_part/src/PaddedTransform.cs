/*
 * Recovers data from a padded block. The wrapped BlockTransform writes into a reused buffer, and
 * DecodeBlock checks the layout and copies out the bytes after the first zero separator. The
 * constructor rejects a null transform and one whose aqt() returns true. It also fixes the input
 * block size from ij() and the maximum data size as ik() minus 10.
 */
using System;
using System.Security.Cryptography;

internal sealed class PaddedTransform : TransformBase, IDisposable
{
	private BlockTransform transform;
	private byte[] buffer;
	private readonly int inputBlockSize;
	private readonly int maxDataSize;

	public PaddedTransform(BlockTransform transform)
	{
		if (transform == null)
		{
			throw new ArgumentNullException();
		}
		if (transform.aqt())
		{
			throw new NotSupportedException();
		}
		this.transform = transform;
		this.buffer = new byte[transform.ik()];
		this.inputBlockSize = this.ComputeInputBlockSize();
		this.maxDataSize = ComputeMaxDataSize();
	}

	private int ComputeInputBlockSize()
	{
		return this.transform.ij();
	}

	private int ComputeMaxDataSize()
	{
		return this.transform.ik() - 10;
	}

	public int InputBlockSize()
	{
		return this.inputBlockSize;
	}

	public int MaxDataSize()
	{
		return this.maxDataSize;
	}

	public int Unpad(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, RandomNumberGenerator random)
	{
		return this.DecodeBlock(input, inputOffset, inputCount, output, outputOffset, random);
	}

	private int DecodeBlock(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, RandomNumberGenerator random)
	{
		int dataStart;
		byte[] block;
		int blockSize = this.transform.ik();
		// Every call overwrites the same instance buffer, so calls on one instance must not
		// overlap.
		block = this.buffer;
		this.transform.ij(input, inputOffset, inputCount, block, 0, random);
		byte marker = block[0];
		int length;
		// The non-short-circuit | evaluates both tests. With no separator, FindSeparator returns
		// -1 and dataStart becomes 0, which also fails. With ik() equal to 128 and a zero at index
		// 9, dataStart is 10 and 118 bytes are copied, which matches MaxDataSize.
		bool invalidMarker = !(marker == 2);
		dataStart = FindSeparator(marker, block, 0, blockSize);
		dataStart++;
		if (invalidMarker | dataStart < 10)
		{
			throw new InvalidOperationException(ResourceStrings.lf(302825953));
		}
		length = blockSize - dataStart;
		Buffer.BlockCopy(block, dataStart, output, outputOffset, length);
		return length;
	}

	private static int FindSeparator(byte marker, byte[] block, int offset, int count)
	{
		for (int index = offset + 1; index != offset + count; index++)
		{
			if (block[index] == 0)
			{
				return index;
			}
		}
		return -1;
	}

	public void Dispose()
	{
		if (this.transform != null)
		{
			this.transform.Dispose();
			this.transform = null;
		}
	}
}

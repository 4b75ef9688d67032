/*
 * Derives key bytes by PBKDF2 with HMAC-SHA1 keyed by the password. Block i is U1 = HMAC(salt || i
 * as four big-endian bytes), XORed with each further iterate U(n) = HMAC(U(n-1)). GetBytes hands
 * out bytes from the current 20-byte block and computes the next block when it runs out, so
 * successive calls continue one stream. Reset is not supported.
 */
using System;
using System.Security.Cryptography;

// PBKDF2 with HMAC-SHA1 in managed code: what FallbackDeriveBytes turns to where Rfc2898DeriveBytes fails.
internal sealed class ManagedDeriveBytes : DeriveBytes
{
	private readonly HMACSHA1 hmac;
	private readonly byte[] salt;
	private readonly int iterations;
	/// <summary>
	/// Starts at 0 and is incremented before use, so the first block is number 1, as PBKDF2
	/// requires.
	/// </summary>
	private uint blockIndex;
	/// <summary>
	/// An empty block at position 0 makes the first GetBytes compute block 1.
	/// </summary>
	private byte[] block = new byte[0];
	private int position;

	public ManagedDeriveBytes(byte[] password, byte[] salt, int iterations)
	{
		this.hmac = new HMACSHA1(password);
		this.salt = salt;
		this.iterations = iterations;
	}

	public override byte[] GetBytes(int count)
	{
		byte[] bytes = new byte[count];
		for (int index = 0; index < count; index++)
		{
			if (this.position == this.block.Length)
			{
				this.block = this.NextBlock();
				this.position = 0;
			}
			bytes[index] = this.block[this.position++];
		}
		return bytes;
	}

	private byte[] NextBlock()
	{
		this.blockIndex++;
		byte[] input = new byte[this.salt.Length + 4];
		Buffer.BlockCopy(this.salt, 0, input, 0, this.salt.Length);
		for (int index = 0; index < 4; index++)
		{
			// Big-endian: index 0 shifts by 24, so block 1 appends the bytes 00 00 00 01.
			input[this.salt.Length + index] = (byte)(this.blockIndex >> (24 - 8 * index));
		}
		byte[] round = this.hmac.ComputeHash(input);
		// A copy, so XORing into result leaves round intact for the next HMAC.
		byte[] result = (byte[])round.Clone();
		// With an iteration count of 1 or less, the block is U1 alone.
		for (int iteration = 1; iteration < this.iterations; iteration++)
		{
			round = this.hmac.ComputeHash(round);
			for (int index = 0; index < result.Length; index++)
			{
				result[index] ^= round[index];
			}
		}
		return result;
	}

	public override void Reset()
	{
		throw new NotSupportedException();
	}
}

/*
 * Derives bytes with Rfc2898DeriveBytes. Whenever that class throws, it switches to
 * ManagedDeriveBytes built from the same password, salt and iteration count.
 */
using System;
using System.Security.Cryptography;

internal sealed class FallbackDeriveBytes : DeriveBytes
{
	/// <summary>
	/// Static, so one failure in any instance makes every later instance skip Rfc2898DeriveBytes in
	/// both the constructor and GetBytes.
	/// </summary>
	private static volatile bool rfc2898Failed;
	private DeriveBytes deriveBytes;
	private readonly byte[] password;
	private readonly byte[] salt;
	private readonly int iterations;

	public FallbackDeriveBytes(byte[] password, byte[] salt, int iterations)
	{
		this.password = password;
		this.salt = salt;
		this.iterations = iterations;
		if (!rfc2898Failed)
		{
			try
			{
				this.deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations);
			}
			catch
			{
				rfc2898Failed = true;
			}
		}
		if (this.deriveBytes == null)
		{
			this.deriveBytes = new ManagedDeriveBytes(password, salt, iterations);
		}
	}

	public override byte[] GetBytes(int count)
	{
		byte[] bytes = null;
		if (!rfc2898Failed)
		{
			try
			{
				bytes = this.deriveBytes.GetBytes(count);
			}
			catch
			{
				rfc2898Failed = true;
			}
		}
		// Reached when the call threw or the flag was already set. The replacement is rebuilt from
		// the stored password, salt and iterations.
		if (bytes == null)
		{
			this.deriveBytes = new ManagedDeriveBytes(this.password, this.salt, this.iterations);
			bytes = this.deriveBytes.GetBytes(count);
		}
		return bytes;
	}

	public override void Reset()
	{
		throw new NotSupportedException();
	}
}

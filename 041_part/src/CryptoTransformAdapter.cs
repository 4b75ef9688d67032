/*
 * Presents an ICryptoTransform through the BlockTransformBase methods, passing every call and
 * property read straight to the wrapped transform.
 */
using System.Security.Cryptography;

internal sealed class CryptoTransformAdapter : BlockTransformBase
{
	private ICryptoTransform transform;

	public CryptoTransformAdapter(ICryptoTransform transform)
	{
		this.transform = transform;
	}

	/// <summary>
	/// Disposing the adapter also disposes the wrapped transform, so the transform passed in must
	/// not be used afterwards.
	/// </summary>
	public override void Dispose()
	{
		this.transform.Dispose();
	}

	public override bool CanReuseTransform()
	{
		return this.transform.CanReuseTransform;
	}

	public override int InputBlockSize()
	{
		return this.transform.InputBlockSize;
	}

	public override int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
	{
		return this.transform.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
	}

	public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
	{
		return this.transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
	}
}

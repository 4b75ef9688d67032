// A block transform of the obfuscator runtime in the shape of ICryptoTransform (CryptoTransformAdapter hands one on).
internal abstract class BlockTransformBase
{
	public abstract void Dispose();

	public abstract bool CanReuseTransform();

	public abstract int InputBlockSize();

	public abstract int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset);

	public abstract byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount);
}

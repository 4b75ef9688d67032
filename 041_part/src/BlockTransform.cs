using System.Security.Cryptography;

// A raw block transform that PaddedTransform unpads: whether it only encrypts, its output block size,
// its input block size and the transform of one block.
internal abstract class BlockTransform
{
	public abstract bool aqt();

	public abstract int ik();

	public abstract int ij();

	public abstract void ij(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, RandomNumberGenerator random);

	public abstract void Dispose();
}

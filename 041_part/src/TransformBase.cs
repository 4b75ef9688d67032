// The base of the obfuscator runtime's padding transforms (PaddedTransform).
internal abstract class TransformBase
{
}

// The obfuscator's store of this part's hidden strings (texts, SQL, names). Their data is not in the first
// commit and is neither decoded nor written here: every string stays absent and lf answers an empty one.
internal static class ResourceStrings
{
	internal static string lf(int id)
	{
		return string.Empty;
	}
}

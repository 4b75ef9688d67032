// The obfuscator's store of this part's hidden strings (key names, list items, button texts). Their data is
// not in the first commit and is neither decoded nor written here: every string stays absent and GetString
// answers an empty one.
internal static class StringTable
{
	internal static string GetString(int id)
	{
		return string.Empty;
	}
}

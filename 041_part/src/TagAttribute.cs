using System;

// Marks a type of the obfuscator runtime ([Tag] on SizeValue).
[AttributeUsage(AttributeTargets.All)]
internal sealed class TagAttribute : Attribute
{
}

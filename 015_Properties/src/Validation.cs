using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Checks on the values that the tool reads.
/// </summary>
internal static class Validation
{
	public static bool Any<T>(IEnumerable<T> items)
	{
		return items.Any();
	}
}

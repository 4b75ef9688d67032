/*
 * Reports whether a list has any element, and throws ArgumentNullException for a null list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal static class ListHelpers
{
	internal static bool HasItems<T>(List<T> list)
	{
		if (list == null)
		{
			throw new ArgumentNullException();
		}
		return !(list.Count == 0);
	}
}

/*
 * Provides an emptiness check for arrays that treats a null array as a caller error by throwing
 * ArgumentNullException instead of returning false.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal static class ArrayHelpers
{
    /// <summary>
    /// Returns whether the array has any elements.
    /// Throws if the array is null.
    /// </summary>
    internal static bool HasElements<T>(T[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException();
        }
        return data.Length != 0;
    }
}

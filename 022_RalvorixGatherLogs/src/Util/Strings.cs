/*
 * Small string helpers: a character from a code, left and middle substrings, the first byte of a
 * string in the default encoding, and a stream holding a string's text.
 */
using System;
using System.IO;
using System.Text;

namespace Ralvorix.GatherLogs.Util
{
    internal static class Strings
    {
        internal static char Chr(int value)
        {
            return (char)value;
        }

        public static string Left(string str, int length)
        {
            if (str == null)
                str = string.Empty;

            // A negative length throws, while a length past the end returns the whole string, so
            // Left("abc", 5) gives "abc".
            if (length < 0)
                throw new ArgumentOutOfRangeException(nameof(length), length, "Non-negative number required.");

            if (length == 0 || str.Length == 0)
                return string.Empty;

            if (str.Length <= length)
                return str;

            return str.Substring(0, length);
        }
        public static string Mid(string str, int StartIndex, int Length)
        {
            if (str == null)
                str = string.Empty;
            // Unlike Left, out-of-range indexes are not clamped, so Substring throws
            // ArgumentOutOfRangeException.
            return str.Substring(StartIndex, Length);
        }
        public static string Mid(string str, int StartIndex)
        {
            if (str == null)
                str = string.Empty;
            return str.Substring(StartIndex);
        }
        public static short Asc(string str)
        {
            byte[] bytes;
            checked
            {
                // An empty string has no first byte and throws IndexOutOfRangeException. For a
                // multibyte character, only its first byte is returned.
                bytes = Encoding.Default.GetBytes(str);
                return (short)bytes[0];
            }
        }

        public static MemoryStream GenerateStreamFromString(string value)
        {
            MemoryStream stream = new MemoryStream();
            // The writer is left undisposed so the stream stays open. The caller owns and disposes
            // the returned stream, which is positioned at 0.
            var writer = new StreamWriter(stream);
            writer.Write(value);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }
}

/*
 * Exception carrying an extra string, empty by default, that hides the inherited Exception.Data.
 */
using System;

namespace Ralvorix.GatherLogs.Domain
{
    public class CustomException : Exception
    {
        internal string Data;

        internal CustomException(string message, string data = "")
            : base(message)
        {
            Data = data;
        }
    }
}

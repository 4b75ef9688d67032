using System;

namespace LS.Exceptions
{
    /// <summary>An error the web console has logged already when it is thrown.</summary>
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
            ErrorLogging.LogToFile(this, message);
        }
    }
}

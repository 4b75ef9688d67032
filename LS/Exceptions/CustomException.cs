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

        /// <summary>An error with <paramref name="details"/> for the log beside the message that the user sees.</summary>
        public CustomException(string message, string details) : base(message)
        {
            ErrorLogging.LogToFile(this, message + (string.IsNullOrEmpty(details) ? "" : " " + details));
        }
    }
}

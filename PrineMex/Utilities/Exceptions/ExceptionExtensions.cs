using System;

namespace PrineMex.Utilities.Exceptions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The message followed by the message of the innermost exception.
        /// </summary>
        public static string GetInnermostExceptionMessage(this Exception exception, string message)
        {
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            return string.IsNullOrEmpty(message) ? exception.Message : message + " " + exception.Message;
        }
    }
}

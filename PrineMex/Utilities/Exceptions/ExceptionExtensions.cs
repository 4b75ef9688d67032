using System;

namespace PrineMex.Utilities.Exceptions
{
    public static class ExceptionExtensions
    {
        public static Exception GetInnermostException(this Exception exception)
        {
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            return exception;
        }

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

using System;

namespace PrineMex.Utilities.Exceptions
{
    /// <summary>
    /// Stops the start on purpose (a QA trigger); it is not caught by the start's error handling.
    /// </summary>
    public class StopTriggeredException : Exception
    {
        public StopTriggeredException(string message)
            : base(message)
        {
        }
    }
}

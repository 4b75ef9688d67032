using System;

namespace PrineMex.Utilities.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message)
            : base(message)
        {
        }
    }
}

using System;

namespace PrineMex.Utilities.Configuration
{
    /// <summary>
    /// Retrieving configuration went wrong.
    /// </summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message)
            : base(message)
        {
        }
    }
}

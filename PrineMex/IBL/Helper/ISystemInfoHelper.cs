using System;

namespace PrineMex.IBL.Helper
{
    public interface ISystemInfoHelper
    {
        /// <summary>
        /// Whether this machine has at least 500 MB of memory available; the reason goes to log.
        /// </summary>
        bool IsEnoughMemoryAvailable(Action<string> log);
    }
}

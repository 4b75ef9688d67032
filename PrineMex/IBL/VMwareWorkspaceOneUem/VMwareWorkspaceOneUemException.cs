using System;

namespace PrineMex.IBL.VMwareWorkspaceOneUem
{
    /// <summary>
    /// The VMware Workspace One UEM API refused a request (such as one with invalid credentials).
    /// </summary>
    public class VMwareWorkspaceOneUemException : Exception
    {
        public VMwareWorkspaceOneUemException(string message)
            : base(message)
        {
        }
    }
}

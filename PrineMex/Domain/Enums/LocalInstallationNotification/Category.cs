/*
 * Options for where a local installation notification is grouped: Default or Prerequisites.
 */
namespace PrineMex.Domain.Enums.LocalInstallationNotification
{
    public enum Category
    {
        Default,
        Prerequisites
    }
}

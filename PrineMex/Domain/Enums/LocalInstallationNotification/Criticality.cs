/*
 * How severe a local installation notification is: a warning or critical.
 */
namespace PrineMex.Domain.Enums.LocalInstallationNotification
{
    public enum Criticality
    {
        Warn,
        Critical
    }
}

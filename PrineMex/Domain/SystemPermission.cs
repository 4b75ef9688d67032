namespace PrineMex.Domain
{
    /// <summary>
    /// Web console permissions (tsysPermissions); 5 is the configuration permission the notifications name.
    /// </summary>
    public enum SystemPermission
    {
        CONFIGURATION = 5
    }
}

namespace PrineMex.Domain.Lec.Enums
{
    /// <summary>
    /// How far the link of the installation to the cloud service has come.
    /// </summary>
    public enum CloudConfigurationStatus
    {
        NotLinked = 0,
        Registered = 1,
        Aligned = 2
    }
}

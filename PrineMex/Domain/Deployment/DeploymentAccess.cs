namespace PrineMex.Domain.Deployment
{
    /// <summary>
    /// The result of the WMI access check before a deployment.
    /// </summary>
    public class DeploymentAccess
    {
    }
}

namespace PrineMex.Domain.Deployment
{
    public class DeploymentPackage
    {
    }
}

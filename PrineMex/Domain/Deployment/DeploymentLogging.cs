namespace PrineMex.Domain.Deployment
{
    public class DeploymentLogging
    {
    }
}

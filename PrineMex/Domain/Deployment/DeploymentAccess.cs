namespace PrineMex.Domain.Deployment
{
    public class DeploymentAccess
    {
    }
}

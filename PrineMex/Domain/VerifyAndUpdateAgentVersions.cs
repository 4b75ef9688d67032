namespace PrineMex.Domain
{
    public class VerifyAndUpdateAgentVersions
    {
    }
}

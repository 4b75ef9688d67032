namespace PrineMex.Utilities.Jobs
{
    public class ProcessAgentQueue
    {
    }
}

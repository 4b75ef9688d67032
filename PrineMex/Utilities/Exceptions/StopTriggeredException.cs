namespace PrineMex.Utilities.Exceptions
{
    public class StopTriggeredException
    {
    }
}

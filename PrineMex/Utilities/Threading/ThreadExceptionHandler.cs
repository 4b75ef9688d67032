namespace PrineMex.Utilities.Threading
{
    public class ThreadExceptionHandler
    {
    }
}

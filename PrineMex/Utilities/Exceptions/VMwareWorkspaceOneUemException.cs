namespace PrineMex.Utilities.Exceptions
{
    public class VMwareWorkspaceOneUemException
    {
    }
}

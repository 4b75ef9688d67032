namespace PrineMex.Utilities.Credentials
{
    public class SystemCredential
    {
    }
}

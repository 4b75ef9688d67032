namespace PrineMex.Domain
{
    public class WebTabControl
    {
    }
}

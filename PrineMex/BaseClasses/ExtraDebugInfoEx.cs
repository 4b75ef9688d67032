namespace PrineMex.BaseClasses
{
    public class ExtraDebugInfoEx
    {
    }
}

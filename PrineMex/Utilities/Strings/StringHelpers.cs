namespace PrineMex.Utilities.Strings
{
    public static class StringHelpers
    {
    }
}

namespace LS.Enums
{
    /// <summary>The languages the web console is shown in.</summary>
    public enum Language
    {
        English = 1,
        German = 2
    }
}

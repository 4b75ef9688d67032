namespace LS.Enums
{
    /// <summary>Where a click on a cloud or information link was made; the main master's script sends it as a number.</summary>
    public enum WebsiteClickOn
    {
        InfoBlock = 1,
        LocalInfoBlock = 2,
        CloudInfoBlock = 3,
        Notification = 4
    }
}

namespace LS.Models.Licensing
{
    /// <summary>Whether the licence lets reports be exported (and mailed), with the message shown when it doesn't.</summary>
    public class AllowExportResponse
    {
        public bool IsAllowed { get; set; }
        public string Message { get; set; }
    }
}

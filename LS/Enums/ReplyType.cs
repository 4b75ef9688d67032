using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>What an e-mail template's mail becomes on the ticket (htblemailtemplates.replytype).</summary>
    public enum ReplyType
    {
        None = 0,
        [Description("Public reply")] Public = 1,
        [Description("Internal note")] Internal = 2
    }
}

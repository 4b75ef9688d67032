namespace LS.Models
{
    public partial class WebUser
    {
        /// <summary>The user's agent id where he is a helpdesk agent (0: none).</summary>
        public int AgentId { get; set; }
    }
}

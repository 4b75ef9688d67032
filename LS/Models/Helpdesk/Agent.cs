namespace LS.Models.Helpdesk
{
    /// <summary>A helpdesk agent (htblagents): a helpdesk user who works on tickets.</summary>
    public class Agent
    {
        public int AgentID { get; set; }
        public Client Client { get; set; }
        public bool Active { get; set; }
        /// <summary>The agent's teams.</summary>
        public System.Collections.Generic.Dictionary<int, Team> Teams { get; set; } = new System.Collections.Generic.Dictionary<int, Team>();

        public override string ToString()
        {
            return ModelText.Of(this);
        }
    }
}

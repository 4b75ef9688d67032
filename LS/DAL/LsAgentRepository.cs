namespace LS.DAL
{
    /// <summary>The scan agents of the assets.</summary>
    public partial class LsAgentRepository
    {
    }
}

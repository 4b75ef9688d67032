namespace Ralvorix.BLL.Agents
{
    /// <summary>
    /// The handler of the inventory agents' data. The scanning target forms (ScanningServerActions) import it by a using
    /// alias and call no member of it, so it has none here.
    /// </summary>
    public class InventoryAgentHandler
    {
    }
}

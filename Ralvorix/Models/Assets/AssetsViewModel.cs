using System.Data;

namespace Ralvorix.Models.Assets
{
    /// <summary>What Assets.aspx lists: every asset with its type, address, OS, state and last scan.</summary>
    public class AssetsViewModel
    {
        public DataTable Assets = new DataTable();
    }
}

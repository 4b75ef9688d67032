using System.Linq;
using LS.Models;

namespace LS.Controllers
{
    public partial class KeyboardLayoutController
    {
        /// <summary>The layout with the scanned identifier ("00000409"), or null where tsysKeyboardLayouts doesn't know it.</summary>
        public KeyboardLayout GetKeyboardLayout(string identifier)
        {
            return Read(DB.ExecuteDataset(LayoutSql + " WHERE tsysKeyboardLayouts.Identifier = @identifier",
                DB.NewDBParameter("@identifier", identifier))).FirstOrDefault();
        }
    }
}

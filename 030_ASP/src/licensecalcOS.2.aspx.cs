/*
 * Gives this Web Forms page a public DataTable field, created empty.
 */
using System.Data;
using System.Web;
using System.Web.UI;

public partial class licensecalcos : System.Web.UI.Page
{
    /// <summary>
    /// Each page instance gets its own table, starting with no columns or rows.
    /// </summary>
    public DataTable dscomputers = new DataTable();
}

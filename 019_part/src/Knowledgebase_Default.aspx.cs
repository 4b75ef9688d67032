/*
 * After a permission check, loads the cached knowledge base categories, the application-wide setup
 * table and its article limit into public fields on the page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using LS;

using System.Web.SessionState;

public partial class Knowledgebase_Knowledgebase_Default : LS.NoViewStatePage, IReadOnlySessionState
{
    public Dictionary<int, LS.Models.Helpdesk.KBCategory> kbcategories;
    public DataTable kbsetup;
    public int maxkbarticles;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any data is loaded.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AccessKnowledgeBase);

        this.kbcategories = LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories();
        this.kbsetup = (DataTable)Application["hdsetup"];
        // Reads the first setup row's maxkbarticles value as text and parses it, so a non-integer
        // value makes Int32.Parse throw.
        this.maxkbarticles = Int32.Parse(((DataTable)this.Application["hdsetup"]).Rows[0]["maxkbarticles"].ToString());
    }

}

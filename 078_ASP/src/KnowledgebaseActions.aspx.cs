/*
 * Checks the current user's role against one fixed permission on page load, then passes the load
 * event and its arguments to a shared handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using LS;
using LS.Data;
using LS.Web;
using LS.Web.UserControls;
using CF = LS.CF;
using LS.Enums;

public partial class Knowledgebase_Knowledgebase_KnowledgebaseActions : LS.NoViewStatePage
{
    private const Permission KnowledgebasePermission = (Permission)5;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the load is handed on.
        LS.User.Current().CheckRoleRedirect(KnowledgebasePermission);
        LS.CF.KnowledgebaseActions.Load(sender, e);
    }
}

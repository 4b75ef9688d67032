/*
 * On load, checks the current user's website access first, then hands the request to the shared
 * page-actions handler.
 */
using System;
using System.Web.UI;

public partial class Knowledgebase_KnowledgebasePageActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.KnowledgebasePageActions.Load(sender, e);
    }
}

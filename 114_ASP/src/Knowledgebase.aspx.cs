using System;
using System.Collections.Generic;
using System.Data;
using LS.Models.Helpdesk;

/// <summary>
/// Code-behind of the knowledge base page (~/Knowledgebase/Default.aspx, ASP.knowledgebase_default_aspx): the categories,
/// a category's articles, one article or the search results, as LS.WS.HelpdeskKnowledgebase loads them.
/// </summary>
public class Knowledgebase : LS.NoViewStatePage
{
    public Dictionary<int, KBArticle> kbData = new Dictionary<int, KBArticle>();
    public Dictionary<int, KBCategory> kbcategories;
    public DataTable files = new DataTable();
    public DataRow kben;
    public int maxkbarticles;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.WS.HelpdeskKnowledgebase.Load(sender, e, ref kbData, ref kbcategories, ref files, ref kben, ref maxkbarticles);
    }
}

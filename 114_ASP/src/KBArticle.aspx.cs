/*
 * Loads knowledgebase article data by handing the page load to a shared helpdesk routine.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS;
using LS.CommonFunctions;
using LS.Models.Helpdesk;

public partial class Knowledgebase_KBArticle : LS.NoViewStatePage
{
    public Dictionary<int, KBArticle> kbData = new Dictionary<int, KBArticle>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passed by ref, so the callee may replace the dictionary itself, not only fill it.
        LS.WS.HelpdeskKnowledgebase.KBArticle(sender, e, ref this.kbData);
    }
}

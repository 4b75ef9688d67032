/*
 * Checks knowledgebase access on every page load, then loads the knowledgebase setup table and the
 * categories into public fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using System.Data;
using LS.Models.Helpdesk;

public partial class Knowledgebase_Knowledgebase_Default : HelpdeskPage
{
    public DataTable kbsetup;
    public Dictionary<int, KBCategory> kbcategories;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs before both data loads.
        authorizeSectionLogic(ast.KnowledgebaseOptions, 2, LgObj);
        kbsetup = ls.GetKnowledgebaseSetup();
        kbcategories = hda.getKBCategories();
   }
}

/*
 * Page_Load passes each request straight to LS.CF.CleditorActions.Load, with no arguments.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class cleditor_CleditorActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.CF.CleditorActions.Load();
    }
}

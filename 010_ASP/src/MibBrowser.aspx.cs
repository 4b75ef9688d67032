/*
 * Base page for the MIB importer; the generated page subclass adds its master page and rendered
 * content.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;

using RalvorixFramework;
using Newtonsoft.Json;

public partial class Scanning_MibBrowser_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

}

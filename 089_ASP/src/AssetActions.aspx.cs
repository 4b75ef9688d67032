/*
 * Serves the asset actions page. It turns off client and proxy caching, allows a long script
 * timeout, and then hands the request to LS.WS.AssetActions.Load along with the upload and
 * document-name controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Profile;
using LS;
using LS.Commands;
using LS.Entities;
using LS.Entities.LsMain;
using LS.Entities.LsMain.Groups;
using LS.Entities.LsMain.Users;
using LS.Enums;
using LS.lib;
using LS.SQL;
using LS.Web.lib;
using LS.WS;

public partial class AssetActions : NoViewStatePage
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }
    
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    /// <summary>
    /// Passed by ref, so the loader can swap in a different table. It starts empty rather than
    /// null.
    /// </summary>
    public DataTable CustomFieldValues = new DataTable();

    public string comment;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";  
        Response.AddHeader("Pragma", "no-cache");
        // Expires of -1 marks the response as already expired, backing up the two no-cache
        // headers.
        Response.Expires = -1;

        // The value is in seconds, so the delegated work can run for up to ten minutes.
        Server.ScriptTimeout = 600;
        LS.WS.AssetActions.Load(sender, e, fileup, txtdocname, ref comment, ref CustomFieldValues);
    }
}

/*
 * Master page for the software section: its generated markup reads url for the report menu and
 * Master for the Microsoft 365 and Exchange menu groups.
 */
using System;
using LS;
using LS.Models.Exchange;
using LS.Models.Office365;
using LS.Enums;
using LS.CustomControls;
using LS.Extensions;


public class Software_Software : System.Web.UI.MasterPage
{
    /// <summary>
    /// A field initializer, so the encoded query string is read again for each page instance.
    /// </summary>
    public string url = LS.Utils.GetEncodedQueryString();

    protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

    protected System.Web.UI.WebControls.ContentPlaceHolder MainContent;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Hides the base property; the cast fails unless the outer master is main.master.
    /// </summary>
    public ASP.main_master Master {
        get {
            return ((ASP.main_master)(base.Master));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }
	
}

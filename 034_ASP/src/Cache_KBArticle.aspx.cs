/*
 * Page class with session state, an empty load handler and typed accessors for the context's
 * profile and application instance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;

public class Cache_KBArticle : LS.NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    
    protected new DefaultProfile Profile
    {
        get
        {
            // Explicit cast, so a profile of another type throws InvalidCastException and null
            // stays null.
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

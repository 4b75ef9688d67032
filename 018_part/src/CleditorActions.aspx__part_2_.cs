/*
 * Marks the page as needing session state and exposes the current context's profile and
 * application instance, cast to the DefaultProfile and global_asax types.
 */
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using ASP;

public partial class cleditor_CleditorActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected global_asax ApplicationInstance { get { return (global_asax)this.Context.ApplicationInstance; } }

}

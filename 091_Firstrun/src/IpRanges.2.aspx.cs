/*
 * The page has no handlers; it only exposes the request's profile and application instance as
 * typed objects by casting what Context holds.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using Error_Logging_DAL;
using LS;
using LS.ManageCredentials;
using MessageHandler;
using Ralvorix;

public partial class Firstrun_IpRanges : LS.NoViewStatePage
{
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile) Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax) Context.ApplicationInstance; }
    }
}

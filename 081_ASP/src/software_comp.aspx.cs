/*
 * Handles page load: it checks the view permission, reads the "filter" query value, then fills the
 * software, serial, antivirus, feature and SQL server data through one loader call. It also takes
 * the license from cache and builds a Base64 query string from the master page's license fields.
 */
using LS;
using LS.Attributes;
using LS.Enums;
using LS.Models.SQL_Server;
using System.Collections.Generic;
using System.Data;

public partial class softcomp : NoViewStatePage
{
	public List<SqlServer> SqlServers;
    public LS.License License;
    public string FeatureGatingQuerystring;
    public DataTable DsSoftware = new DataTable();
    public DataTable DsSerials = new DataTable();
	public DataTable DsAntivirus = new DataTable();
    public DataTable DsAntivirusSoftware = new DataTable();
    public DataTable DsFeatures = new DataTable();
    public WindowsSoftwareFilterType SoftwareFilter;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.View);

        // If "filter" is missing or unparseable, TryParse leaves SoftwareFilter at the enum's
        // default value.
        System.Enum.TryParse(Request["filter"], out SoftwareFilter);
        // Every argument is passed by ref, so the loader may replace the tables, the list and the
        // filter itself.
        LS.WS.Softcomp.Load(ref DsSoftware, ref DsSerials, ref DsAntivirus, ref DsAntivirusSoftware, ref DsFeatures, ref SqlServers, ref SoftwareFilter);

        License = (LS.License)(LS.Controllers.CacheController.GetFromCache(CacheItem.License));

        // MUST be Base64 encoded
        byte[] tmp = System.Text.Encoding.UTF8.GetBytes("pid=" + Master.license.OrderReference + "&email=" + Master.license.Orderedby + "&licensetype=" + Master.license.Edition);
        // The UTF-8 bytes of the joined pid, email and licensetype pairs are Base64 encoded as one
        // string.
        FeatureGatingQuerystring = System.Convert.ToBase64String(tmp);
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// This hides the base Master with a typed cast, which throws if the page uses another master
    /// type.
    /// </summary>
    public new ASP.asset_master Master
    {
        get { return ((ASP.asset_master)(base.Master)); }
    }
}

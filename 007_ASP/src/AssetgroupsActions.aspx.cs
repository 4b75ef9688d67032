/*
 * Checks that the user may edit asset groups, then has LS.CF.AssetgroupsActions fill every field
 * the page's markup reads: the current filter and IP location rows, the dictionaries of filter
 * types and custom names, the lookup tables, a count and an error flag. All of them are passed by
 * reference, so the loader may fill them or replace them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Code-behind of the asset groups' actions handler (configuration/Assetgroups/AssetgroupsActions.aspx), which the
/// first commit holds only as its precompiled page: the fields that page reads, filled by LS.CF.AssetgroupsActions.
/// </summary>
public partial class configuration_AssetGroups_AssetgroupsActions : LS.NoViewStatePage
{
    protected HtmlForm Form1;
    protected HtmlForm Form2;
    protected TextBox groupname;
    protected HtmlForm importForm;
    protected FileUpload FileText;
    protected HtmlForm ImportRangesAD;
    protected HtmlInputHidden tempSelectedOptions;

    public DataRow CurrentFilter;
    public DataRow CurrentIPLocation;
    /// <summary>
    /// Created empty so that the reference call starts from a dictionary rather than null.
    /// </summary>
    public Dictionary<int, string> FilterTypes = new Dictionary<int, string>();
    public Dictionary<int, string> CustomNames = new Dictionary<int, string>();
    public DataTable CustomFields, Filters, IPLocations, AssetTypes, Oss, ScanServers, States, DomainRoles, Chassiss;
    public int count;
    public bool hasherror;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check comes before any data is loaded.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.EditAssetGroups);
        LS.CF.AssetgroupsActions.Load(ref CurrentFilter, ref CurrentIPLocation, ref FilterTypes, ref CustomNames, ref CustomFields, ref Filters, ref IPLocations,
            ref AssetTypes, ref Oss, ref ScanServers, ref States, ref DomainRoles, ref Chassiss, ref count, ref hasherror);
    }
}

/*
 * Checks the edit-assets permission, then passes the page's public tables, lists and asid by
 * reference to EditAsset.Load, whose results the page then exposes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.WS;

public partial class editasset : NoViewStatePage {
    public int Tel;

    protected void Page_Load(object sender, EventArgs e) {

        // The check comes first, so EditAsset.Load is reached only after it.
        LS.User.Current().CheckRoleRedirect(Permission.canEditAssets);

        // Passing by ref lets EditAsset.Load assign new instances to these fields, so the
        // initializers below only matter if it leaves a field untouched.
        EditAsset.Load(sender, e, ref DsGroups, ref DsStatelist, ref DsAllGroups, ref DsAssetTypes, ref DsScanservers, ref asid, ref DsManufacturers, ref DsModels);
    }

    public DataTable DsAllGroups = new DataTable();
    public DataTable DsAssetTypes = new DataTable();
    public DataTable DsGroups = new DataTable();
    public DataTable DsStatelist = new DataTable();
    public DataTable DsScanservers = new DataTable();
    public List<string> DsManufacturers = new List<string>();
    public List<string> DsModels = new List<string>();

    public int asid;
}

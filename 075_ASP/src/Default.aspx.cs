public partial class Configuration_AssetPages_Default : LS.NoViewStatePage {
    /// <summary>
    /// These public fields are all passed by reference to the loader in Page_Load, so it can assign
    /// them.
    /// </summary>
    public System.IO.FileInfo[] Iconlist;
    public System.Data.DataTable TsysCustomNames;
    public System.Data.DataTable Tsysactions;
    public System.Data.DataTable Tsysassetlinks;
    public System.Data.DataTable Tsysconfig;
    public System.Data.DataTable DsStates;
    public System.Data.DataTable CustomFieldTypes;

    protected void Page_Load(object sender, System.EventArgs e) {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Reconfigureralvorix);
        // The arguments follow the loader's parameter order, not the order in which the fields are
        // declared.
        LS.CF.AssetPages.Load(
            ref Tsysactions,
            ref TsysCustomNames,
            ref Tsysassetlinks,
            ref Iconlist,
            ref Tsysconfig,
            ref DsStates,
            ref CustomFieldTypes);
    }

    /// <summary>
    /// "true" in any casing yields checked='checked'; null, "1" or "yes" fail TryParse, leave b
    /// false and yield an empty string.
    /// </summary>
    public string ConvertChecked(string s) {
        bool b = false;
        bool.TryParse(s, out b);
        if (b) return "checked='checked'";
        return "";
    }
}

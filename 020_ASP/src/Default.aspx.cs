/*
 * Web page code that checks the editing permission and, on first load, fills public tables for the
 * scanning platform named in the query string. The Windows case reads file, registry and
 * event-ignore rows from the database and adds a display column to the file rows; the Linux case
 * gets the file rows from a controller.
 */
using System;
using System.Data;
using System.Web;
using LS;
using LS.Controllers.CustomFileScanning;
using LS.DAL.CustomFileScanning;
using LS.Enums;

public partial class Scanning_CustomScanning_Default : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    private LinuxFileScanningController _linuxFileScanningController;
    public DataTable TsysCustomFileScanning;
    public DataTable TsysRegistry;
    public DataTable Tsyseventignore;
    public CustomScanningType Type;

    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

    protected void Page_Load(Object sender, EventArgs e)
    {
        _linuxFileScanningController = new LinuxFileScanningController(new LinuxFileScanningRepository());

        LS.User.Current().CheckRoleRedirect(Permission.Editing);

        Type = CustomScanningType.Windows;

        var context = HttpContext.Current;
        // A numeric query value outside the enum still parses, giving an undefined Type that the
        // switch default rejects with an exception.
        Enum.TryParse(context.Request.QueryString["type"], out Type);

        // On postbacks nothing is loaded, so the tables stay unset for that request.
        if (!IsPostBack)
        {
            if (TsysCustomFileScanning != null)
            {
                TsysCustomFileScanning.Clear();
            }

            switch (Type)
            {
                case CustomScanningType.Windows:
                    TsysCustomFileScanning = DB.ExecuteDataset("SELECT * FROM tsysFiles");
                    TsysCustomFileScanning.Columns.Add("decodedname", typeof(string));

                    foreach (DataRow row in TsysCustomFileScanning.Rows)
                        row["decodedname"] = row["Searchfile"].ToString().Replace("%windir%", "%").Replace("%programfiles%", "%").Replace("%programfiles(x86)%", "%");

                    TsysRegistry = DB.ExecuteDataset("SELECT * FROM tsysRegistry");
                    Tsyseventignore = DB.ExecuteDataset("SELECT * FROM tsyseventignore");
                    break;
                case CustomScanningType.Linux:
                    TsysCustomFileScanning = _linuxFileScanningController.GetFileScanning();
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"No match found for CustomScanningType. Value is {Type}");
            }
        }
    }

    public string ConvertChecked(string enabled)
    {
        // Boolean.Parse throws on null or on text other than "true" or "false" in any letter case.
        bool bEnabled = Boolean.Parse(enabled);
        return bEnabled ? "checked=\'checked\'" : "";
    }
}

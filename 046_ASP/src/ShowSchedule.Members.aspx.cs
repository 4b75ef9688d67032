using System.Collections.Generic;
using System.Data;

// The members of ShowSchedule.aspx's code-behind that its markup names and no file holds: the schedules of an import
// (tbltype), which no caller of the page asks for; the targets list shows a target's schedule without one.
public partial class Scanning_ScanningMethods_ShowSchedule
{
    public DataTable ScanInformation = new DataTable();
    public DataTable LdapConfigInformations = new DataTable();
    public DataTable NmapSettings = new DataTable();
    public int ScanType;
    public string TranslationLoc = "";
    public Dictionary<int, string> WeekDaysList = new Dictionary<int, string>();
}

/*
 * Renders an asset's change history as an HTML table inside the master page's asset detail area.
 * Setup registers two content templates, and the detail template hands its rendering to
 * RenderDetail. RenderDetail checks permission, loads the history rows for the requested asset id
 * and walks them in order. A header row is written each time a row's byhour value differs from the
 * previous row's, so only consecutive rows share a header. The row's item value picks a branch:
 * most branches fetch one detail record by the row's trackercode and write a category icon, an
 * action icon and encoded fields, while processor and unknown items use the history row alone.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Enums = LS.Enums;
using Languages = LS.Languages;
using LS;
using Memory = LS.Memory;
using Models = LS.Models;
using Controllers = LS.Controllers;
using ViewModel = LS.ViewModel;

public class Hist : Page
{
    /// <summary>
    /// Runs before the control tree is built, so the master page and the content templates are in
    /// place before the master page instantiates its placeholders. The template keys must match the
    /// ContentPlaceHolder ids in asset.master.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        MasterPageFile = "~/asset.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        AddContentTemplate("assethead", new CompiledTemplateBuilder(BuildHead));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(BuildDetail));
        // ValidateInput only marks the request collections for checking; each check happens later,
        // when a collection such as the one read for AssetID is first accessed.
        Request.ValidateInput();
    }

    /// <summary>
    /// The head placeholder gets nothing but a newline literal.
    /// </summary>
    private void BuildHead(Control container)
    {
        ((IParserAccessor)container).AddParsedSubObject(new LiteralControl("\n"));
    }

    private void BuildDetail(Control container)
    {
        // Replaces the container's normal rendering, so the history markup is written straight to
        // the output during the render phase rather than built as child controls. It also means
        // the permission check in RenderDetail runs at render time.
        container.SetRenderMethodDelegate(RenderDetail);
    }

    private void RenderDetail(HtmlTextWriter writer, Control container)
    {
        // The check comes before any history data is read or any markup is written.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Use);
        // Request["AssetID"] searches the query string, then the form, cookies and server
        // variables, and the value goes in as a parameter rather than into query text.
        var dt = LS.DB.ExecuteObject("web50comphistory", true, LS.DB.NewDBParameter("@comp", Request["AssetID"]));
        var dtitem = new System.Data.DataTable();

        DateTime byhour;
        // Seeds the previous-hour value 50 years in the past so that the first row's byhour
        // normally differs from it and opens the first header.
        byhour = DateTime.Now.AddYears(-50);

        writer.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n");
        foreach (DataRow row in dt.Rows)
        {
            // Example: byhour values 09, 09, 10 give a header, two lines, a header and one line;
            // values 09, 10, 09 give three headers, because each row is compared only with the one
            // before it. The cast needs byhour to hold a DateTime.
            if (byhour != (DateTime)row["byhour"])
            {
                WriteHourHeader(writer, row);
            }

            writer.Write("<tr>\n<td>\n");
            dtitem.Reset();
            dtitem.Clear();

            // Lower-casing with the invariant culture makes the match ignore case; any value not
            // listed falls through to the generic default branch.
            switch (row["item"].ToString().ToLowerInvariant())
            {
                case "firstseen":
                    writer.Write("<img src=\"" + LS.General.PathPrefix() + "images/history.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /> First added\n");
                    break;

                case "software":
                    // Each lookup branch uses only the first returned row. If nothing comes back,
                    // the cell holds just the trailing time suffix written after the switch.
                    dtitem = LoadHistoryItem("SELECT tblSoftwareHist.AssetID, tblSoftwareHist.softwareVersion, tblSoftwareHist.Installdate, tblSoftwareHist.Action,tblSoftwareuni.softwarename, tblSoftwareuni.SoftwarePublisher FROM tblSoftwareHist INNER JOIN         tblSoftwareuni ON tblSoftwareHist.softid = tblSoftwareuni.SoftID WHERE(tblSoftwareHist.Trackercode = @trackercode)", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "software.png", "software", item["action"]);
                        writer.Write(Encode(item["Softwarename"]));
                        // DBNull.ToString() returns an empty string, so null columns are skipped
                        // together with empty ones.
                        if (item["softwareversion"].ToString() != "")
                        {
                            writer.Write(" - " + Encode(item["softwareversion"]));
                        }
                        if (item["softwarepublisher"].ToString() != "")
                        {
                            writer.Write(" - " + Encode(item["softwarepublisher"]));
                        }
                        if (item["installdate"].ToString() != "")
                        {
                            // If installdate does not hold a DateTime, the cast throws, the
                            // exception is swallowed, and the rest of the line is still written.
                            try
                            {
                                writer.Write(" - Installed on ");
                                writer.Write(((DateTime)item["installdate"]).ToString(LS.User.Current().DateFormat));
                                writer.Write(" ");
                            }
                            catch
                            {
                            }
                        }
                    }
                    break;

                case "usersingroup":
                    dtitem = LoadHistoryItem("select * from tblusersingrouphist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "useringroups.png", "users in groups", item["action"]);
                        writer.Write(Encode(item["domainname"]) + "\\" + Encode(item["username"]) + " from group " + Encode(item["groupname"]));
                    }
                    break;

                case "quickfixengineering":
                    dtitem = LoadHistoryItem("Select tblQuickFixEngineeringhist.AssetID,   tblQuickFixEngineeringuni.Description, tblQuickFixEngineeringuni.HotFixID,   tblQuickFixEngineeringhist.Action From tblQuickFixEngineeringhist Inner Join   tblQuickFixEngineeringuni On tblQuickFixEngineeringhist.QFEID =     tblQuickFixEngineeringuni.QFEID Where tblQuickFixEngineeringhist.Trackercode = @trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "quickfix.png", "Updates", item["action"]);
                        writer.Write(Encode(item["description"]) + "\n");
                        // The hotfix id is written only when InStr returns -1 for the description
                        // and the id. For a description that already includes "KB123", with id
                        // "KB123", nothing more is added.
                        if (LS.Strings.InStr(item["description"].ToString(), item["hotfixid"].ToString()) == -1)
                        {
                            writer.Write(Encode(item["hotfixid"]));
                        }
                    }
                    break;

                case "ieactivex":
                    dtitem = LoadHistoryItem("select * from tblieactivexhist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "ieextensions.png", "Active-x controls", item["action"]);
                        writer.Write(Encode(item["codebase"]));
                    }
                    break;

                case "ieextensions":
                    dtitem = LoadHistoryItem("select * from tblIEExtensionshist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "ieextensions.png", "IE Extensions", item["action"]);
                        writer.Write(Encode(item["control"]) + " " + Encode(item["Buttontext"]));
                    }
                    break;

                case "autorun":
                    dtitem = LoadHistoryItem("SELECT tblAutorunhist.AssetID, tblAutorunhist.Lastchanged, tblAutorunhist.Action,tblAutorunUni.Caption,tblAutorunUni.Command FROM tblAutorunhist JOIN tblAutorunUni ON tblAutorunhist.AutorunUNI = tblAutorunUni.AutorunUNI WHERE  (tblAutorunhist.Trackercode = @trackercode)", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "autorun.png", "Autorun", item["action"]);
                        writer.Write(Encode(item["caption"]) + " " + Encode(item["Command"]));
                    }
                    break;

                case "shares":
                    dtitem = LoadHistoryItem("SELECT      tblSharesHist.AssetID, tblSharesHist.Lastchanged, tblSharesHist.Action, tblSharesUni.Caption, tblSharesUni.Name,tblSharesUni.Path, tblSharesUni.Type FROM tblSharesHist INNER JOIN tblSharesUni ON tblSharesHist.ShareUniqueID = tblSharesUni.ShareUniqueID WHERE (tblSharesHist.Trackercode = @trackercode)", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "shares.png", "Shares", item["action"]);
                        writer.Write(Encode(item["name"]) + " " + Encode(item["path"]));
                    }
                    break;

                case "groups":
                    // The group name is aliased as Username, which is why the column read below is
                    // named Username.
                    dtitem = LoadHistoryItem("SELECT tblGroupUni.Name AS Username, tblGroupsHist.Lastchanged, tblGroupsHist.Action FROM tblGroupsHist JOIN tblGroupUni ON tblGroupsHist.GroupID = tblGroupUni.GroupID WHERE (tblGroupsHist.Trackercode = @trackercode)", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "groups.png", "Groups", item["action"]);
                        writer.Write(Encode(item["Username"]));
                    }
                    break;

                case "monitor":
                    dtitem = LoadHistoryItem("select * from tblmonitorhist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "monitor.png", "Monitor", item["action"]);
                        writer.Write(Encode(item["monitormodel"]) + " " + Encode(item["monitormanufacturer"]));
                    }
                    break;

                case "idecontroller":
                    dtitem = LoadHistoryItem("select * from tblidecontrollerhist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "ide.png", "IDE Controller", item["action"]);
                        writer.Write(Encode(item["caption"]));
                    }
                    break;

                case "physicalmemory":
                    dtitem = LoadHistoryItem("select * from tblphysicalmemoryhist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "memory.png", "Memory", item["action"]);
                        writer.Write(Encode(item["DeviceLocator"]) + " ");
                        try
                        {
                            // Unboxing requires Capacity to be a double; any other stored type
                            // throws, and the catch drops the size. The value is divided by 1024
                            // twice and truncated: 8589934592 gives 8192, and 1572864 gives 1.
                            writer.Write(Math.Truncate((double)item["Capacity"] / 1024d / 1024d));
                            writer.Write(" MB");
                        }
                        catch
                        {
                        }
                    }
                    break;

                case "physicalmemoryarray":
                    dtitem = LoadHistoryItem("select * from tblphysicalmemoryarrayhist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "memory.png", "Memory array", item["action"]);
                        writer.Write("Devices: " + Encode(item["Memorydevices"]) + " ");
                        try
                        {
                            // A null MaxCapacity writes no capacity text. Otherwise the value is
                            // unboxed as decimal and scaled the same way, so 16777216 gives 16.
                            if (!(item["MaxCapacity"] is DBNull))
                            {
                                writer.Write("- MaxCapacity: ");
                                writer.Write(Math.Truncate((decimal)item["MaxCapacity"] / 1024m / 1024m));
                                writer.Write(" MB");
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;

                case "iebho":
                    dtitem = LoadHistoryItem("select * from tblIEbhohist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "activex.png", "BHO", item["action"]);
                        writer.Write(Encode(item["control"]));
                    }
                    break;

                case "iebars":
                    dtitem = LoadHistoryItem("select * from tblIEbarshist where trackercode=@trackercode", row);
                    if (dtitem.Rows.Count > 0)
                    {
                        DataRow item = dtitem.Rows[0];
                        WriteIcons(writer, "activex.png", "IEBAR", item["action"]);
                        writer.Write(Encode(item["control"]));
                    }
                    break;

                case "processor":
                    // No lookup here. The line shows the lower-cased item text followed by the
                    // row's lastchanged value.
                    WriteIcons(writer, "processor.png", "Processor", row["action"]);
                    writer.Write(HttpUtility.HtmlEncode(row["item"].ToString().ToLowerInvariant()) + " " + HttpUtility.HtmlEncode(row["lastchanged"]));
                    break;

                default:
                    // Unknown items get only the action icon, with no category icon, followed by
                    // the raw item text.
                    WriteActionIcon(writer, row["action"]);
                    writer.Write(HttpUtility.HtmlEncode(row["item"]) + " " + HttpUtility.HtmlEncode(row["lastchanged"]));
                    break;
            }

            // Every row, found or not, ends with " - " and lastchanged in the current user's
            // DateTimeFormat, and its cell is closed here. lastchanged must hold a DateTime.
            writer.Write(" - " + HttpUtility.HtmlEncode(((DateTime)row["lastchanged"]).ToString(LS.User.Current().DateTimeFormat)) + "</td>\n</tr>\n");
            // Updated only after the row is written, so the next row is compared against this one.
            byhour = (DateTime)row["byhour"];
        }
        writer.Write("</table>\n");
    }

    /// <summary>
    /// Writes a full-width row holding a nested table, with an icon, the hour's date in the user's
    /// DateFormat and the 24-hour hour, e.g. "09h" for 9 a.m. If the cast fails, the label is left
    /// empty, but the closing tags are still written, so the table markup stays balanced.
    /// </summary>
    private static void WriteHourHeader(HtmlTextWriter writer, DataRow row)
    {
        writer.Write("<tr>\n<td><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;margin-bottom:2px;\">\n<tr>\n<td><img src=\"" + LS.General.PathPrefix() + "images/history10.png\" width=\"10\" height=\"10\" vspace=\"2\"  align=\"absbottom\"/> ");
        try
        {
            writer.Write(((DateTime)row["byhour"]).ToString(LS.User.Current().DateFormat));
            writer.Write(" ");
            writer.Write(((DateTime)row["byhour"]).ToString("HH"));
            writer.Write("h");
        }
        catch
        {
        }
        writer.Write("</td>\n</tr>\n</table></td>\n</tr>\n");
    }

    private static DataTable LoadHistoryItem(string sql, DataRow row)
    {
        return LS.DB.ExecuteDataset(sql, true, LS.DB.NewDBParameter("@trackercode", row["trackercode"]));
    }

    /// <summary>
    /// Writes the category icon, with the given title as its tooltip, and then the icon for the
    /// row's action. The title is written without encoding, and only fixed text is passed here.
    /// </summary>
    private static void WriteIcons(HtmlTextWriter writer, string icon, string title, object action)
    {
        writer.Write("<img src=\"" + LS.General.PathPrefix() + "images/" + icon + "\" hspace=\"2\"  align=\"absbottom\" title=\"" + title + "\"/>\n");
        WriteActionIcon(writer, action);
    }

    private static void WriteActionIcon(HtmlTextWriter writer, object action)
    {
        // The action value is read as a decimal, cast to int and then to HistoryAction, and the
        // decimal-to-int cast drops any fraction. GetIcon maps that enum value to an image file
        // name.
        string icon = LS.Enums.ActionMethods.GetIcon((LS.Enums.HistoryAction)(int)LS.Utils.FixDbNull<decimal>(action));
        writer.Write("<img src=\"" + LS.General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(icon) + "\" width=\"10\" height=\"10\" alt=\"\"/>\n");
    }

    /// <summary>
    /// Calls ToString on the value, so it must be non-null. A DBNull field encodes to empty text.
    /// </summary>
    private static string Encode(object value)
    {
        return HttpUtility.HtmlEncode(value.ToString());
    }
}

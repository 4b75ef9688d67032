/*
 * Configuration page code that chooses a scan server in PreInit, saves the posted options for that
 * server in Init, and deletes a server in Load when the query string asks for it. ASP.NET calls
 * OnPreInit, then OnInit, then OnLoad, so ServerName and the submenu are set before the form is
 * handled. A save goes ahead only when the posted chksm equals ten digits computed from the posted
 * chkr text. It then compares each posted field with the matching ScanServer in Servers to build
 * two change summaries, runs one UPDATE on dbo.LsServerInfo for that server, and records the
 * summaries through stored procedures, forcing a rescan only when the first summary is non-empty.
 * A checksum mismatch sends the request to the error page instead.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using LS;
using Ralvorix.FeatureToggles;
using LS.Models;

public abstract partial class Configuration_Serveroptions_Default : System.Web.UI.Page
{
    /// <summary>
    /// Fixes the submenu, the menu and the target server before the page builds its controls. The
    /// server comes from the Server query value when there is one, otherwise from the first entry
    /// of Servers. When there is neither, the request is redirected and the page is not rendered.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        // Marks the server-options entry as the active configuration submenu on the master page.
        Master.ActiveSubmenu = ConfigSubTabs.ServerOptions;
        // The master may have no Menu control named Menu1. The as-cast then yields null and the
        // menu assignment is skipped rather than throwing.
        Menu menu = Master.FindControl("Menu1") as Menu;
        if (menu != null)
            menu.menu = Masters.Menus.Configuration;
        // An explicit Server query value wins and is stored as given, with no lookup in Servers,
        // so it may name a server that is not in that list.
        if (Request.QueryString["Server"] != null)
        {
            // Convert.ToString keeps the raw query text, including its case and any spaces.
            ServerName = Convert.ToString(Request.QueryString["Server"]);
        }
        else if (Servers.Count > 0)
        {
            // Default when no server is named is the first scan server in Servers. For example,
            // with entries A and B the page opens on A.
            ServerName = Servers[0].ServerName;
        }
        else
        {
            // Reached only when no server is named and Servers is empty. Response.Redirect with
            // one argument ends the response, so base.OnPreInit below is not reached in this case.
            Response.Redirect(string.Concat("/NoScanservers.aspx"));
        }
        // base.OnPreInit raises the PreInit event, so handlers attached to it run after ServerName
        // and the menu have been set.
        base.OnPreInit(e);
    }

    /// <summary>
    /// Handles the query-string action call. The only action acted on is deleteserver; any other
    /// action value just clears what was buffered so far and lets the request render as usual.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        // The base load runs first, so controls have finished loading before the session value and
        // the action are handled.
        base.OnLoad(e);
        // Stores a fresh General.RandomCode result under the session key CheckSm on every load,
        // overwriting the previous value.
        Session["CheckSm"] = General.RandomCode();

        // Only requests that carry an action query value take this branch; ordinary page views
        // skip it.
        if (Request.QueryString["action"] != null)
        {
            // Discards anything already buffered, so the action's own output, such as the error
            // text below, is what the client receives.
            Response.Clear();
            // CheckSm is regenerated here and again inside deleteServer, so after a delete the
            // session holds the value from the last of these three calls.
            Session["CheckSm"] = General.RandomCode();
            // C# string switches compare ordinally and case-sensitively, so DeleteServer with a
            // capital letter falls through without any output.
            switch (Request.QueryString["action"])
            {
                // The delete call reads the Server query value itself; no other check is made
                // before the procedure runs.
                case "deleteserver":
                    // deleteServer returns null on success and a message on failure. The message
                    // is not written out; the caller writes its own fixed text instead.
                    if (deleteServer(Request.QueryString["Server"]) != null)
                    {
                        Response.Write("An error occurred while removing the scan server from the database");
                        // Status 400 tells the caller the delete failed. On success nothing is
                        // written and the status code is left unchanged.
                        Response.StatusCode = 400;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Deletes a scan server through the stored procedure S_GLO_SCANSERVERS_DELETE. It returns null
    /// when ExecuteWithReturn reports true and an error sentence otherwise. The name handed to the
    /// procedure is read from Request.QueryString["Server"], so the request must carry that value.
    /// </summary>
    protected string deleteServer(string change)
    {
        // CheckSm is regenerated before the database is touched, so the session value changes even
        // when the delete fails.
        Session["CheckSm"] = General.RandomCode();
        // A false result from ExecuteWithReturn becomes a returned message rather than an
        // exception. For example, a procedure that reports failure yields the sentence below, and
        // OnLoad then answers with 400.
        if (!new SqlDatabase(SqlDatabase.DefaultConnectionString).ExecuteWithReturn("S_GLO_SCANSERVERS_DELETE", Request.QueryString["Server"])) return "An error occurred while deleting the scan server from the database.";
        return null;
    }

    /// <summary>
    /// Handles the save post for one scan server. It runs only when the request has form fields,
    /// both chkr and chksm, and a server query value. It reads the key as server, which matches
    /// Server because query keys are looked up without regard to case. Any other request goes
    /// straight to base.OnInit. After the checksum test it writes an audit entry, builds the change
    /// summaries against Servers, runs the UPDATE, and then logs the summaries and may force a
    /// rescan.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        if (Request.Form.Count > 0
            && Request.Form["chkr"] != null
            && Request.Form["chksm"] != null
            && Request.QueryString["server"] != null)
        {
            // chkr is the seed text whose character codes produce the expected checksum; chksm is
            // the ten-digit value the client sent for it.
            string val = Request.Form["chkr"];
            string chksm = "";

            // Builds a digit string by appending each character's UTF-16 code in decimal. For
            // example, chkr AAAAA appends 65 five times, giving 6565656565.
            foreach (char chr in val)
                chksm += (int) chr;

            double chksm2 = chksm != "" ? Convert.ToDouble(chksm) : 0;

            // Continuing the example, 6565656565 / 15 = 437710437.666..., because 15 × 437710437 =
            // 6565656555 with 10 left over.
            chksm2 = (chksm2/15);

            // Formats the quotient and strips both dot and comma, so the decimal separator of the
            // current culture does not matter. The first ten digits are then compared with chksm:
            // 437710437.666667 becomes 437710437666667, so the expected chksm is 4377104376. A
            // quotient with fewer than ten digits after stripping makes Substring throw
            // ArgumentOutOfRangeException. For example, chkr AAA gives 656565 / 15 = 43771, and an
            // empty chkr gives 0.
            if (chksm2.ToString().Replace(".", "").Replace(",", "").Substring(0, 10) == Request.Form["chksm"])
            {
                // Records the settings change for the user in Session UserID before any comparison
                // or write. The session value must parse as an Int32, or Parse throws and nothing
                // is saved.
                Logging.AuditSettingsChange(Int32.Parse(Session["UserID"].ToString()), User.Identity.Name);

                // This local Server hides the page's Server property inside this branch. From here
                // on, Server is the target server name taken from the query.
                string Server = Convert.ToString(Request.QueryString["server"]);

                // rescanrequired collects changes that force a rescan below; rescanrequired2
                // collects changes that are only logged. Each entry is a label, a space, the new
                // value and a trailing pipe.
                string rescanrequired = "";
                string rescanrequired2 = "";
                // Every entry whose ServerName equals the posted name, ignoring case, is compared.
                // If several match, all their differences are appended. If none match, both
                // summaries stay empty and only the UPDATE runs.
                foreach (ScanServer ss in Servers)
                {
                    if (String.Equals(ss.ServerName, Server, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The three thread counts are compared inside try blocks. A non-numeric
                        // value throws FormatException, which is swallowed, so that field is left
                        // out of the summary. A missing field converts to 0 and is compared as 0.
                        try
                        {
                            // For example, a stored value of 4 and a posted value of 8 append Max
                            // Deployment Threads 8|.
                            if (Convert.ToInt32(Request.Form["MaxDeploymentThreads"]) != ss.MaxDeploymentThreads)
                            {
                                rescanrequired += "Max Deployment Threads " + Convert.ToInt32(Request.Form["MaxDeploymentThreads"]) + "|";
                            }
                        } catch
                        {}


                        // Concurrent threads are checked the same way, against ConcurrentThreads.
                        try
                        {
                            if (Convert.ToInt32(Request.Form["ConcurrentThreads"]) != ss.ConcurrentThreads)
                            {
                                rescanrequired += "Concurrent Threads " + Convert.ToInt32(Request.Form["ConcurrentThreads"]) + "|";

                            }
                        }
                        catch
                        { }


                        // The posted key IPscanThreads is compared with the IPScanThreads
                        // property.
                        try
                        {
                            if (Convert.ToInt32(Request.Form["IPscanThreads"]) != ss.IPScanThreads)
                            {
                                rescanrequired += "IP scan Threads " + Convert.ToInt32(Request.Form["IPscanThreads"]) + "|";
                            }
                        }
                        catch
                        { }


                        // From here on, each field is compared only when it was posted. These
                        // conversions are not wrapped in try blocks, so text that
                        // Convert.ToBoolean or Convert.ToInt32 cannot parse throws out of OnInit
                        // before the UPDATE runs.
                        if (Request.Form["KEEPSCANLOGS"] != null)
                        {
                            // Convert.ToBoolean on a string accepts only true or false, in any
                            // case and with surrounding whitespace; anything else throws
                            // FormatException.
                            if (Convert.ToBoolean(Request.Form["KEEPSCANLOGS"]) != ss.KeepScanLogs)
                            {
                                rescanrequired += "Keep scan logs " + Convert.ToBoolean(Request.Form["KEEPSCANLOGS"]) + "|";
                            }
                        }
                        // The form key and the property name differ here: KEEPSCANLOGSDAYS is
                        // checked against DelScanLogs.
                        if (Request.Form["KEEPSCANLOGSDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["KEEPSCANLOGSDAYS"]) != ss.DelScanLogs)
                            {
                                rescanrequired += "Del scan logs days " + Convert.ToInt32(Request.Form["KEEPSCANLOGSDAYS"]) + "|";
                            }
                        }

                        // DELETESCANLOGS pairs with the UseDelScanLogs property.
                        if (Request.Form["DELETESCANLOGS"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DELETESCANLOGS"]) != ss.UseDelScanLogs)
                            {
                                rescanrequired += "Delete scan logs " + Convert.ToBoolean(Request.Form["DELETESCANLOGS"]) + "|";
                            }
                        }

                        // Each of the four event-level checkboxes is compared with its own
                        // CheckEvent property and appends its own label.
                        if (Request.Form["chkscanevwarning"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["chkscanevwarning"]) != ss.CheckEventWarnings)
                            {
                                rescanrequired += "Warning events " + Convert.ToBoolean(Request.Form["chkscanevwarning"]) + "|";
                            }
                        }

                        if (Request.Form["chkscanevinformation"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["chkscanevinformation"]) != ss.CheckEventInformation)
                            {
                                rescanrequired += "Information events " + Convert.ToBoolean(Request.Form["chkscanevinformation"]) + "|";
                            }
                        }

                        if (Request.Form["chkscanevsuccess"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["chkscanevsuccess"]) != ss.CheckEventSuccess)
                            {
                                rescanrequired += "Success events " + Convert.ToBoolean(Request.Form["chkscanevsuccess"]) + "|";
                            }
                        }

                        if (Request.Form["chkscanevfailure"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["chkscanevfailure"]) != ss.CheckEventFailure)
                            {
                                rescanrequired += "Failure events " + Convert.ToBoolean(Request.Form["chkscanevfailure"]) + "|";
                            }
                        }

                        // RM pairs with EnableDelDevices, and the UPDATE writes it to the RM
                        // column.
                        if (Request.Form["RM"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["RM"]) != ss.EnableDelDevices)
                            {
                                rescanrequired += "Del devices " + Convert.ToBoolean(Request.Form["RM"]) + "|";
                            }
                        }

                        // UC is compared against one of two properties, depending on
                        // IsAdGroupsCleanupEnabled: EnableDelUsers when the toggle is off,
                        // DeleteNotFoundAdUsers when it is on. Both branches use the same label,
                        // and only one of them can run for a given request.
                        if (Request.Form["UC"] != null && !FeatureTogglesProvider.IsAdGroupsCleanupEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UC"]) != ss.EnableDelUsers)
                            {
                                rescanrequired += "Del users " + Convert.ToBoolean(Request.Form["UC"]) + "|";
                            }
                        }
                        if (Request.Form["UC"] != null && FeatureTogglesProvider.IsAdGroupsCleanupEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UC"]) != ss.DeleteNotFoundAdUsers)
                            {
                                rescanrequired += "Del users " + Convert.ToBoolean(Request.Form["UC"]) + "|";
                            }
                        }

                        // UG is compared only while AD group cleanup is enabled; it has no
                        // matching SET clause in the UPDATE below.
                        if (Request.Form["UG"] != null && FeatureTogglesProvider.IsAdGroupsCleanupEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UG"]) != ss.DeleteNotFoundAdGroups)
                            {
                                rescanrequired += "Del groups " + Convert.ToBoolean(Request.Form["UG"]) + "|";
                            }
                        }

                        // NU pairs with NonActiveUsers; like UC and UG, it gets a summary entry
                        // but no SET clause below.
                        if (Request.Form["NU"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NU"]) != ss.NonActiveUsers)
                            {
                                rescanrequired += "Non-active users " + Convert.ToBoolean(Request.Form["NU"]) + "|";
                            }
                        }

                        // UAC and UDC are compared only while IsMsGraphAzureAdScanningEnabled is
                        // on.
                        if (Request.Form["UAC"] != null && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UAC"]) != ss.DelNotFoundAzureAdUsers)
                            {
                                rescanrequired += "Del not found Azure AD users " + Convert.ToBoolean(Request.Form["UAC"]) + "|";
                            }
                        }

                        if (Request.Form["UDC"] != null && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UDC"]) != ss.DelDisabledAzureAdUsers)
                            {
                                rescanrequired += "Del disabled Azure AD users " + Convert.ToBoolean(Request.Form["UDC"]) + "|";
                            }
                        }

                        // UAG needs both the AD groups cleanup toggle and the Azure AD scanning
                        // toggle to be on.
                        if (Request.Form["UAG"] != null && FeatureTogglesProvider.IsAdGroupsCleanupEnabled && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                        {
                            if (Convert.ToBoolean(Request.Form["UAG"]) != ss.DeleteNotFoundAzureAdGroups)
                            {
                                rescanrequired += "Del not found Azure AD groups " + Convert.ToBoolean(Request.Form["UAG"]) + "|";
                            }
                        }

                        // NADICOMP pairs with NonActiveDisabled, and NAADCOMP with
                        // NonActiveNotFoundInAD.
                        if (Request.Form["NADICOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NADICOMP"]) != ss.NonActiveDisabled)
                            {
                                rescanrequired += "Non active disabled " + Convert.ToBoolean(Request.Form["NADICOMP"])  + "|";
                            }
                        }

                        if (Request.Form["NAADCOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NAADCOMP"]) != ss.NonActiveNotFoundInAD)
                            {
                                rescanrequired += "Non active not found AD " + Convert.ToBoolean(Request.Form["NAADCOMP"]) + "|";
                            }
                        }
                        
                        // The four asset radar flags below each compare with the property of the
                        // same name and write to the column of the same name.
                        if (Request.Form["NonActiveAssetRadarComp"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NonActiveAssetRadarComp"]) != ss.NonActiveAssetRadarComp)
                            {
                                rescanrequired += "Non active asset radar comp " + Convert.ToBoolean(Request.Form["NonActiveAssetRadarComp"]) + "|";
                            }
                        }
                        if (Request.Form["DelAssetRadarComp"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DelAssetRadarComp"]) != ss.DelAssetRadarComp)
                            {
                                rescanrequired += "Del asset radar comp " + Convert.ToBoolean(Request.Form["DelAssetRadarComp"]) + "|";
                            }
                        }
                        if (Request.Form["NonActiveAssetRadarCompUnknownOnly"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NonActiveAssetRadarCompUnknownOnly"]) != ss.NonActiveAssetRadarCompUnknownOnly)
                            {
                                rescanrequired += "Non active asset radar comp unknown only " + Convert.ToBoolean(Request.Form["NonActiveAssetRadarCompUnknownOnly"]) + "|";
                            }
                        }
                        if (Request.Form["DelAssetRadarCompUnknownOnly"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DelAssetRadarCompUnknownOnly"]) != ss.DelAssetRadarCompUnknownOnly)
                            {
                                rescanrequired += "Del asset radar comp unknown only " + Convert.ToBoolean(Request.Form["DelAssetRadarCompUnknownOnly"]) + "|";
                            }
                        }

                        // The form key NonActiveAssetRadarCompDays pairs with
                        // NonActiveAssetRadarDays. The unknown-only day keys below likewise drop
                        // Comp in their property and column names.
                        if (Request.Form["NonActiveAssetRadarCompDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["NonActiveAssetRadarCompDays"]) != ss.NonActiveAssetRadarDays)
                            {
                                rescanrequired += "Non active asset radar days " + Convert.ToInt32(Request.Form["NonActiveAssetRadarCompDays"]) + "|";
                            }
                        }
                        if (Request.Form["DelAssetRadarDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DelAssetRadarDays"]) != ss.DelAssetRadarDays)
                            {
                                rescanrequired += "Del asset radar days " + Convert.ToInt32(Request.Form["DelAssetRadarDays"]) + "|";
                            }
                        }
                        if (Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"]) != ss.NonActiveAssetRadarUnknownOnlyDays)
                            {
                                rescanrequired += "Non active asset radar unknown only days " + Convert.ToInt32(Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"]) + "|";
                            }
                        }
                        if (Request.Form["DelAssetRadarCompUnknownOnlyDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DelAssetRadarCompUnknownOnlyDays"]) != ss.DelAssetRadarUnknownOnlyDays)
                            {
                                rescanrequired += "Del asset radar unknown only days " + Convert.ToInt32(Request.Form["DelAssetRadarCompUnknownOnlyDays"]) + "|";
                            }
                        }

                        // MAKEACTIVE pairs with MakeActive, DELCOMP with EnableDelComputers, and
                        // NACOMP with EnableNonActiveComputers.
                        if (Request.Form["MAKEACTIVE"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["MAKEACTIVE"]) != ss.MakeActive)
                            {
                                rescanrequired += "Make active " + Convert.ToBoolean(Request.Form["MAKEACTIVE"]) + "|";
                            }
                        }

                        if (Request.Form["DELCOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DELCOMP"]) != ss.EnableDelComputers)
                            {
                                rescanrequired += "Del computers " + Convert.ToBoolean(Request.Form["DELCOMP"]) + "|";
                            }
                        }

                        if (Request.Form["NACOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["NACOMP"]) != ss.EnableNonActiveComputers)
                            {
                                rescanrequired += "Non active computers " + Convert.ToBoolean(Request.Form["NACOMP"]) + "|";
                            }
                        }

                        // DELHIST pairs with EnableDelHistory; its day count DELHISTDAYS is
                        // compared further down.
                        if (Request.Form["DELHIST"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DELHIST"]) != ss.EnableDelHistory)
                            {
                                rescanrequired += "Del history " + Convert.ToBoolean(Request.Form["DELHIST"]) + "|";
                            }
                        }

                        // The posted uplink count is stored in the UplinkTrigger column by the
                        // UPDATE.
                        if (Request.Form["NumberOfDevicesToSetInterfaceAsUplink"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["NumberOfDevicesToSetInterfaceAsUplink"]) != ss.NumberOfDevicesToSetInterfaceAsUplink)
                            {
                                rescanrequired += "Number Of Devices To Set Interface As Uplink Days " + Convert.ToInt32(Request.Form["NumberOfDevicesToSetInterfaceAsUplink"]) + "|";
                            }
                        }

                        // The pairing crosses the form key names: NACOMPDAYS is checked against
                        // DelIfNotScannedIn and DELCOMPDAYS against NonActiveIfNotScannedIn. Each
                        // label follows the property, not the key.
                        if (Request.Form["NACOMPDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["NACOMPDAYS"]) != ss.DelIfNotScannedIn)
                            {
                                rescanrequired += "Del if not scanned in " + Convert.ToInt32(Request.Form["NACOMPDAYS"]) + "|";
                            }
                        }

                        if (Request.Form["DELCOMPDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELCOMPDAYS"]) != ss.NonActiveIfNotScannedIn)
                            {
                                rescanrequired += "Non active if not scanned in " + Convert.ToInt32(Request.Form["DELCOMPDAYS"]) + "|";
                            }
                        }

                        // From here the day-count fields each pair with a Del...After property and
                        // feed the summary with the posted integer.
                        if (Request.Form["DELHISTDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELHISTDAYS"]) != ss.DelHistoryAfter)
                            {
                                rescanrequired += "Del history after " + Convert.ToInt32(Request.Form["DELHISTDAYS"]) + "|";
                            }
                        }

                        if (Request.Form["DELEVENTDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELEVENTDAYS"]) != ss.DelEventsAfter)
                            {
                                rescanrequired += "Del events after " + Convert.ToInt32(Request.Form["DELEVENTDAYS"]) + "|";
                            }
                        }
                        if (Request.Form["DELSYSLOGDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELSYSLOGDAYS"]) != ss.DelSystemLogAfter)
                            {
                                rescanrequired += "Del system log after " + Convert.ToInt32(Request.Form["DELSYSLOGDAYS"]) + "|";
                            }
                        }

                        // Lower-case form keys such as delconfigurationlogdays are matched without
                        // regard to case, so their casing in the HTML form does not matter.
                        if (Request.Form["delconfigurationlogdays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delconfigurationlogdays"]) != ss.DelConfigurationLogAfter)
                            {
                                rescanrequired += "Del configuration log after " + Convert.ToInt32(Request.Form["delconfigurationlogdays"]) + "|";
                            }
                        }

                        if (Request.Form["delPerformanceCounterDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delPerformanceCounterDays"]) != ss.DelPerformanceCounterAfter)
                            {
                                rescanrequired += "Del performance counter log after " + Convert.ToInt32(Request.Form["delPerformanceCounterDays"]) + "|";
                            }
                        }

                        // The deployment log days compare with DelDeploymentLogAfter; they are
                        // written to the DELDEPLOYMENTLOGDAYS column through @p6.
                        if (Request.Form["DELDEPLOYMENTLOGDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELDEPLOYMENTLOGDAYS"]) != ss.DelDeploymentLogAfter)
                            {
                                rescanrequired += "Del deployment log after " + Convert.ToInt32(Request.Form["DELDEPLOYMENTLOGDAYS"]) + "|";
                            }
                        }

                        if (Request.Form["delWindowsClusterLogsDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delWindowsClusterLogsDays"]) != ss.DelWindowsClusterDataAfter)
                            {
                                rescanrequired += "Del windows cluster logs after " + Convert.ToInt32(Request.Form["delWindowsClusterLogsDays"]) + "|";
                            }
                        }

                        if (Request.Form["delHyperVLogsDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delHyperVLogsDays"]) != ss.DelHyperVDataAfter)
                            {
                                rescanrequired += "Del hyper-v logs after " + Convert.ToInt32(Request.Form["delHyperVLogsDays"]) + "|";
                            }
                        }

                        // DelAssetRadarLogDays pairs with DelAssetRadarDataAfter, and DelLapsDays
                        // with DelLapsDataAfter.
                        if (Request.Form["DelAssetRadarLogDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DelAssetRadarLogDays"]) != ss.DelAssetRadarDataAfter)
                            {
                                rescanrequired += "Del AssetRadar Data after " + Convert.ToInt32(Request.Form["DelAssetRadarLogDays"]) + "|";
                            }
                        }

                        if (Request.Form["DelLapsDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DelLapsDays"]) != ss.DelLapsDataAfter)
                            {
                                rescanrequired += "Del LAPS Data after " + Convert.ToInt32(Request.Form["DelLapsDays"]) + "|";
                            }
                        }

                        if (Request.Form["delloginlogdays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delloginlogdays"]) != ss.DelLoginLogAfter)
                            {
                                rescanrequired += "Del login log after " + Convert.ToInt32(Request.Form["delloginlogdays"]) + "|";
                            }
                        }

                        // DELSCCMCOMP and DELSCCMCOMPDAYS share one label text; the appended
                        // value, either True/False or a number, tells them apart in the summary.
                        if (Request.Form["DELSCCMCOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["DELSCCMCOMP"]) != ss.EnableDelSccmDataAfterScannedIn)
                            {
                                rescanrequired += "Del SCCM computer data after scanned in " + Convert.ToBoolean(Request.Form["DELSCCMCOMP"]) + "|";
                            }
                        }

                        if (Request.Form["DELSCCMCOMPDAYS"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["DELSCCMCOMPDAYS"]) != ss.DelSccmDataAfterScannedIn)
                            {
                                rescanrequired += "Del SCCM computer data after scanned in " + Convert.ToInt32(Request.Form["DELSCCMCOMPDAYS"]) + "|";
                            }
                        }

                        // The failed-scan and uptime day counts compare with DelFailedScanDays and
                        // DelUptimeAfter.
                        if (Request.Form["delFailedScanDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delFailedScanDays"]) != ss.DelFailedScanDays)
                            {
                                rescanrequired += "Del failed scan days " + Convert.ToInt32(Request.Form["delFailedScanDays"]) + "|";
                            }
                        }

                        if (Request.Form["delUptimeDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["delUptimeDays"]) != ss.DelUptimeAfter)
                            {
                                rescanrequired += "Del uptime after " + Convert.ToInt32(Request.Form["delUptimeDays"]) + "|";
                            }
                        }

                        // UniTableCleanupDays and each Clean...Unis checkbox map one-to-one to a
                        // ScanServer property and a column of the same name.
                        if (Request.Form["UniTableCleanupDays"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["UniTableCleanupDays"]) != ss.UniTableCleanupDays)
                            {
                                rescanrequired += "Del uni table cleanup days " + Convert.ToInt32(Request.Form["UniTableCleanupDays"]) + "|";
                            }
                        }

                        if (Request.Form["CleanSoftwareUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanSoftwareUnis"]) != ss.CleanSoftwareUnis)
                            {
                                rescanrequired += "Clean up software unique records " + Convert.ToBoolean(Request.Form["CleanSoftwareUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanAssetServiceUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanAssetServiceUnis"]) != ss.CleanAssetServiceUnis)
                            {
                                rescanrequired += "Clean up asset service unique records " + Convert.ToBoolean(Request.Form["CleanAssetServiceUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanBootConfigurationUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanBootConfigurationUnis"]) != ss.CleanBootConfigurationUnis)
                            {
                                rescanrequired += "Clean up boot configuration unique records " + Convert.ToBoolean(Request.Form["CleanBootConfigurationUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanExtendedDisplayUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanExtendedDisplayUnis"]) != ss.CleanExtendedDisplayUnis)
                            {
                                rescanrequired += "Clean up extended display unique records " + Convert.ToBoolean(Request.Form["CleanExtendedDisplayUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanFeatureUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanFeatureUnis"]) != ss.CleanFeatureUnis)
                            {
                                rescanrequired += "Clean up feature unique records " + Convert.ToBoolean(Request.Form["CleanFeatureUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanGroupUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanGroupUnis"]) != ss.CleanGroupUnis)
                            {
                                rescanrequired += "Clean up group unique records " + Convert.ToBoolean(Request.Form["CleanGroupUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanQuickFixEngineeringUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanQuickFixEngineeringUnis"]) != ss.CleanQuickFixEngineeringUnis)
                            {
                                rescanrequired += "Clean up quick fix engineering unique records " + Convert.ToBoolean(Request.Form["CleanQuickFixEngineeringUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanShareUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanShareUnis"]) != ss.CleanShareUnis)
                            {
                                rescanrequired += "Clean up share unique records " + Convert.ToBoolean(Request.Form["CleanShareUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanAutorunUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanAutorunUnis"]) != ss.CleanAutorunUnis)
                            {
                                rescanrequired += "Clean up autorun unique records " + Convert.ToBoolean(Request.Form["CleanAutorunUnis"]) + "|";
                            }
                        }

                        if (Request.Form["CleanDriverUnis"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["CleanDriverUnis"]) != ss.CleanDriverUnis)
                            {
                                rescanrequired += "Clean up driver unique records " + Convert.ToBoolean(Request.Form["CleanDriverUnis"]) + "|";
                            }
                        }

                        // Proxy fields start here. The enable flag, URL, port, timeout and auth
                        // flag go to rescanrequired2, so changing them is logged without forcing a
                        // rescan.
                        if (Request.Form["enableProxy"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["enableProxy"]) != ss.ProxyEnabled)
                            {
                                rescanrequired2 += "Enable proxy " + Convert.ToBoolean(Request.Form["enableProxy"]) + "|";
                            }
                        }
                        if (Request.Form["proxyName"] != null)
                        {
                            // This is a plain string comparison, so differences in case or
                            // whitespace count as changes, and a null ProxyUrl differs from any
                            // posted text.
                            if (Convert.ToString(Request.Form["proxyName"]) != ss.ProxyUrl)
                            {
                                rescanrequired2 += "Proxy URL " + Convert.ToString(Request.Form["proxyName"]) + "|";
                            }
                        }

                        if (Request.Form["proxyPort"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["proxyPort"]) != ss.ProxyPort)
                            {
                                rescanrequired2 += "Proxy port " + Convert.ToInt32(Request.Form["proxyPort"]) + "|";
                            }
                        }

                        // The form gives the timeout in seconds and ScanServer holds milliseconds.
                        // For example, 30 posted against 30000 stored is no change, while 45
                        // appends Proxy timeout 45000.
                        if (Request.Form["ProxyTimeout"] != null)
                        {
                            if ((Convert.ToInt32(Request.Form["ProxyTimeout"])*1000) != ss.ProxyTimeout)
                            {
                                rescanrequired2 += "Proxy timeout " + (Convert.ToInt32(Request.Form["ProxyTimeout"])*1000) + "|";
                            }
                        }

                        if (Request.Form["enableProxyAuth"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["enableProxyAuth"]) != ss.ProxyLogin)
                            {
                                rescanrequired2 += "Enable proxy login " + Convert.ToBoolean(Request.Form["enableProxyAuth"]) + "|";
                            }
                        }

                        // Login and domain are compared after single quotes are doubled, so a
                        // login a'b is compared and logged as a''b. Unlike the other proxy fields,
                        // these two go to rescanrequired.
                        if (Request.Form["proxyLogin"] != null)
                        {
                            if (Convert.ToString(Request.Form["proxyLogin"]).Replace("'", "''") != ss.ProxyUsername)
                            {
                                rescanrequired += "Proxy username " + Convert.ToString(Request.Form["proxyLogin"]).Replace("'", "''") + "|";
                            }
                        }

                        // A posted password is never compared. Any value other than five asterisks
                        // counts as a change, and the summary records only that it changed, not
                        // the new value.
                        if (Request.Form["proxyPassword"] != null && Request.Form["proxyPassword"] != "*****")
                        {
                            rescanrequired += "Proxy password changed|";
                        }

                        if (Request.Form["proxyDomain"] != null)
                        {
                            if (Convert.ToString(Request.Form["proxyDomain"]).Replace("'", "''") != ss.ProxyDomain)
                            {
                                rescanrequired += "Proxy domain " + Convert.ToString(Request.Form["proxyDomain"]).Replace("'", "''") + "|";
                            }
                        }
                        // File encryption is compared with a newly built Settings object rather
                        // than with the ScanServer entry, and this field has no SET clause in the
                        // UPDATE below.
                        if (Request.Form["UseFileEncryption"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["UseFileEncryption"]) != new Settings().UseFileEncryption)
                            {
                                rescanrequired2 += "File encryption " + Convert.ToBoolean(Request.Form["UseFileEncryption"]) + "|";
                            }
                        }
                        // Listenport pairs with ServerPort and is written through @p20.
                        if (Request.Form["Listenport"] != null)
                        {
                            if (Convert.ToInt32(Request.Form["Listenport"]) != ss.ServerPort)
                            {
                                rescanrequired2 += "Listenport " + Convert.ToInt32(Request.Form["Listenport"]) + "|";
                            }
                        }
                        // The presence test uses delscanslogdays and the read uses
                        // delScansLogDays. Form keys are looked up without regard to case, so both
                        // refer to the same field.
                        if (Request.Form["delscanslogdays"]!= null)
                        {
                            if (Convert.ToInt32(Request.Form["delScansLogDays"]) != ss.DelScansLogAfter)
                            {
                                rescanrequired2 += "delscanslogdays " + Convert.ToInt32(Request.Form["delScansLogDays"]) + "|";
                            }
                        }

                        // The four RM... flags use their raw form key as the label in the summary.
                        if (Request.Form["RMADCOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["RMADCOMP"]) != ss.DelIfNotinAD)
                            {
                                rescanrequired += "RMADCOMP " + Convert.ToBoolean(Request.Form["RMADCOMP"]) + "|";
                            }
                        }

                        if (Request.Form["RMADUSER"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["RMADUSER"]) != ss.DelIfNotinADUser)
                            {
                                rescanrequired += "RMADUSER " + Convert.ToBoolean(Request.Form["RMADUSER"]) + "|";
                            }
                        }

                        if (Request.Form["RMDICOMP"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["RMDICOMP"]) != ss.DelIfDisabled)
                            {
                                rescanrequired += "RMDICOMP " + Convert.ToBoolean(Request.Form["RMDICOMP"]) + "|";
                            }
                        }

                        if (Request.Form["RMDIUSER"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["RMDIUSER"]) != ss.DelIfDisabledUser)
                            {
                                rescanrequired += "RMDIUSER " + Convert.ToBoolean(Request.Form["RMDIUSER"]) + "|";
                            }
                        }

                        // fallbackScanning pairs with EnableImmediateScanningFallback and is
                        // written to EnableAutomaticFallback through @p36.
                        if (Request.Form["fallbackScanning"] != null)
                        {
                            if (Convert.ToBoolean(Request.Form["fallbackScanning"]) != ss.EnableImmediateScanningFallback)
                            {
                                rescanrequired += "Immediate Scanning Fallback " + Convert.ToBoolean(Request.Form["fallbackScanning"]) + "|";
                            }
                        }
                    }
                }
                //save options
                String sqlquery = "UPDATE dbo.LsServerInfo SET";
                // Builds the SET list piece by piece. Each clause is added only when its form key
                // is present and ends in a comma, and the final DELHISTDAYS = DELHISTDAYS closes
                // the list. For example, with only chkr and RM posted, the text reads SET RM =
                // @p0, CheckBoxRand = @p34, checksum= @p35, ..., DELHISTDAYS = DELHISTDAYS WHERE
                // SERVERNAME = @scanserver.
                List<SqlParameter> parameters = new List<SqlParameter>();
                if (Request.Form["RM"] != null)
                    sqlquery += " RM = @p0, ";

                if (Request.Form["MAKEACTIVE"] != null)
                    sqlquery += " MAKEACTIVE = @p1, ";

                if (Request.Form["NACOMP"] != null)
                    sqlquery += " NACOMP = @p2, ";

                if (Request.Form["DELCOMP"] != null)
                    sqlquery += " DELCOMP = @p3, ";

                // The asset radar clauses use named parameters whose names follow the columns,
                // instead of numbered ones.
                if (Request.Form["NonActiveAssetRadarComp"] != null)
                    sqlquery += " NonActiveAssetRadarComp = @pNonActiveAssetRadarComp, ";
                if (Request.Form["DelAssetRadarComp"] != null)
                    sqlquery += " DelAssetRadarComp = @pDelAssetRadarComp, ";
                if (Request.Form["NonActiveAssetRadarCompUnknownOnly"] != null)
                    sqlquery += " NonActiveAssetRadarCompUnknownOnly = @pNonActiveAssetRadarCompUnknownOnly, ";
                if (Request.Form["DelAssetRadarCompUnknownOnly"] != null)
                    sqlquery += " DelAssetRadarCompUnknownOnly = @pDelAssetRadarCompUnknownOnly, ";
                if (Request.Form["NonActiveAssetRadarCompDays"] != null)
                    sqlquery += " NonActiveAssetRadarDays = @pNonActiveAssetRadarDays, ";
                if (Request.Form["DelAssetRadarDays"] != null)
                    sqlquery += " DelAssetRadarDays = @pDelAssetRadarDays, ";
                if (Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"] != null)
                    sqlquery += " NonActiveAssetRadarUnknownOnlyDays = @pNonActiveAssetRadarUnknownOnlyDays, ";
                if (Request.Form["DelAssetRadarCompUnknownOnlyDays"] != null)
                    sqlquery += " DelAssetRadarUnknownOnlyDays = @pDelAssetRadarUnknownOnlyDays, ";

                // Parameter names such as p6a and p6b are only labels; what matters is that each
                // name here matches one added to the parameter list below.
                if (Request.Form["RMADCOMP"] != null)
                    sqlquery += " RMADCOMP = @p4, ";
                if (Request.Form["RMADUSER"] != null)
                    sqlquery += " RMADUSER = @p6a, ";
                if (Request.Form["RMDICOMP"] != null)
                    sqlquery += " RMDICOMP = @p5, ";
                if (Request.Form["RMDIUSER"] != null)
                    sqlquery += " RMDIUSER = @p6b, ";
                if (Request.Form["RMADUSER"] != null && FeatureTogglesProvider.IsAdGroupsCleanupEnabled)
                    sqlquery += " RMADGROUPS = @p6c, ";
                // The Azure AD columns are added under the same toggle conditions used by the
                // comparisons above.
                if (Request.Form["UAC"] != null && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                    sqlquery += " RMAADUSER = @p6d, ";
                if (Request.Form["UDC"] != null && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                    sqlquery += " RMADIUSER = @p6e, ";
                if (Request.Form["UAG"] != null && FeatureTogglesProvider.IsAdGroupsCleanupEnabled && FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
                    sqlquery += " RMAADGROUPS = @p6f, ";

                if (Request.Form["DELHIST"] != null)
                    sqlquery += " DELHIST = @p7, ";

                // UplinkTrigger receives the uplink count through @p7b.
                if (Request.Form["NumberOfDevicesToSetInterfaceAsUplink"] != null)
                    sqlquery += " UplinkTrigger = @p7b, ";

                if (Request.Form["NAADCOMP"] != null)
                    sqlquery += " NAADCOMP = @p8, ";
                if (Request.Form["NADICOMP"] != null)
                    sqlquery += " NADICOMP = @p9, ";
                if (Request.Form["NACOMPDAYS"] != null)
                    sqlquery += " NACOMPDAYS = @p10, ";
                if (Request.Form["DELCOMPDAYS"] != null)
                    sqlquery += " DELCOMPDAYS = @p11, ";
                if (Request.Form["DELHISTDAYS"] != null)
                    sqlquery += " DELHISTDAYS = @p12, ";
                if (Request.Form["DELEVENTDAYS"] != null)
                    sqlquery += " DELEVENTDAYS = @p13, ";
                if (Request.Form["DELSYSLOGDAYS"] != null)
                    sqlquery += " DELSYSLOGDAYS = @p14, ";
                if (Request.Form["delconfigurationlogdays"] != null)
                    sqlquery += " DELCONFIGURATIONLOGDAYS = @p3a, ";
                if (Request.Form["DELDEPLOYMENTLOGDAYS"] != null)
                    sqlquery += " DELDEPLOYMENTLOGDAYS = @p6, ";
                // DELLOGONINFO has a clause and a parameter but no comparison above, so changing
                // it writes the column without adding a summary entry.
                if (Request.Form["DELLOGONINFO"] != null)
                    sqlquery += " DELLOGONINFO = @p7a, ";
                if (Request.Form["delloginlogdays"] != null)
                    sqlquery += " DELLOGINLOGDAYS = @p7aa, ";
                if (Request.Form["delPerformanceCounterDays"] != null)
                    sqlquery += " DELPERFORMANCECOUNTERDAYS = @delPerformanceCounterDays, ";
                if (Request.Form["delWindowsClusterLogsDays"] != null)
                    sqlquery += " delWindowsClusterLogsDays = @delWindowsClusterLogsDays, ";
                if (Request.Form["delHyperVLogsDays"] != null)
                    sqlquery += " delHyperVLogsDays = @delHyperVLogsDays, ";
                if (Request.Form["DelAssetRadarLogDays"] != null)
                    sqlquery += " DelAssetRadarLogDays = @DelAssetRadarLogDays, ";
                if (Request.Form["DelLapsDays"] != null)
                    sqlquery += " DelLapsDays = @DelLapsDays, ";
                
                // The SCCM flag and its day count are written through @p15 and @p16.
                if (Request.Form["DELSCCMCOMP"] != null)
                    sqlquery += " DELSCCMCOMP = @p15, ";
                if (Request.Form["DELSCCMCOMPDAYS"] != null)
                    sqlquery += " DELSCCMCOMPDAYS = @p16, ";
                if (Request.Form["delFailedScanDays"] != null)
                    sqlquery += " delFailedScanDays = @p18, ";
                if (Request.Form["delUptimeDays"] != null)
                    sqlquery += " delUptimeDays = @p19, ";
                if (Request.Form["UniTableCleanupDays"] != null)
                    sqlquery += " UniTableCleanupDays = @uniTableCleanupDays, ";
                if (Request.Form["CleanSoftwareUnis"] != null)
                    sqlquery += " CleanSoftwareUnis = @cleanSoftwareUnis, ";
                if (Request.Form["CleanAssetServiceUnis"] != null)
                    sqlquery += " CleanAssetServiceUnis = @cleanAssetServiceUnis, ";
                if (Request.Form["CleanBootConfigurationUnis"] != null)
                    sqlquery += " CleanBootConfigurationUnis = @cleanBootConfigurationUnis, ";
                if (Request.Form["CleanExtendedDisplayUnis"] != null)
                    sqlquery += " CleanExtendedDisplayUnis = @cleanExtendedDisplayUnis, ";
                if (Request.Form["CleanFeatureUnis"] != null)
                    sqlquery += " CleanFeatureUnis = @cleanFeatureUnis, ";
                if (Request.Form["CleanGroupUnis"] != null)
                    sqlquery += " CleanGroupUnis = @cleanGroupUnis, ";
                if (Request.Form["CleanQuickFixEngineeringUnis"] != null)
                    sqlquery += " CleanQuickFixEngineeringUnis = @cleanQuickFixEngineeringUnis, ";
                if (Request.Form["CleanShareUnis"] != null)
                    sqlquery += " CleanShareUnis = @cleanShareUnis, ";
                if (Request.Form["CleanAutorunUnis"] != null)
                    sqlquery += " CleanAutorunUnis = @cleanAutorunUnis, ";
                if (Request.Form["CleanDriverUnis"] != null)
                    sqlquery += " CleanDriverUnis = @cleanDriverUnis, ";
                // Proxy clauses follow; the Listenport clause between them writes ServerPort.
                if (Request.Form["enableProxy"] != null)
                    sqlquery += " Enable_Proxy = @p21, ";
                if (Request.Form["proxyName"] != null)
                    sqlquery += " ProxyServer = @p22, ";
                if (Request.Form["Listenport"] != null)
                    sqlquery += " ServerPort = @p20, ";
                if (Request.Form["proxyPort"] != null)
                    sqlquery += " ProxyPort = @p23, ";
                if (Request.Form["enableProxyAuth"] != null)
                    sqlquery += " ENABLE_PROXY_AUTH = @p24, ";
                if (Request.Form["proxyLogin"] != null)
                    sqlquery += " PROXY_USER_NAME = @p25, ";
                if (Request.Form["proxyDomain"] != null)
                    sqlquery += " PROXY_DOMAIN = @p27b, ";
                // A password of five asterisks, or no password, leaves PROXY_USER_PASSWORD out of
                // the UPDATE, so the stored password is kept.
                if (Request.Form["proxyPassword"] != null && Request.Form["proxyPassword"] != "*****")
                    sqlquery += " PROXY_USER_PASSWORD = @p26, ";

                // The timeout column receives milliseconds, converted in the proxyTimeout
                // parameter below.
                if(Request.Form["ProxyTimeout"]!= null)
                    sqlquery += " PROXYTIMEOUT = @proxyTimeout, ";

                // The hash is rebuilt only when a new password and a non-empty login are both
                // posted.
                if (Request.Form["proxyPassword"] != null && !String.IsNullOrEmpty(Request.Form["proxyLogin"]) && Request.Form["proxyPassword"] != "*****")
                {
                    // Only string building and parameter creation sit in this try block, so its
                    // catch does not cover the database call.
                    try
                    {
                        // SQL Server joins the login, an underscore, the posted Listenport text,
                        // an underscore and the password, then hashes the result with MD5. CONVERT
                        // style 1 renders the 16 bytes as 0x plus 32 hex digits, exactly the 34
                        // characters of VARCHAR(34). For example, login u, port 9524 and password
                        // p hash the text u_9524_p.
                        sqlquery += " PROXY_USER_PW_HASH = CONVERT(VARCHAR(34), HASHBYTES('MD5', @p25 +'_'+@p20fuk+'_'+ @p26), 1), ";
                        parameters.Add(new SqlParameter("p25", Request.Form["proxyLogin"]));
                        // p20fuk carries the listen port as posted text for the hash, while p20
                        // below carries it as an integer for ServerPort.
                        parameters.Add(new SqlParameter("p20fuk", Request.Form["Listenport"]));
                        parameters.Add(new SqlParameter("p26", Request.Form["proxyPassword"]));
                    }
                    catch (Exception ex)
                    {}
                }

                //checkboxes that are always defined in form
                if (Request.Form["DELETESCANLOGS"] != null)
                    sqlquery += " DELETESCANLOGS = @p28, ";
                if (Request.Form["chkscanevwarning"] != null)
                    sqlquery += " chkscanevwarning = @tpara28, ";
                if (Request.Form["chkscanevinformation"] != null)
                    sqlquery += " chkscanevinformation = @tpara28a, ";
                if (Request.Form["chkscanevsuccess"] != null)
                    sqlquery += " chkscanevsuccess = @tpara28b, ";
                if (Request.Form["chkscanevfailure"] != null)
                    sqlquery += " chkscanevfailure = @tpara28c, ";
                // KEEPSCANLOGS and its day count are written through @p29 and @p30.
                if (Request.Form["KEEPSCANLOGS"] != null)
                    sqlquery += " KEEPSCANLOGS = @p29, ";
                if (Request.Form["KEEPSCANLOGSDAYS"] != null)
                    sqlquery += " KEEPSCANLOGSDAYS = @p30, ";

                if (Request.Form["ConcurrentThreads"] != null)
                    sqlquery += "CONCURRENTASSETS = @p31, ";
                if (Request.Form["IPscanThreads"] != null)
                    sqlquery += "IPSCANTHREADS = @p32, ";
                if (Request.Form["MaxDeploymentThreads"] != null)
                    sqlquery += "MAXDEPLOYMENTTHREADS = @p33, ";

                // chkr is always present in this branch, so this group is always written.
                // CheckBoxRand and checksum store the posted chkr and chksm;
                // EnableAutomaticFallback and NonActiveAssetRadarOnly take whether
                // fallbackScanning and NonActiveAssetRadarOnly were posted.
                if (Request.Form["chkr"] != null)
                    sqlquery +=
                        "CheckBoxRand = @p34, checksum= @p35, EnableAutomaticFallback= @p36, NonActiveAssetRadarOnly = @p37, ";
                
                if(Request.Form["renamedComputerDetection"] != null)
                    sqlquery += "renamedComputerDetection = @p38, ";
                    
                // renamedComputerDetectionWithoutMac is written only together with
                // renamedComputerDetection.
                if (Request.Form["renamedComputerDetectionWithoutMac"] != null && Request.Form["renamedComputerDetection"] != null)
                    sqlquery += "renamedComputerDetectionWithoutMac = @p39, ";
                
                // Parameters are collected after the text is built and are added whether or not
                // their clause was appended. Boolean parameters carry whether the key was posted,
                // not the posted text.
                parameters.Add(new SqlParameter("p0", Request.Form["RM"] != null));
                parameters.Add(new SqlParameter("pNonActiveAssetRadarComp", Request.Form["NonActiveAssetRadarComp"] != null));
                parameters.Add(new SqlParameter("pDelAssetRadarComp", Request.Form["DelAssetRadarComp"] != null));
                parameters.Add(new SqlParameter("pNonActiveAssetRadarCompUnknownOnly", Request.Form["NonActiveAssetRadarCompUnknownOnly"] != null));
                parameters.Add(new SqlParameter("pDelAssetRadarCompUnknownOnly", Request.Form["DelAssetRadarCompUnknownOnly"] != null));
                // The four asset radar day values are the only numbers in this run of parameters
                // added conditionally, so Convert.ToInt32 runs on them only when they are posted.
                if (Request.Form["NonActiveAssetRadarCompDays"] != null)
                    parameters.Add(new SqlParameter("pNonActiveAssetRadarDays", Convert.ToInt32(Request.Form["NonActiveAssetRadarCompDays"])));
                if (Request.Form["DelAssetRadarDays"] != null)
                    parameters.Add(new SqlParameter("pDelAssetRadarDays", Convert.ToInt32(Request.Form["DelAssetRadarDays"])));
                if (Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"] != null)
                    parameters.Add(new SqlParameter("pNonActiveAssetRadarUnknownOnlyDays", Convert.ToInt32(Request.Form["NonActiveAssetRadarCompUnknownOnlyDays"])));
                if (Request.Form["DelAssetRadarCompUnknownOnlyDays"] != null)
                    parameters.Add(new SqlParameter("pDelAssetRadarUnknownOnlyDays", Convert.ToInt32(Request.Form["DelAssetRadarCompUnknownOnlyDays"])));
                parameters.Add(new SqlParameter("p1", Request.Form["MAKEACTIVE"] != null));
                parameters.Add(new SqlParameter("p2", Request.Form["NACOMP"] != null));
                parameters.Add(new SqlParameter("p3", Request.Form["DELCOMP"] != null));
                parameters.Add(new SqlParameter("p4", Request.Form["RMADCOMP"] != null));
                parameters.Add(new SqlParameter("p5", Request.Form["RMDICOMP"] != null));
                parameters.Add(new SqlParameter("p6a", Request.Form["RMADUSER"] != null));
                parameters.Add(new SqlParameter("p6b", Request.Form["RMDIUSER"] != null));
                parameters.Add(new SqlParameter("p6c", Request.Form["UAG"] != null));
                parameters.Add(new SqlParameter("p6d", Request.Form["UAC"] != null));
                parameters.Add(new SqlParameter("p6e", Request.Form["UDC"] != null));
                parameters.Add(new SqlParameter("p6f", Request.Form["UAG"] != null));
                parameters.Add(new SqlParameter("p7", Request.Form["DELHIST"] != null));
                // Numeric fields use a conditional: the posted text through Convert.ToInt32, or a
                // fixed number when the key is absent. For example, 60 is used for the login log
                // days and 365 for DELLOGONINFO.
                parameters.Add(new SqlParameter("p7b", Request.Form["NumberOfDevicesToSetInterfaceAsUplink"] != null ? Convert.ToInt32(Request.Form["NumberOfDevicesToSetInterfaceAsUplink"]) : 0));                
                parameters.Add(new SqlParameter("p7aa", Request.Form["delloginlogdays"] != null? Convert.ToInt32(Request.Form["delloginlogdays"]): 60)); 
                parameters.Add(new SqlParameter("p3a", Request.Form["delconfigurationlogdays"] != null? Convert.ToInt32(Request.Form["delconfigurationlogdays"]):  60)); 
                parameters.Add(new SqlParameter("p7a", Request.Form["DELLOGONINFO"] != null? Convert.ToInt32(Request.Form["DELLOGONINFO"]): 365)); 
                parameters.Add(new SqlParameter("p6", Request.Form["DELDEPLOYMENTLOGDAYS"] != null? Convert.ToInt32(Request.Form["DELDEPLOYMENTLOGDAYS"]): 60)); 
                parameters.Add(new SqlParameter("delPerformanceCounterDays", Request.Form["delPerformanceCounterDays"] != null? Convert.ToInt32(Request.Form["delPerformanceCounterDays"]): 1)); 
                parameters.Add(new SqlParameter("delWindowsClusterLogsDays", Request.Form["delWindowsClusterLogsDays"] != null? Convert.ToInt32(Request.Form["delWindowsClusterLogsDays"]): 7)); 
                parameters.Add(new SqlParameter("delHyperVLogsDays", Request.Form["delHyperVLogsDays"] != null? Convert.ToInt32(Request.Form["delHyperVLogsDays"]): 7)); 
                parameters.Add(new SqlParameter("DelAssetRadarLogDays", Request.Form["DelAssetRadarLogDays"] != null? Convert.ToInt32(Request.Form["DelAssetRadarLogDays"]): 7)); 
                parameters.Add(new SqlParameter("DelLapsDays", Request.Form["DelLapsDays"] != null? Convert.ToInt32(Request.Form["DelLapsDays"]): 7)); 
                parameters.Add(new SqlParameter("p8", Request.Form["NAADCOMP"] != null));
                parameters.Add(new SqlParameter("p9", Request.Form["NADICOMP"] != null));
                // NACOMPDAYS falls back to 30 and DELCOMPDAYS to 90. A posted value that is not
                // numeric throws here even if the comparison loop did not reach it.
                parameters.Add(new SqlParameter("p10", Request.Form["NACOMPDAYS"] != null? Convert.ToInt32(Request.Form["NACOMPDAYS"]): 30)); 
                parameters.Add(new SqlParameter("p11", Request.Form["DELCOMPDAYS"] != null? Convert.ToInt32(Request.Form["DELCOMPDAYS"]): 90)); 
                parameters.Add(new SqlParameter("p12", Request.Form["DELHISTDAYS"] != null? Convert.ToInt32(Request.Form["DELHISTDAYS"]): 90)); 
                parameters.Add(new SqlParameter("p13", Request.Form["DELEVENTDAYS"] != null? Convert.ToInt32(Request.Form["DELEVENTDAYS"]): 90)); 
                parameters.Add(new SqlParameter("p14", Request.Form["DELSYSLOGDAYS"] != null? Convert.ToInt32(Request.Form["DELSYSLOGDAYS"]): 90));
                parameters.Add(new SqlParameter("p15", Request.Form["DELSCCMCOMP"] != null));
                parameters.Add(new SqlParameter("p16", Request.Form["DELSCCMCOMPDAYS"] != null ? Convert.ToInt32(Request.Form["DELSCCMCOMPDAYS"]) : 7));
                parameters.Add(new SqlParameter("p18", Request.Form["delFailedScanDays"] != null? Convert.ToInt32(Request.Form["delFailedScanDays"]): 60)); 
                parameters.Add(new SqlParameter("p19", Request.Form["delUptimeDays"] != null? Convert.ToInt32(Request.Form["delUptimeDays"]): 30)); 

                // UniTableCleanupDays falls back to 30 when absent.
                parameters.Add(new SqlParameter("uniTableCleanupDays", Request.Form["UniTableCleanupDays"] != null? Convert.ToInt32(Request.Form["UniTableCleanupDays"]): 30));
                parameters.Add(new SqlParameter("cleanSoftwareUnis", Request.Form["CleanSoftwareUnis"] != null));
                parameters.Add(new SqlParameter("cleanAssetServiceUnis", Request.Form["CleanAssetServiceUnis"] != null));
                parameters.Add(new SqlParameter("cleanBootConfigurationUnis", Request.Form["CleanBootConfigurationUnis"] != null));
                parameters.Add(new SqlParameter("cleanExtendedDisplayUnis", Request.Form["CleanExtendedDisplayUnis"] != null));
                parameters.Add(new SqlParameter("cleanFeatureUnis", Request.Form["CleanFeatureUnis"] != null));
                parameters.Add(new SqlParameter("cleanGroupUnis", Request.Form["CleanGroupUnis"] != null));
                parameters.Add(new SqlParameter("cleanQuickFixEngineeringUnis", Request.Form["CleanQuickFixEngineeringUnis"] != null));
                parameters.Add(new SqlParameter("cleanShareUnis", Request.Form["CleanShareUnis"] != null));
                parameters.Add(new SqlParameter("cleanAutorunUnis", Request.Form["CleanAutorunUnis"] != null));
                parameters.Add(new SqlParameter("cleanDriverUnis", Request.Form["cleanDriverUnis"] != null));
                parameters.Add(new SqlParameter("p21", Request.Form["enableProxy"] != null));
                parameters.Add(new SqlParameter("p22", Request.Form["proxyName"] != null? Convert.ToString(Request.Form["proxyName"]): "")); 
                // p20 is the listen port as an integer, with 9524 when absent.
                parameters.Add(new SqlParameter("p20", Request.Form["Listenport"] != null? Convert.ToInt32(Request.Form["Listenport"]): 9524)); 
                parameters.Add(new SqlParameter("p23", Request.Form["proxyPort"] != null? Convert.ToInt32(Request.Form["proxyPort"]): 8080)); 
                // Seconds are converted to milliseconds, as in the comparison: 30 becomes 30000,
                // and an absent value gives 60000.
                parameters.Add(new SqlParameter("proxyTimeout", Request.Form["ProxyTimeout"] != null? Convert.ToInt32(Request.Form["proxyTimeout"])*1000: 60000)); 
                parameters.Add(new SqlParameter("p24", Request.Form["enableProxyAuth"] != null)); 
                // These parameters carry the quote-doubled login and domain, the same form used in
                // the comparison above.
                parameters.Add(new SqlParameter("p25", Request.Form["proxyLogin"] != null? Convert.ToString(Request.Form["proxyLogin"]).Replace("'", "''"): "")); 
                parameters.Add(new SqlParameter("p27b", Request.Form["proxyDomain"] != null? Convert.ToString(Request.Form["proxyDomain"]).Replace("'", "''"): "")); 
                // p26 is the posted password, or empty text when it is absent or five asterisks.
                parameters.Add(new SqlParameter("p26", Request.Form["proxyPassword"] != null && Request.Form["proxyPassword"] != "*****"? Convert.ToString(Request.Form["proxyPassword"]): ""));

                // The scan-log and event-level flags take whether their checkbox key was posted.
                parameters.Add(new SqlParameter("p28", Request.Form["DELETESCANLOGS"] != null));
                
                parameters.Add(new SqlParameter("tpara28", Request.Form["chkscanevwarning"] != null));
                parameters.Add(new SqlParameter("tpara28a", Request.Form["chkscanevinformation"] != null));
                parameters.Add(new SqlParameter("tpara28b", Request.Form["chkscanevsuccess"] != null));
                parameters.Add(new SqlParameter("tpara28c", Request.Form["chkscanevfailure"] != null));

                parameters.Add(new SqlParameter("p29", Request.Form["KEEPSCANLOGS"] != null));
                parameters.Add(new SqlParameter("p30", Request.Form["KEEPSCANLOGSDAYS"] != null? Convert.ToInt32(Request.Form["KEEPSCANLOGSDAYS"]): 365)); 
                // The three thread counts fall back to 4 each. Unlike the comparison above, a
                // non-numeric value here throws instead of being skipped.
                parameters.Add(new SqlParameter("p31", Request.Form["ConcurrentThreads"] != null? Convert.ToInt32(Request.Form["ConcurrentThreads"]): 4)); 
                parameters.Add(new SqlParameter("p32", Request.Form["IPscanThreads"] != null? Convert.ToInt32(Request.Form["IPscanThreads"]): 4)); 
                parameters.Add(new SqlParameter("p33", Request.Form["MaxDeploymentThreads"] != null? Convert.ToInt32(Request.Form["MaxDeploymentThreads"]): 4)); 
                // p34 and p35 store the posted chkr and chksm text exactly as sent.
                parameters.Add(new SqlParameter("p34", Request.Form["chkr"] != null? Convert.ToString(Request.Form["chkr"]): "")); 
                parameters.Add(new SqlParameter("p35", Request.Form["chksm"] != null? Convert.ToString(Request.Form["chksm"]): ""));
                // p36 to p39 carry presence flags for fallback scanning, NonActiveAssetRadarOnly
                // and the two renamed-computer options.
                parameters.Add(new SqlParameter("p36", Request.Form["fallbackScanning"] != null));
                parameters.Add(new SqlParameter("p37", Request.Form["NonActiveAssetRadarOnly"] != null));
                parameters.Add(new SqlParameter("p38", Request.Form["renamedComputerDetection"] != null));
                parameters.Add(new SqlParameter("p39", Request.Form["renamedComputerDetectionWithoutMac"] != null));

                // This closing assignment leaves the column unchanged and gives the trailing comma
                // of the last clause something to precede. The WHERE clause limits the update to
                // rows whose SERVERNAME equals @scanserver.
                sqlquery += " DELHISTDAYS = DELHISTDAYS WHERE SERVERNAME = @scanserver";
                
                // Copies the SET parameters and appends scanserver, bound to the local Server name
                // taken from the query.
                List<SqlParameter> parameters1 = new List<SqlParameter>();
                parameters1.AddRange(parameters);
                parameters1.Add(new SqlParameter("scanserver", Server));

                // Two separate SqlDatabase objects use the default connection string: sql runs the
                // update and sql2 runs the change-log calls.
                SqlDatabase sql = new SqlDatabase(SqlDatabase.DefaultConnectionString);
                SqlDatabase sql2 = new SqlDatabase(SqlDatabase.DefaultConnectionString);

                try
                {
                    // A failure here is reported as 400 with a fixed message. The catch does not
                    // return, so the logging and rescan steps below still run.
                    sql.Execute(sqlquery, parameters1.ToArray());
                }
                catch
                {
                    Response.StatusCode = 400;
                    Response.Write("An error occurred while saving the settings");
                }
                
                // A non-empty rescanrequired means at least one rescan-relevant field differed.
                // The trailing pipe is cut before logging, so Del history True|Del history after
                // 30| is stored as Del history True|Del history after 30. After that,
                // S_GLO_FORCERESCAN runs for the server with the literal Other.
                if (rescanrequired != "")
                {
                    // The procedure receives the server name, Session UserID and the summary as
                    // its three positional parameters.
                    sql2.Execute("S_GLO_SERVERSETTINGCHANGED @p1, @p2, @p3", Server, Session["UserID"],
                               rescanrequired.Substring(0, rescanrequired.Length - 1));
                    General.executeSQL("Exec S_GLO_FORCERESCAN @p1, 'Other'", Server);
                }
                // The second summary is logged the same way but never triggers a rescan.
                if (rescanrequired2 != "")
                {
                    sql2.Execute("S_GLO_SERVERSETTINGCHANGED @p1, @p2, @p3", Server, Session["UserID"],
                               rescanrequired2.Substring(0, rescanrequired2.Length - 1));
                }
            }
            else
            {
                // On a checksum mismatch, the entries er701 and fatal error are added to add, and
                // base.OnInit runs before control passes to the error page.
                add.Add("er701");
                add.Add("fatal error");
                base.OnInit(e);
                // Server here is the page's HttpServerUtility again, because the local name exists
                // only in the other branch. Passing false means the form and query collections are
                // not carried to Error.aspx.
                Server.Transfer("/Error.aspx?action=fatal",false);
            }
        }
        else
        {
            // Requests without a complete save post initialise normally, with no checksum test and
            // no database work.
            base.OnInit(e);
        }
    }
}

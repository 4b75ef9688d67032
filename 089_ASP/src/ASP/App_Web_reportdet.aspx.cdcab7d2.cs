/*
 * Renders a detail report of one inventory asset's hardware and software as HTML, selected by the
 * AssetID request value. FrameworkInitialize applies the page settings and installs
 * __Render__control1 as the render delegate, so all output comes from that one method writing
 * straight to the response writer. At render time it checks the Inventory permission, runs
 * thirteen DB.ExecuteObject queries with the same AssetID, and then writes one section per result.
 * A request value print equal to "1" wraps the same body in a full standalone HTML document with a
 * fixed width, a header and a footer. The two static fields are filled once by the first
 * constructor and shared by every later instance.
 */
namespace ASP {
    using LS;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.HtmlControls;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// reportdet_aspx 的类。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class reportdet_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Set by the first instance's constructor so the dependency list is built once per type,
        /// not once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped file dependency list that FrameworkInitialize attaches to every
        /// instance; it stays null until the first constructor runs.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Each instance records its app-relative path; only while __initialized is false does it
        /// also build the dependency list from that path and store it in the static field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public reportdet_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/reportdet.aspx";
            if ((global::ASP.reportdet_aspx.@__initialized == false)) {
                // The page's own .aspx file is the single dependency, so a change to it is tied to
                // this type through the stored list.
                dependencies = new string[1];
                dependencies[0] = "~/reportdet.aspx";
                global::ASP.reportdet_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the list is stored, so a later instance that sees true also finds
                // __fileDependencies filled.
                global::ASP.reportdet_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Casts the context's profile to DefaultProfile; the cast throws if the configured profile
        /// object is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means no Page_Load or similar handlers are wired up by naming
        /// convention; all page work happens in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to the site's global_asax type, so members defined
        /// there are reachable with static typing.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets page-wide output options and registers the render delegate instead of adding child
        /// controls, so the delegate alone produces the page body.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.reportdet_aspx @__ctrl) {
            this.ContentType = "text/html";
            this.ResponseEncoding = "utf-8";
            // View state is off because the page only writes markup and posts nothing back.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // Culture is applied here, before rendering, so any culture-dependent formatting done
            // during render uses it.
            this.InitializeCulture();
            // Once this delegate is set, the page's rendering calls __Render__control1 with the
            // response writer in place of rendering a control collection.
            this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole report in document order; each section reads its own DataTable, and
        /// sections that index Rows[0] without a count check expect the query to return at least
        /// one row, otherwise the indexer throws and rendering stops.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            // Runs before any query or output, so whatever CheckRoleRedirect does for a user
            // without the Inventory permission happens before asset data is fetched or written.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Inventory);
            
            // Request["AssetID"] searches query string, form, cookies and server variables in
            // turn; the same value feeds every query below, so all sections describe one asset. ds
            // supplies the name, description, vendor logo, domain, manufacturer, model, serial and
            // total memory.
            DataTable ds = DB.ExecuteObject("web50oneasset", true, DB.NewDBParameter("@assetid", Request["AssetID"]));
            DataTable dsOS = DB.ExecuteObject("web50hwos", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsSystem = DB.ExecuteObject("web50hwsystem", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsChassis = DB.ExecuteObject("web50hwchassis", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsProcesor = DB.ExecuteObject("web50hwprocessor", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsSound = DB.ExecuteObject("web50hwsound", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsVideo = DB.ExecuteObject("web50hwvideo", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsDrives = DB.ExecuteObject("web50hwdrives", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsBios = DB.ExecuteObject("web50hwbios", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsMemory = DB.ExecuteObject("web50hwmemory", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsMemoryArray = DB.ExecuteObject("web50hwmemoryarray", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));
            DataTable dsNetwork = DB.ExecuteObject("web50hwnetworkdetail", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));

            // Software rows are loaded like the hardware tables; they are rendered in the last
            // section, which is written even when this table is empty.
            DataTable dsSoft = DB.ExecuteObject("web50hwsoftware", true, DB.NewDBParameter("@AssetID", Request["AssetID"]));

            // Print mode is an exact string comparison: print=1 gives a complete document with
            // head and stylesheet link, while any other value or no value gives a bare table
            // fragment.
            if (Request["print"] == "1") {
                __w.Write("\n<!DOCTYPE html>\n<html>\n<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\n<title>Ralvorix report </title>\n<link href=\"");
                __w.Write(General.PathPrefix());
                __w.Write("css/style.aspx");
                // The encoded web version string is appended directly after the stylesheet path
                // inside the href attribute.
                __w.Write(HttpUtility.HtmlEncode(General.GetWebversion(false)));
                __w.Write("\" rel=\"stylesheet\" type=\"text/css\" />\n</head>\n<body style=\"background:#FFFFFF\">\n");
            }
            // The outer table is always written; only its width attribute depends on print mode.
            __w.Write("\n<table ");

            // Example: print=1 gives width="770"; a request without print gives width="100%", so
            // the fragment fills its container.
            if (Request["print"] == "1") {
                __w.Write("width=\"770\"");
            } else {
                __w.Write("width=\"100%\"");
            }

            __w.Write(" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n  ");

            // The header with icon, asset name, description and vendor logo appears only in print
            // mode, so ds.Rows[0] is read here only for printed output.
            if (Request["print"] == "1") {
                __w.Write("\n  <tr >\n    <td align=\"right\" class=\"lijntje\"><table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" >\n      <tr>\n        <td width=\"50\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/computerbig.png\" hspace=\"14\" vspace=\"2\" /></td>\n        <td><table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n            <tr>\n              <td class=\"lijntje\"><span class=\"bigt\" >");
                // Database values go through HtmlEncode before they reach the markup, so
                // characters such as < and & in asset text show as text.
                __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Assetname"]));
                __w.Write("</span>              </td>\n            </tr>\n            <tr>\n              <td >");
                __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Description"]));
                __w.Write("</td>\n            </tr>\n        </table></td>\n        <td align=\"right\"><table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n            <tr>\n              <td ><img src=\"vendors/");
                // The logo file name is encoded and placed after the vendors/ folder, a path
                // relative to the current page rather than to PathPrefix like the other images.
                __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["vendorlogo"].ToString()));
                __w.Write("\"  hspace=\"4\" border=\"0\" align=\"middle\" /></td>\n              </tr>\n        </table></td>\n      </tr>\n    </table></td>\n  </tr>\n  ");
            }

            // The operating system section is written unconditionally and reads dsOS.Rows[0] for
            // each field, so it depends on the OS query returning a row.
            __w.Write("\n  <tr>\n    <td>\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n            <tr>\n              <td class=\"mhead\"><img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/os.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Operating system</td>\n            </tr>\n            <tr>\n              <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n                <tr>\n                  <td width=\"160\" align=\"right\" valign=\"top\"><strong>Operating system:</strong>&nbsp;</td>\n                  <td>");
            // The Replace call with an empty replacement removes the "(R)" text from the caption
            // before encoding, e.g. "Name(R) Edition" becomes "Name Edition".
            __w.Write(HttpUtility.HtmlEncode(Strings.Replace(dsOS.Rows[0]["Caption"].ToString(), "(R)", "")));
            __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Service pack:</strong>&nbsp;</td>\n                  <td>");
            __w.Write(HttpUtility.HtmlEncode(dsOS.Rows[0]["ServicePackMajorVersion"]));
            __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Windows folder:&nbsp;</strong></td>\n                  <td>");
            __w.Write(HttpUtility.HtmlEncode(dsOS.Rows[0]["WindowsDirectory"]));
            __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Registered user:&nbsp;</strong></td>\n                  <td>");
            __w.Write(HttpUtility.HtmlEncode(dsOS.Rows[0]["RegisteredUser"]));
            __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Organization:&nbsp;</strong></td>\n                  <td>");
            __w.Write(HttpUtility.HtmlEncode(dsOS.Rows[0]["Organization"]));
            __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\">\n                      <strong>\n                        ");

            // The label for the domain row has three cases: with no system row it reads
            // "Domain/Workgroup", otherwise the Partofdomain flag picks "Domain" or "Workgroup".
            if (dsSystem.Rows.Count == 0) {
                __w.Write("\n                            Domain/Workgroup\n                        ");
            } else if (Utils.FixDbNull<bool>(dsSystem.Rows[0]["Partofdomain"])) {
                __w.Write("\n                            Domain\n                        ");
            } else {
                __w.Write("\n                            Workgroup\n                        ");
            }

            __w.Write(":&nbsp;\n                      </strong>\n                  </td>\n                  <td>");
            // The value shown next to the label comes from ds, not dsSystem, so it appears even
            // when the system query returns no row.
            __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Domain"]));
            __w.Write("</td>\n                </tr>\n                ");

            // The Type row is added only when a system row exists, matching the count check used
            // for the label above.
            if (dsSystem.Rows.Count > 0) {
                __w.Write("\n                  <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Type:</strong>&nbsp;</td>\n                      <td>");
                __w.Write(HttpUtility.HtmlEncode(dsSystem.Rows[0]["SystemType"]));
                __w.Write("</td>\n                    </tr>\n                ");
            }

            __w.Write("\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Serial number:&nbsp;</strong></td>\n                  <td>");
            __w.Write(HttpUtility.HtmlEncode(dsOS.Rows[0]["SerialNumber"]));
            __w.Write("</td>\n                </tr>\n                ");

            // A DBNull value converts to an empty string, so an asset with no recorded install
            // date gets no Install date row.
            if (!string.IsNullOrEmpty(dsOS.Rows[0]["InstallDate"].ToString())) {
                __w.Write("\n                    <tr>\n                        <td align=\"right\" valign=\"top\"><strong>Install date:&nbsp;</strong></td>\n                        <td>");
                // The cast expects the column to hold a DateTime; the date is then formatted with
                // the current user's DateTimeFormat string.
                __w.Write(((DateTime)dsOS.Rows[0]["InstallDate"]).ToString(LS.User.Current().DateTimeFormat));
                __w.Write("</td>\n                    </tr>\n                ");
            }

            __w.Write("\n              </table>\n          </td>\n        </tr>\n      </table>\n\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/system.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> System model</td>\n        </tr>\n        <tr>\n          <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n              <tr>\n                <td width=\"160\" align=\"right\" valign=\"top\"><strong>Manufacturer:</strong>&nbsp;</td>\n                <td>");
            // Manufacturer, model and service tag all come from the first row of ds.
            __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Manufacturer"]));
            __w.Write("</td>\n              </tr>\n             \n              <tr>\n                <td align=\"right\" valign=\"top\"><strong>Model:</strong>&nbsp;</td>\n                <td>");
            __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Model"]));
            __w.Write("</td>\n              </tr>\n              <tr>\n                <td align=\"right\" valign=\"top\"><strong>Service tag:</strong>&nbsp;</td>\n                <td>");
            __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Serialnumber"]));
            __w.Write("</td>\n              </tr>\n                    ");

            // One Chassis line is written per chassis row as "name - manufacturer"; with no rows
            // the section just has no chassis lines.
            foreach (DataRow dr in dsChassis.Rows) {
                __w.Write("\n                  <tr>\n                    <td align=\"right\" valign=\"top\"><strong>Chassis:</strong>&nbsp;</td>\n                    <td>");
                __w.Write(HttpUtility.HtmlEncode(dr["Chassisname"]));
                __w.Write(" - ");
                __w.Write(HttpUtility.HtmlEncode(dr["Manufacturer"]));
                __w.Write("</td>\n                  </tr>\n              ");
            }

            __w.Write("\n\n          </table>          </td>\n        </tr>\n      </table>\n\n    ");

            // The processor section appears only when the query returns rows; its text fields come
            // from the first row.
            if (dsProcesor.Rows.Count > 0) {
                __w.Write("\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/processor.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Processor</td>\n        </tr>\n        <tr>\n          <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n\n            <tr>\n              <td width=\"160\" align=\"right\" valign=\"top\"><strong>Description:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsProcesor.Rows[0]["Caption"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n              <td>");
                // Both markers are removed in sequence, "(R)" first and then "(TM)", e.g.
                // "Vendor(R) Chip(TM) 3" becomes "Vendor Chip 3".
                __w.Write(HttpUtility.HtmlEncode(Strings.Replace(Strings.Replace(dsProcesor.Rows[0]["Name"].ToString(), "(R)", ""), "(TM)", "")));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Nr of processors:</strong>&nbsp;</td>\n              <td>");
                // The processor count is the number of rows returned, so the query is read as one
                // row per processor; e.g. two rows show 2 here while the other fields describe
                // only the first.
                __w.Write(HttpUtility.HtmlEncode((object)dsProcesor.Rows.Count));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Manufacturer:&nbsp;</strong></td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsProcesor.Rows[0]["Manufacturer"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Datawidth:&nbsp;</strong></td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsProcesor.Rows[0]["DataWidth"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>L2 Cache Size:&nbsp;</strong></td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsProcesor.Rows[0]["L2CacheSize"]));
                __w.Write("</td>\n            </tr>\n\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Clock speed:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsProcesor.Rows[0]["MaxClockSpeed"]));
                __w.Write(" Mhz</td>\n            </tr>\n\n          </table></td>\n        </tr>\n      </table>\n    ");
            }

            // Unlike processor, sound and BIOS, the video section loops over every row and writes
            // a separate inner table for each adapter.
            if (dsVideo.Rows.Count > 0) {
                __w.Write("\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/video.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Video card</td>\n        </tr>\n        <tr>\n          <td class=\"updown\">\n                ");

                foreach (DataRow dr in dsVideo.Rows) {
                    __w.Write("\n\n              <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n                <tr>\n                  <td width=\"160\" align=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n                  <td>");
                    __w.Write(HttpUtility.HtmlEncode(dr["Caption"]));
                    __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Compatibility:</strong>&nbsp;</td>\n                  <td>");
                    __w.Write(HttpUtility.HtmlEncode(dr["AdapterCompatibility"]));
                    __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Memory:&nbsp;</strong></td>\n                  <td>");
                    // The AdapterRam value is written as stored, with " MB" added after it; no
                    // unit conversion is done here.
                    __w.Write(HttpUtility.HtmlEncode(dr["AdapterRam"]));
                    __w.Write(" MB</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Driver:&nbsp;</strong></td>\n                  <td>");
                    __w.Write(HttpUtility.HtmlEncode(dr["DriverVersion"]));
                    __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Mode:&nbsp;</strong></td>\n                  <td>");
                    __w.Write(HttpUtility.HtmlEncode(dr["VideoModeDescription"]));
                    __w.Write("</td>\n                </tr>\n              </table>\n         ");
                }

                __w.Write("\n          </td>\n        </tr>\n      </table>\n    ");
            }

            // Sound is shown only when rows exist, and only the first row's caption and
            // manufacturer are used.
            if (dsSound.Rows.Count > 0) {
                __w.Write("\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/sound.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Sound card</td>\n        </tr>\n        <tr>\n          <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n            <tr>\n              <td width=\"160\" align=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsSound.Rows[0]["Caption"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Manufacturer:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsSound.Rows[0]["Manufacturer"]));
                __w.Write("</td>\n            </tr>\n\n          </table></td>\n        </tr>\n      </table>\n    ");
            }

            // The BIOS section likewise needs at least one row and reads only the first.
            if (dsBios.Rows.Count > 0) {
                __w.Write("\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/bios.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Bios</td>\n        </tr>\n        <tr>\n          <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n            <tr>\n              <td width=\"160\" align=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsBios.Rows[0]["Caption"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Manufacturer:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsBios.Rows[0]["Manufacturer"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Version:</strong>&nbsp;</td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsBios.Rows[0]["SMBIOSBIOSVersion"]));
                __w.Write("</td>\n            </tr>\n            <tr>\n              <td align=\"right\" valign=\"top\"><strong>Serial number:&nbsp;</strong></td>\n              <td>");
                __w.Write(HttpUtility.HtmlEncode(dsBios.Rows[0]["Serialnumber"]));
                __w.Write("</td>\n            </tr>\n\n          </table></td>\n        </tr>\n      </table>\n    ");
            }

            // The memory section is always written; its total comes from ds, while the array and
            // slot rows depend on the other two memory tables.
            __w.Write("\n\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\n        <tr>\n          <td class=\"mhead\"><img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/memory.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Memory</td>\n        </tr>\n        <tr>\n          <td class=\"updown\"><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n              <tr>\n                <td align=\"right\" valign=\"top\"><strong>Total memory:&nbsp;</strong></td>\n                <td>");
            __w.Write(HttpUtility.HtmlEncode(ds.Rows[0]["Memory"]));
            __w.Write("</td>\n              </tr>  ");

            // Maximum capacity and slot count are shown only when the memory-array query returns a
            // row, and then only from its first row.
            if (dsMemoryArray.Rows.Count > 0) {
                __w.Write("\n              <tr>\n                <td width=\"160\" align=\"right\" valign=\"top\"><strong>Maximum capacity:&nbsp;</strong></td>\n                <td>");
                // Column names such as "MaxCapacity (MB)" contain spaces and parentheses and must
                // match the names the query returns exactly, or the indexer throws.
                __w.Write(HttpUtility.HtmlEncode(dsMemoryArray.Rows[0]["MaxCapacity (MB)"]));
                __w.Write(" MB</td>\n              </tr>\n              <tr>\n                <td align=\"right\" valign=\"top\"><strong>Nr of slots:</strong>&nbsp;</td>\n                <td >");
                __w.Write(HttpUtility.HtmlEncode(dsMemoryArray.Rows[0]["MemoryDevices"]));
                __w.Write("</td>\n              </tr>");
            }

            __w.Write("\n              <tr>\n                <td align=\"right\" valign=\"top\"><strong>Slots used:</strong>&nbsp;</td>\n                <td >");
            // Slots used is the row count of the per-module query, so each returned row counts as
            // one occupied slot; the integer is written without HtmlEncode.
            __w.Write(dsMemory.Rows.Count);
            __w.Write("</td>\n              </tr>\n          </table>\n          </td>\n        </tr>\n        <tr>\n          <td >  ");

            // One small table per memory module follows the summary; with no rows, Slots used
            // shows 0 and no module tables are written.
            foreach (DataRow dr in dsMemory.Rows) {
                __w.Write("\n              <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\n                <tr>\n                  <td width=\"160\" align=\"right\" valign=\"top\"><strong>Location:</strong>&nbsp;</td>\n                  <td>");
                __w.Write(HttpUtility.HtmlEncode(dr["DeviceLocator"]));
                __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Capacity:</strong>&nbsp;</td>\n                  <td>");
                // "Capacity (MB)" is another column name with spaces that has to match the query's
                // result column.
                __w.Write(HttpUtility.HtmlEncode(dr["Capacity (MB)"]));
                __w.Write(" MB</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\"><strong>Type:&nbsp; </strong></td>\n                  <td>");
                __w.Write(HttpUtility.HtmlEncode(dr["TypeDetail"]));
                __w.Write("</td>\n                </tr>\n                <tr>\n                  <td align=\"right\" valign=\"top\" class=\"stippel\"><strong>Speed:&nbsp;</strong></td>\n                  <td class=\"stippel\">");
                __w.Write(HttpUtility.HtmlEncode(dr["Speed"]));
                __w.Write("Mhz</td>\n                </tr>\n              </table>\n            ");
            }

            __w.Write("</td>\n        </tr>\n      </table>\n\n    ");

            // The drives table, with its header row, is written only when at least one drive row
            // exists.
            if (dsDrives.Rows.Count > 0) {
                __w.Write("\n      <table cellspacing=\"0\" cellpadding=\"1\" border=\"0\">\n        <tbody><tr>\n          <td width=\"16\" class=\"tblcell\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/diskpartition.png\"></td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Name&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Description&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">FileSystem&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Free space&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Total size&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Serial&nbsp;\n            </td>\n          \n        </tr>\n        ");

                // Each drive row writes name, description, file system, free space, total size and
                // serial; the size columns are right-aligned and shown as returned.
                foreach (DataRow dr in dsDrives.Rows) {
                    __w.Write("\n        <tr>\n          <td width=\"16\" valign=\"top\" class=\"stippel\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/diskpartition.png\">\n            \n            </td>\n          \n          <td valign=\"top\" class=\"stippel\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["name"]));
                    __w.Write("\n            </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["description"]));
                    __w.Write("\n            </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["FileSystem"]));
                    __w.Write("\n            </td>\n          \n          <td valign=\"top\" align=\"right\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["free space"]));
                    __w.Write("\n            </td>\n          \n          <td valign=\"top\" align=\"right\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["Total size"]));
                    __w.Write("\n            </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["serial"]));
                    __w.Write("\n            </td>\n          \n        </tr>\n        ");
                }

                __w.Write("\n        </tbody>\n      </table>\n      <br />\n    ");
            }

            // The network table follows the same pattern: a header row and one row per adapter
            // record, omitted entirely when the query returns nothing.
            if (dsNetwork.Rows.Count > 0) {
                __w.Write("\n      <table cellspacing=\"0\" cellpadding=\"1\" border=\"0\">\n        <tbody>\n        <tr>\n          \n          <td width=\"16\" class=\"tblcell\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/network.png\"></td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Description&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">IP Address&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Mac&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">DHCP&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Gateway&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">DNS&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">IPSubnet&nbsp;\n            </td>\n          \n        </tr>\n        ");

                // Each adapter row writes seven cells, one icon cell and six data columns,
                // matching the header above.
                foreach (DataRow dr in dsNetwork.Rows) {
                    __w.Write("\n        <tr>\n          <td width=\"16\" valign=\"top\" class=\"stippel\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/network.png\">\n              \n          </td>\n          \n          <td valign=\"top\" class=\"stippel\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["Description"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["ip address"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["Mac"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["DHCP"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["Gateway"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["DNS"]));
                    __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                    __w.Write(HttpUtility.HtmlEncode(dr["IPSubnet"]));
                    __w.Write("\n              </td>\n          \n        </tr>\n        ");
                }

                __w.Write("\n        </tbody>\n      </table>\n      <br />\n    ");
            }

            // The software table and its header are written even when there are no software rows,
            // unlike the drives and network tables.
            __w.Write("\n\n      <table cellspacing=\"0\" cellpadding=\"1\" border=\"0\" >\n        <tbody><tr>\n          \n          <td width=\"16\" class=\"tblcell\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/software.png\"></td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Software&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Version&nbsp;\n            </td>\n          \n          <td valign=\"middle\" class=\"tblcell\">Publisher&nbsp;\n            </td>\n          \n        </tr>\n           ");

            // One row per software entry with name, version and publisher, in the order the query
            // returns them.
            foreach (DataRow dr in dsSoft.Rows) {
                __w.Write("\n        <tr>\n          <td width=\"16\" valign=\"top\" class=\"stippel\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/software.png\">\n              \n          </td>\n          \n          <td valign=\"top\" class=\"stippel\">");
                __w.Write(HttpUtility.HtmlEncode(dr["Software"]));
                __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                __w.Write(HttpUtility.HtmlEncode(dr["Version"]));
                __w.Write("\n              </td>\n          \n          <td valign=\"top\" class=\"lef\">");
                __w.Write(HttpUtility.HtmlEncode(dr["Publisher"]));
                __w.Write("\n              </td>\n          \n        </tr>");
            }

            // This closes the software table and the row of the outer table that holds all
            // sections.
            __w.Write("\n        \n      </tbody></table><br />\n    </tr>\n  ");

            if (Request["print"] == "1") {
                __w.Write("\n  <tr>\n    <td><table border=\"0\" align=\"center\" cellpadding=\"2\" cellspacing=\"0\">\n      <tr>\n        <td>Ralvorix Asset Management &copy; <a href=\"https://www.assetvendor.example\" target=\"_blank\">https://www.assetvendor.example</a></td>\n      </tr>\n    </table></td>\n  </tr>\n  ");
            }

            __w.Write("\n</table>\n");

            // The closing body and html tags match the opening ones written only in print mode, so
            // the fragment output has neither.
            if (Request["print"] == "1") {
                __w.Write("\n</body>\n</html>\n");
            }
        }
        
        /// <summary>
        /// Runs before the page lifecycle: base setup, then the control tree and render delegate,
        /// then file dependencies, then input validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the static dependency list built in the constructor, so this instance
            // shares the list computed once for the type.
            this.AddWrappedFileDependencies(global::ASP.reportdet_aspx.@__fileDependencies);
            // Turns on request validation for the request collections; values such as AssetID and
            // print are read later during rendering and so are checked when they are first
            // accessed.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed hash value for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1020239051;
        }
        
        /// <summary>
        /// Delegates straight to the base page, which runs the lifecycle that ends in the render
        /// delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

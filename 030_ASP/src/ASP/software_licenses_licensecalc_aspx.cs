/*
 * Renders the software license compliance page. Page_Load in the licensecalc base class fills
 * dscomputers, and the two render methods here write the head block and the main table from it
 * once the page renders. Construction records the page's markup, master and code files as
 * dependencies once per type, and FrameworkInitialize builds the control tree by attaching both
 * render methods as content templates. The main table groups consecutive rows by licenseidid into
 * a visible summary row followed by hidden per-software rows, and the head script shows and hides
 * those rows in the browser. Missing counts and prices are summed while rows are written and shown
 * in a final totals row.
 */
namespace ASP {
    using Log;
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Inherits dscomputers and Page_Load from licensecalc, and implements IHttpHandler so the
    /// runtime can pass requests to ProcessRequest.
    /// </summary>
    public class software_licenses_licensecalc_aspx : global::licensecalc, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call, so the dependency list is built once and shared by
        /// every later instance of this page type.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built in the constructor and attached to each instance in
        /// FrameworkInitialize; it stays null until the first instance is constructed.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_licenses_licensecalc_aspx() {
            // Virtual path the page reports for itself; it matches the first entry of the
            // dependency list below.
            this.AppRelativeVirtualPath = "~/Software/licenses/licensecalc.aspx";
            if ((software_licenses_licensecalc_aspx.@__initialized == false)) {
                string[] dependencies;
                // Six files define this page: its own markup and code file, plus both master pages
                // it nests in, main.master and Software.master, with their code files.
                dependencies = new string[6];
                dependencies[0] = "~/Software/licenses/licensecalc.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Software/Software.master";
                dependencies[4] = "~/Software/Software.master.cs";
                dependencies[5] = "~/Software/licenses/licensecalc.aspx.cs";
                // The list is stored before the flag is raised, so a set flag always means the
                // list exists.
                software_licenses_licensecalc_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                software_licenses_licensecalc_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
			// Replaces normal child rendering of the HeadContent placeholder, so
			// __Render__control1 alone writes its markup.
			__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Writes the title, icon link, toggle script and styles. Every asset URL starts with
            // whatever LS.General.PathPrefix() returns, written just before the relative image
            // path.
            __w.Write("\n    <title>Software license compliance | Software</title>\n    <link hr" +
                    "ef=\"");
            __w.Write(LS.General.PathPrefix());
            // The row toggles use delegated $(document).on handlers because a click swaps an
            // icon's class between expandrow and collapserow. A delegated handler matches the
            // class at click time, while a handler bound once would keep firing the old action. An
            // expand click climbs from the icon to its tr, then walks the following tr siblings
            // and shows each one. The walk stops at a row with class ne, which marks the next
            // license header or the totals row.
            __w.Write("images/report.png\" rel=\"icon\" type=\"image/png\" />\n    <script type=\"text/" +
                    "javascript\">\n        $(document).ready(function () {\n            $(\"#na" +
                    "vigationLeft a#licenseRegular\").addClass(\"active\");\n\n            $(docume" +
                    "nt).on(\'click\', \'.expandrow\', function (e) {\n                var row = $(th" +
                    "is).parent().parent();\n                while (row.next() != undefined && ro" +
                    "w.next().is(\'tr\') && !row.next().hasClass(\'ne\')) {\n                    row" +
                    " = row.next();\n                    row.show();\n                }\n       " +
                    "         $(this).attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            // Collapse mirrors expand: the same walk stops at the next ne row but hides each row,
            // and the icon returns to expand.gif with class expandrow.
            __w.Write("images/collapse.gif\');\n                $(this).attr(\'class\', \'collapserow" +
                    "\');\n            });\n\n            $(document).on(\'click\', \'.collapserow" +
                    "\', function (e) {\n                var row = $(this).parent().parent();\n  " +
                    "              while (row.next() != undefined && row.next().is(\'tr\') && !r" +
                    "ow.next().hasClass(\'ne\')) {\n                    row = row.next();\n       " +
                    "             row.hide();\n                }\n                $(this).attr(\'" +
                    "src\', \'");
            __w.Write(LS.General.PathPrefix());
            // Expand-all shows every tbody row without class ne, which is exactly the set of
            // detail rows, and switches the header icon to its collapse state.
            __w.Write("images/expand.gif\');\n                $(this).attr(\'class\', \'expandrow\');\n" +
                    "            });\n\n            $(document).on(\'click\', \'.expandallrows\', fun" +
                    "ction (e) {\n                $(\'#licensecalctable > tbody > tr:not(.ne)\').sho" +
                    "w();\n                $(this).attr(\'class\', \'collapseallrows\');\n          " +
                    "      $(this).attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            // Each group icon still marked expandrow gets the collapse image before its class
            // changes. If the class changed first, $('.expandrow') would match nothing and the
            // images would stay stale.
            __w.Write("images/collapse.gif\');\n                $(\'.expandrow\').attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/collapse.gif');\n                $(\'.expandrow\').attr(\'class\', \'collap" +
                    "serow\');\n            });\n\n            $(document).on(\'click\', \'.collapse" +
                    "allrows\', function (e) {\n                $(\'#licensecalctable > tbody > tr:" +
                    "not(.ne)\').hide();\n                $(this).attr(\'class\', \'expandallrows\');" +
                    "\n                $(this).attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            // Collapse-all mirrors this: it hides all detail rows, then resets every collapserow
            // icon's image first and its class second, for the same reason.
            __w.Write("images/expand.gif\');\n                $(\'.collapserow\').attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            // The styles remove the left padding of #contentSite and give the four toggle icon
            // classes a pointer cursor.
            __w.Write("images/expand.gif\');\n" +
                    "                $(\'.collapserow\').attr(\'class\', \'expandrow\');\n" +
                    "            });\n" +
                    "        });\n" +
                    "    </script>\n" +
                    "    <style type=\"text/css\">\n" +
                    "        #contentSite \n" +
                    "         {\n" +
                    "            padding-left: 0px!important;   \n" +
                    "         }\n" +
                    "         .expandrow, .collapserow, .expandallrows, .collapseallrows\n" +
                    "         {\n" +
                    "            cursor: pointer;   \n" +
                    "         }\n" +
                    "    </style>\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
			// Makes __Render__control2 the renderer of the MainContent placeholder.
			__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
        }

        private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Writes the header panel, the grouped license table and a totals row from
            // dscomputers. Page_Load must have filled that table first, because the row count
            // below reads it directly.
            __w.Write("\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n   " +
                    "     <tr>\n            <td valign=\"top\" id=\"configcontenttable\"><table width" +
                    "=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n              <tr >" +
                    "\n                <td class=\"lijntje\"><div class=\"compback\">\n                " +
                    "  <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n                    <" +
                    "tr>\n                      <td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/license48.png\" width=\"48\" height=\"48\" hspace=\"14\" vspace=\"2\" /></td>\n" +
                    "                      <td>\n                          <table border=\"0\" " +
                    "cellspacing=\"2\" cellpadding=\"0\">\n                            <tr>\n         " +
                    "                     <td class=\"lijntje\"><span class=\"bigt\">Software licen" +
                    "se compliance</span></td>\n                            </tr>\n                " +
                    "            <tr>\n                              <td>");
            // Counts data rows, not licenses: a license with three software rows adds three to
            // this number.
            __w.Write(dscomputers.Rows.Count);
            __w.Write(" items found</td>\n                            </tr>\n                       " +
                    "   </table>\n                      </td>\n                      <td>\n         " +
                    "               <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\"" +
                    " style=\"margin-left: 30px;\">\n                            <tr>\n               " +
                    "                 <td><a class=\"btn\" href=\"");
            __w.Write(LS.General.PathPrefix());
            // This is a plain link; nothing from dscomputers is passed in its query string.
            __w.Write("exportlicenses.aspx?type=software\" title=\"Export to Excel\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/excel.png\" width=\"16\" height=\"16\" />&nbsp;Export to Excel</a>\n        " +
                    "                    </td>\n                            </tr>\n                 " +
                    "       </table>\n                      </td>\n                    </tr>\n      " +
                    "            </table>\n                </div></td>\n              </tr>\n      " +
                    "        <tr>\n                <td>\n                  <table width=\"100%\" b" +
                    "order=\"0\" cellpadding=\"2\" cellspacing=\"0\" id=\"licensecalctable\">\n           " +
                    "         <thead>\n                        <tr>\n                          <td " +
                    "valign=\"middle\" class=\"tblcell\"><img class=\"expandallrows\" alt=\"\" align=\"a" +
                    "bsbottom\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // Twelve header columns. The license summary rows and the totals row below write their
            // cells in this same order, so a column added here needs matching cells in both.
            __w.Write("images/expand.gif\"/></td>\n" +
                    "                          <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                    "                          <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">License</td>\n" +
                    "                          <td align=\"left\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Type</td>\n" +
                    "\n" +
                    "                          <td align=\"right\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\"># In use </td>\n" +
                    "                          <td align=\"right\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\"># Purch.</td>\n" +
                    "                          <td align=\"right\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\"># Price </td>\n" +
                    "                          <td align=\"right\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\"># Missing</td>\n" +
                    "                          <td align=\"right\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Total </td>\n" +
                    "                          <td align=\"left\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Owner</td>\n" +
                    "                          <td align=\"left\" valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Contact</td>\n" +
                    "                          <td width=\"100%\" align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
                    "                        </tr>\n" +
                    "                    </thead>\n" +
                    "                    <tbody>\n" +
                    "                        ");
            
            // counter goes up by one per data row. missing and totalPrice grow only on license
            // summary rows and feed the totals row.
            int counter = 1;
            int missing = 0;
            decimal totalPrice = 0;
            // oldLicense holds the previous row's licenseidid. Starting it at "0" makes the first
            // row open a group, unless that row's own licenseidid also reads "0".
            string oldLicense = "0";
            bool error;
            foreach(DataRow dr in dscomputers.Rows)
            {
                // A summary row is written only when licenseidid differs from the previous row, so
                // all rows for one license must arrive next to each other. Example: ids 5, 5, 7
                // produce summary rows before the first and third rows. Ids 5, 7, 5 produce three
                // summary rows, and license 5's price and missing values are added twice.
                if(oldLicense != dr["licenseidid"].ToString())
                {
                    // Class ne marks a group header, so the browser walk stops here and the
                    // expand-all selector never hides this row.
                    __w.Write("\n                        <tr class=\"ne\">\n                          <td><img" +
                            " class=\"expandrow\" alt=\"\" align=\"absbottom\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/expand.gif\"/></td>\n                          ");
                    
                    // Reset for each license and set only when the missing count is positive; the
                    // license name is then shown in red.
                    error = false;
                    
                    __w.Write("\n                          <td width=\"10\" align=\"center\" valign=\"middle\" cl" +
                            "ass=\"stippel\">\n                            ");
                    
                    // An empty missing value, which is how DBNull prints, counts as compliant; any
                    // other value must convert to an int. Example: missing 3 gives nok.png and a
                    // red name, while missing 0 or -2 gives ok.png.
                    if(String.IsNullOrEmpty(dr["missing"].ToString()))
                    {
                        __w.Write("\n                                <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\n                      " +
                                "      ");
                    }
                    else if(Convert.ToInt32(dr["missing"]) <= 0)
                    {
                        __w.Write("\n                                    <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\n                        " +
                                "        ");
                    }
                    else
                    {
                        error = true;
                        __w.Write("\n                                    <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/nok.png\" width=\"10\" height=\"10\" hspace=\"1\"/>\n                        " +
                                "        ");
                    }
                    
                    __w.Write("\n                          </td>\n                          <td class=\"stippe" +
                            "l\" style=\"white-space: nowrap\"><strong>");
                    if(error) 
                    {            
                        __w.Write("<span class=\"rred\">");
                    }
                    __w.Write(System.Web.HttpUtility.HtmlEncode( dr["license"]));
                    if(error) 
                    {            
                        __w.Write("</span>");
                    }
                    __w.Write("</strong></td>\n                          <td align=\"left\" class=\"lef\" style=" +
                            "\"white-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["licensetypename"]));
                    __w.Write("</td>\n                          <td align=\"right\" class=\"lef\" style=\"whi" +
                            "te-space: nowrap\">\n                            ");
                    
                    // An empty in-use value prints as 0 rather than leaving the cell blank.
                    if(dr["number in use"].ToString() == "")
                    {
                        __w.Write("\n                            0\n                            ");
                    }
                    else 
                    {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["number in use"]));
                        __w.Write("\n                            ");
                    }
                    
                    __w.Write("</td>\n                          <td align=\"right\" class=\"lef\" style=\"white" +
                            "-space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["nrlicenses"]));
                    __w.Write("</td>\n                          <td align=\"right\" class=\"lef\" style=\"white" +
                            "-space: nowrap\">");
                    // Priceperlicense must hold text that double.Parse accepts under the current
                    // culture, or this line throws; the value is shown as currency in that same
                    // culture.
                    __w.Write(double.Parse(dr["Priceperlicense"].ToString()).ToString("C"));
                    __w.Write("</td>\n                          <td align=\"right\" class=\"lef\" style=\"white" +
                            "-space: nowrap\">\n                            ");
                    
                    // Missing cell: empty shows 0, a positive value shows in red, and zero or
                    // negative values show in green. Example: 4 shows a red 4, and -2 shows a
                    // green -2.
                    if(dr["missing"].ToString() == "")
                    {
                        __w.Write("0\n                            ");
                    }
                    else if (Convert.ToInt32(dr["missing"]) > 0)
                    {
                        __w.Write("\n                            <font color=\"#FF0000\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["missing"]));
                        __w.Write("</font>\n                            ");
                    }
                    else
                    {
                        __w.Write("\n                            <font color=\"#00CC00\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dr["missing"]));
                        __w.Write("</font>\n                            ");
                    }
                    
                    __w.Write("</td>\n                          ");
                    
                    // The DBNull test comes first because Convert.ToInt32 throws on DBNull.Value.
                    // Only positive shortfalls are added, so a surplus on one license never
                    // offsets a shortfall on another. Example: missing values of 4, -3 and 2 sum
                    // to 6.
                    if(dr["missing"] != DBNull.Value && Convert.ToInt32(dr["missing"]) > 0)
                    {
                        missing += Convert.ToInt32(dr["missing"]);
                    }
                    
                    __w.Write("\n                          <td align=\"right\" class=\"lef\" style=\"white-spac" +
                            "e: nowrap\">\n                            ");
                    
                    // The Total column shows price in red when it is present, and a zero currency
                    // amount otherwise.
                    if(dr["price"].ToString() != "")
                    {
                        __w.Write("\n                            <font color=\"#FF0000\">");
                        __w.Write(double.Parse(dr["price"].ToString()).ToString("C"));
                        __w.Write("</font>\n                            ");
                    }
                    else
                    {
                        __w.Write("" + 0.ToString("C") + "\n                            ");
                    }
                    
                    __w.Write("</td>\n                          <td align=\"left\" class=\"lef\" style=\"white-" +
                            "space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["LicenseOwner"]));
                    __w.Write("</td>\n                          <td align=\"left\" class=\"lef\" style=\"white-" +
                            "space: nowrap\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["LicenseContact"]));
                    __w.Write("</td>\n                          <td align=\"right\" class=\"lef\" style=\"white" +
                            "-space: nowrap\">&nbsp;</td>\n                          ");
                    
                    // The total is accumulated as a decimal, while the cell above formats the same
                    // value through double; an empty price adds nothing.
                    if(dr["price"].ToString() != "")
                    {
                        totalPrice += Convert.ToDecimal(dr["price"]);
                    }
                    
                    __w.Write("\n                        </tr>\n                        ");
                }
                
                // One hidden detail row is written for every data row, including the row that
                // opened the group, so a license with n rows gets one summary row and n detail
                // rows.
                __w.Write("\n                        <tr style=\"display: none;\">\n                  " +
                        "        <td>&nbsp;</td>\n                          <td align=\"center\" vali" +
                        "gn=\"middle\" class=\"lijntje\">&nbsp;</td>\n                          <td colspa" +
                        "n=\"15\" class=\"lijntje\"><table border=\"0\" cellspacing=\"0\" cellpadding=\"1\">" +
                        "\n                            <tr>\n                              <td><img s" +
                        "rc=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/softsm.gif\" width=\"10\" height=\"10\" /></td>\n                          " +
                        "    <td>");
                 
                // With a software name, this writes two report links, one filtered by name and
                // version and one by publisher, followed by subtotal in brackets. Query values are
                // URL-encoded and link text is HTML-encoded. Without a name, a grey placeholder
                // line is shown instead.
                if(dr["softwarename"].ToString() != "")
                {
                    __w.Write("\n                                <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/report.aspx?det=Web50FindSoftwareFullVersion&amp;@soft=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(dr["softwarename"].ToString()));
                    __w.Write("&amp;@v=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(dr["softwareversion"].ToString()) );
                    __w.Write("&amp;title=Software report for ");
                    __w.Write(System.Web.HttpUtility.UrlEncode(dr["softwarename"].ToString()));
                    __w.Write("%20");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["softwareversion"] ));
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["softwarename"]));
                    __w.Write(" ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["softwareversion"]));
                    __w.Write("</a> - <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(dr["softwarepublisher"].ToString()));
                    __w.Write("&amp;title=Software by publisher ");
                    __w.Write(System.Web.HttpUtility.UrlEncode(dr["softwarepublisher"].ToString()));
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["softwarepublisher"]));
                    __w.Write("</a> (");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["subtotal"]));
                    __w.Write(")\n                                ");
                }
                else
                {
                    __w.Write("\n                                <span class=\"lgr\">No installed software" +
                            " found</span>\n                                ");
                } 
                
                __w.Write("</td>\n                            </tr>\n                          </table" +
                        "></td>\n                        </tr>\n                        ");
                
                counter += 1;
                // Updated only after both rows are written, so the next iteration compares against
                // this row's license.
                oldLicense = dr["licenseidid"].ToString();
            }
            
            // The totals row also has class ne, so the last group's expand walk stops before it
            // and expand-all leaves it visible. Its seven blank cells place the sums under the #
            // Missing and Total columns.
            __w.Write("\n                        <tr class=\"ne\">\n                          <td >&nb" +
                    "sp;</td>\n                          <td align=\"center\" valign=\"middle\" >&nb" +
                    "sp;</td>\n                          <td >&nbsp;</td>\n                        " +
                    "  <td >&nbsp;</td>\n                          <td >&nbsp;</td>\n               " +
                    "           <td >&nbsp;</td>\n                          <td >&nbsp;</td>\n   " +
                    "                       <td align=\"right\" class=\"som\" style=\"white-space: no" +
                    "wrap\">\n                          ");
            
            // missing only ever grows by positive amounts, so any nonzero value is a shortfall and
            // is shown in bold red; zero is shown in plain bold.
            if(missing != 0)
            {
                __w.Write("\n                            <b><font color=\"#FF0000\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(missing));
                __w.Write("</font></b>\n                          ");
            }
            else
            {
                __w.Write("<b>0</b>");
            }
            
            __w.Write("\n                          </td>\n                          <td align=\"r" +
                    "ight\" class=\"som\" style=\"white-space: nowrap\">\n                            " +
                    "");
            
            if(totalPrice != 0)
            {
                __w.Write("\n                            <b><font color=\"#FF0000\">");
                // The decimal total is turned into a string, parsed back as a double and formatted
                // as currency. Both branches format it the same way and differ only in colour.
                __w.Write(double.Parse(totalPrice.ToString()).ToString("C"));
                __w.Write("</font></b>\n                            ");
            }
            else
            {
                __w.Write("<b>" + double.Parse(totalPrice.ToString()).ToString("C") + "</b>");
            }
            
            __w.Write("   \n                          </td>\n                          <td align=" +
                    "\"right\" class=\"som\" style=\"white-space: nowrap\">&nbsp;</td>\n                " +
                    "          <td align=\"right\" class=\"som\" style=\"white-space: nowrap\">&nbsp;</" +
                    "td>\n                          <td align=\"right\" class=\"som\">&nbsp;</td>\n   " +
                    "                     </tr>\n                      </table>\n                 " +
                    "  </td>\n                  </tr>\n                </tbody>\n            </ta" +
                    "ble></td>\n        </tr>\n    </table>\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.software_licenses_licensecalc_aspx @__ctrl) {
            // Sets the response properties, nests the page in Software.master, and turns off view
            // state and event validation before any content is attached.
            __ctrl.ContentType = "text/html";
            __ctrl.MasterPageFile = "~/Software/Software.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture setup runs here, before rendering, because every "C" format in the render
            // methods uses the current culture.
            this.InitializeCulture();
            // Template names must match ContentPlaceHolder IDs in the master page chain; each
            // builder only attaches a render delegate.
            this.AddContentTemplate(@"HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate(@"MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Adds the shared list built in the constructor; the constructor has always run before
            // this override, so the list is already set.
            this.AddWrappedFileDependencies(software_licenses_licensecalc_aspx.@__fileDependencies);
            // Marks the query string, form and cookies for validation when they are next read, so
            // a flagged value throws HttpRequestValidationException at that point.
            this.Request.ValidateInput();
		}

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant instead of computing a hash at run time.
            return -1417894470;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base class implementation unchanged.
            base.ProcessRequest(context);
        }
    }
}

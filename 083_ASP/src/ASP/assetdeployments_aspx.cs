/*
 * Renders a page that lists deployment records as an HTML table inside the "assetdetail" content
 * area of asset.master. The constructor builds the page's file dependency list once per type and
 * keeps it in static fields, which FrameworkInitialize then attaches to every instance.
 * FrameworkInitialize also builds the control tree, which registers a template whose only job is
 * to hand rendering to __RenderContent1. At render time that method walks the Deployments table
 * from the base class and writes one row per record. A small script on the page hides the whole
 * table when it holds only its header row, that is, when there are no deployments.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Expressions;
    using System.Runtime.CompilerServices;
    using LS;
    
    
    public class assetdeployments_aspx : global::AssetDeployments_CodeBehind, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first construction so that later instances skip rebuilding the dependency
        /// list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list computed once and shared by every instance through
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public assetdeployments_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/AssetDeployments.aspx";
            if ((global::ASP.assetdeployments_aspx.__initialized == false)) {
                // The page, both master pages and their code files are listed, so ASP.NET treats
                // the page as out of date when any of these six files changes.
                dependencies = new string[6];
                dependencies[0] = "~/AssetDeployments.aspx";
                dependencies[1] = "~/AssetDeployments.aspx.cs";
                dependencies[2] = "~/asset.master";
                dependencies[3] = "~/asset.master.cs";
                dependencies[4] = "~/main.master";
                dependencies[5] = "~/main.master.cs";
                global::ASP.assetdeployments_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.assetdeployments_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            // The content control gets no child controls. Its rendering is replaced wholesale by
            // __RenderContent1.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes the static header row, then one table row per DataRow in Deployments. Row and
        /// image attributes depend on the Success column, and most data columns are HTML-encoded
        /// before they are written.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <script type=\"text/javascript\">\n        $(document).ready(function () {\n" +
                    "            if ($(\"#deploymentstable tr\").length == 1) $(\"#deploymentstable\").hide();\n   " +
                    "     });\n    </script>\n    <div id=\"content\">\n        <table border=\"0\" cellpaddi" +
                    "ng=\"2\" width=\"100%\" cellspacing=\"0\" class=\"sortable\" id=\"deploymentstable\">\n           " +
                    " <tr>\n                <td class=\"tblcell sorttable_nosort\" style=\"white-space: no" +
                    "wrap\"></td>\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Log" +
                    " Date</td>\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Packag" +
                    "e</td>\n                <td class=\"tblcell\" style=\"white-space: nowrap\">Triggere" +
                    "d By</td>\n                <td class=\"tblcell\">Message</td>\n                <td" +
                    " class=\"tblcell\" style=\"white-space: nowrap\">Last Step</td>\n                <td cla" +
                    "ss=\"tblcell\" style=\"white-space: nowrap\">Return</td>\n                <td class=\"tblc" +
                    "ell\" style=\"white-space: nowrap\">Server Name</td>\n                <td class=\"tblcell" +
                    "\" style=\"white-space: nowrap\">Deployer Version</td>\n                <td class=\"tblcell" +
                    "\" style=\"white-space: nowrap\"></td>\n            </tr>\n            ");
            // Holds the current row for the loop body.
            System.Data.DataRow i = default(System.Data.DataRow);
            foreach (System.Data.DataRow i_loopVariable in this.Deployments.Rows) {
                i = i_loopVariable;
                __w.Write("\n                    <tr ");
                // Success is read through ToString and bool.Parse. Only "True" or "False" (in any
                // case) parse, so a DBNull, which gives an empty string, or any other text throws
                // FormatException and stops rendering.
                if ((bool.Parse(i["Success"].ToString()) == false)) {
                    // Failed deployments get an inline red text colour on the whole row.
                    this.Response.Write("style=\'color:red\'");
                }
                __w.Write(">\n                        <td class=\"stippel\"><img ");
                // Successful rows show a 14px tick image, and failed rows show a 10px minus image,
                // both centred in the first cell.
                if ((bool.Parse(i["Success"].ToString()) == true)) {
                    this.Response.Write("src=\'images/tick.png\' style=\'margin: auto; display: block; width: 14px\'");
                }
                else {
                    this.Response.Write("src=\'images/minus.png\' style=\'margin: auto; display: block; width: 10p" +
                            "x;\'");
                }
                __w.Write("/></td>\n                        <td class=\"lef\" style=\"white-space: nowrap\"><sp" +
                        "an>");
                // Added must hold a DateTime, or the cast throws. It is formatted with the current
                // user's DateTimeFormat.
                __w.Write(((System.DateTime)(i["Added"])).ToString(LS.User.Current().DateTimeFormat));
                __w.Write("</span></td>\n                        <td class=\"lef\" style=\"white-space: nowrap" +
                        "\"><a href=\"");
                // The package link is built from PathPrefix plus a fixed relative path. For
                // example, a prefix of "/app/" and PackageID 42 give
                // "/app/deployment/default.aspx?packageID=42".
                __w.Write(LS.General.PathPrefix());
                __w.Write("deployment/default.aspx?packageID=");
                __w.Write(i["PackageID"]);
                __w.Write("\" class=\"darkBlueText\"><span>");
                // The package name is HTML-encoded as link text. The PackageID written into the
                // href above is written as is.
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["PackageName"]));
                __w.Write("</span></a></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                        "wrap\"><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["Executor"]));
                __w.Write("</span></td>\n                        <td class=\"lef\" ><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["Errormessage"]));
                __w.Write("</span></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                        "wrap\"><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["LastStep"]));
                __w.Write("</span></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                        "wrap\"><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["Errorcode"]));
                __w.Write("</span></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                        "wrap\"><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["ServerName"]));
                __w.Write("</span></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                        "wrap\"><span>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(i["Version"]));
                // The trailing empty cell lines up with the blank last header column.
                __w.Write("</span></td>\n                        <td class=\"lef\"></td>\n                   " +
                        " </tr>\n            ");
            }
            __w.Write("\n        </table>    \n    </div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.assetdeployments_aspx __ctrl) {
            // The page renders inside asset.master with UTF-8 output, and view state is turned
            // off.
            __ctrl.MasterPageFile = "asset.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // The template is bound to the "assetdetail" placeholder of the master page, which is
            // where the table appears.
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base initialisation runs first, then the tree and dependencies are added.
            // ValidateInput comes last, so request values are checked for dangerous input when
            // they are later read.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.assetdeployments_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1156338546;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page, which runs the full page lifecycle, including
            // the rendering above.
            base.ProcessRequest(context);
        }
    }
}

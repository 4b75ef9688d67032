using LS.CustomControls;

namespace LS.WS
{
    public static partial class Reportaspx
    {
        /// <summary>
        /// The left menu's options of a report page: the ping of its assets (#pinglink, report.aspx's pingassets(); hidden until
        /// the script finds the report's AssetID column) and the export links: ExportFile.aspx with the report's query string
        /// (<paramref name="url"/>) and the file type; report.aspx's script checks that exporting is allowed, then adds the sorting and filters; and the deployment of a package to the report's assets.
        /// </summary>
        public static string LeftMenuReportOptions(string url, bool isAssetRadar)
        {
            string link = General.PathPrefix() + "ExportFile.aspx?" + url + "&type=";
            return new NavigationFrameControl
            {
                Text = "Report options",
                Links = new[]
                {
                    new NavigationLinkControl { ID = "pinglink", ImageLocation = "actions", Image = "tester.png", Text = "Ping assets", Link = "javascript:pingassets()", DefaultHidden = true },
                    new NavigationLinkControl { ID = "exportxls", CssClass = "exportlink", Image = "excel.png", Text = "Export to XLSX", Link = link + "xlsx" },
                    new NavigationLinkControl { ID = "exportcsv", CssClass = "exportlink", Image = "csv.png", Text = "Export to CSV", Link = link + "csv" },
                    new NavigationLinkControl { ID = "exportxml", CssClass = "exportlink", Image = "xml.png", Text = "Export to XML", Link = link + "xml" },
                    // report.aspx's .executeNow deploys a package to the report's rows, as the asset page's link to its asset (none for the radar's devices)
                    new NavigationLinkControl { CssClass = "clicklink executeNow", Image = "package.png", Text = "Deploy package", Link = "#",
                        Permission = Enums.Permission.deploymentexecution, SpecialRequirements = !isAssetRadar }
                }
            }.ToString();
        }
    }
}

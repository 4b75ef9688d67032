using System.Web.UI;

namespace ASP {
    
    
    /// <summary>
    /// scanning_customoidscanning_mibbrowser_aspx class.
    /// </summary>
    public class scanning_customoidscanning_mibbrowser_aspx : global::Scanning_MibBrowser_Default {

        private const string HelpUrl = "https://www.vendor.example/knowledgebase/mib-browser/";

        public scanning_customoidscanning_mibbrowser_aspx() {
            AppRelativeVirtualPath = "~/Scanning/CustomOidScanning/MibBrowser.aspx";
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/Scanning/Scanning.master";
            EnableViewState = false;
            InitializeCulture();
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            Request.ValidateInput();
        }

        private void BuildHeadContent(Control container) {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        private void BuildMainContent(Control container) {
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        private void RenderHeadContent(HtmlTextWriter writer, Control container) {
            writer.Write("\n    <title>MIB Importer | Scanning</title>\n    <script type=\"text/javascript\">\n");
            writer.Write("        function ShowLoading() {\n            $(\"#loadingDialog\").show();\n            $(\"#loadingDialog2\").show();\n        }\n");
            writer.Write("        function HideLoading() {\n            $(\"#loadingDialog\").hide();\n            $(\"#loadingDialog2\").hide();\n        }\n");
            writer.Write("        $(document).ready(function () {\n            $(\"#navigationLeft a#MibBrowser\").addClass(\"active\");\n        });\n");
            writer.Write("        function featureAllowed() {\n            ");
            if (License.HasAccessToFeatures())
                writer.Write(" return true; ");
            else
                writer.Write("\n                CustomAlert(\"This feature is disabled for your license type.\", \"Warning\", \"warning\");\n            ");
            writer.Write("\n        }\n");
            writer.Write("        $(document).on('click', '#addNewOIDGroup', function (e) {\n            e.preventDefault();\n            StandardAppendDialog('");
            writer.Write(LS.General.PathPrefix());
            writer.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup', 'Add Assetgroup', function (data) {\n");
            writer.Write("                var obj = jQuery.parseJSON(data);\n");
            writer.Write("                if (!obj.Error) {\n");
            writer.Write("                    $('#typeselection').append('<option selected=\"selected\" value=\"' + obj.AddedRows[0][2] + '\" title=\"' + obj.AddedRows[0][0] + '\">' + obj.AddedRows[0][0] + '</option>');\n");
            writer.Write("                    $('#frmEditCustomOidScanningTarget').parent().parent().parent().find(\".ui-dialog-buttonset button:first-child\").removeClass(\"ui-state-disabled\");\n");
            writer.Write("                    $('#frmEditCustomOidScanningTarget').parent().parent().parent().find(\".ui-dialog-buttonset button:first-child\").prop(\"disabled\", false);\n");
            writer.Write("                } else {\n");
            writer.Write("                    $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents(\".ui-dialog\").first().find(\".ui-dialog-buttonpane .verror\").remove();\n");
            writer.Write("                    $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents(\".ui-dialog\").first().find(\".ui-dialog-buttonpane\").append(\"<div class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + obj.Emsg + \"</span><br></div>\");\n");
            writer.Write("                    return false;\n                }\n            });\n        });\n    </script>\n");
        }

        private void RenderMainContent(HtmlTextWriter writer, Control container) {
            writer.Write("\n    <div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>\n");
            writer.Write("    <div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='");
            writer.Write(LS.General.PathPrefix());
            writer.Write("images/loading.gif' width=\"24\" height=\"24\"/><div style='float:left;'>Processing ...</div></div>\n    \n");
            writer.Write("    <div class=\"configbartop\">MIB Importer\n        <a href=\"" + HelpUrl + "\" class=\"onlinehelp\" target=\"_blank\">\n            <img src=\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" />Online Help</a>\n    </div>\n    \n    ");

            if (!License.HasAccessToFeatures()) {
                writer.Write(" \n        <div style=\"margin-bottom: 10px;\">\n            ");
                Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 8);
                writer.Write("\n        </div>\n        <br class=\"clear\"/>\n        <table>\n            <tr>\n                <td>\n");
                writer.Write("                    <input type=\"file\" id=\"fakeFileSelect\" style=\"width: 600px; color: #cccccc;\" disabled=\"disabled\"/>\n");
                writer.Write("                </td>\n            </tr>\n        </table>\n    ");
                return;
            }

            writer.Write("\n        <div id=\"LoadImportMib\">\n            ");
            Server.Execute(LS.General.PathPrefix() + "Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=LoadImportMib");
            writer.Write("\n        </div>\n    ");
        }
    }
}

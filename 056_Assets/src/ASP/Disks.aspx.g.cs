namespace ASP {
    using System;
    using LS;
    using LS.Enums;
    using System.Linq;
    
    
    public class asset_azure_summarysections_disks_aspx : global::Asset_AzureSummary_Disks, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        

private static bool @__initialized;

private static object @__fileDependencies;
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public asset_azure_summarysections_disks_aspx() {
    string[] dependencies;
    this.AppRelativeVirtualPath = "~/Asset/Azure/SummarySections/Disks.aspx";
    if ((global::ASP.asset_azure_summarysections_disks_aspx.@__initialized == false)) {
        dependencies = new string[2];
        dependencies[0] = "~/Asset/Azure/SummarySections/Disks.aspx";
        dependencies[1] = "~/Asset/Azure/SummarySections/Disks.aspx.cs";
        global::ASP.asset_azure_summarysections_disks_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
        global::ASP.asset_azure_summarysections_disks_aspx.@__initialized = true;
    }
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
private void @__BuildControlTree(global::ASP.asset_azure_summarysections_disks_aspx @__ctrl) {
    this.Title = "";
    @__ctrl.EnableViewState = false;
    this.InitializeCulture();
    @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
}

private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
    var creationSourceTypeNotEmpty = Disks.Any(x => !string.IsNullOrEmpty(x.Disk.CreationSourceType));

    @__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n" +
"    <tr>\n" +
"        <td valign=\"top\">\n" +
"            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n" +
"                <tr class=\"sml\">\n" +
"                    <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Name</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">OS Type</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Size</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Time Created</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Creation Method</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Storage Account Type</td>\n" +
"                    ");
    if(creationSourceTypeNotEmpty) {
        @__w.Write("\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Creation Source Type</td>\n" +
"                    ");
    }
    @__w.Write("\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Region</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">Tags</td>\n" +
"                    <td valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;</td>\n" +
"                </tr>\n" +
"                ");
    if(!License.HasAccessToFeatures()) {
        @__w.Write("\n                    </table>\n" +
"                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n" +
"                        <tr>\n" +
"                            <td>\n" +
"                                ");
        Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int) Feature.AzureBasicData);
        @__w.Write("\n                            </td>\n" +
"                        </tr>\n" +
"                    </table>\n" +
"                    <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n" +
"                ");
    } else {
        var x = 0; foreach(var disk in Disks) {
            @__w.Write("\n                 \n                            <tr ");
            if(x%2 == 0) {
                @__w.Write("class=\"ne\" ");
            }
            @__w.Write(">\n                                <td class=\"lef\"><img src=\"");
            @__w.Write(General.PathPrefix());
            @__w.Write("images/azureDisk.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\n" +
"                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(Server.HtmlEncode(disk.Disk.Name));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(Server.HtmlEncode(disk.Disk.OsType));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode((object)disk.Disk.DiskSizeGb));
            @__w.Write(" GB</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode((object)disk.Disk.TimeCreated));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(Server.HtmlEncode(disk.Disk.CreationMethod));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(Server.HtmlEncode(disk.Disk.StorageAccountType));
            @__w.Write("</td>\n                                ");
            if(creationSourceTypeNotEmpty) {
                @__w.Write("\n                                    <td class=\"lef\" style=\"white-space: nowrap\">");
                @__w.Write(Server.HtmlEncode(disk.Disk.CreationSourceType));
                @__w.Write("</td>\n                                ");
            }
            @__w.Write("\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            @__w.Write(Server.HtmlEncode(disk.Disk.Region));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\">");
            var tagList = from tagPair in disk.Disk.TagsCollection
                          select tagPair.Key + ": " + tagPair.Value.ToString();
            Response.Write(Server.HtmlEncode(string.Join(Environment.NewLine, tagList)));
            @__w.Write("</td>\n                                <td class=\"lef\" style=\"white-space: nowrap\"></td>\n" +
"                            </tr>\n" +
"                 \n" +
"                            ");
            x++;
        }
    }
    @__w.Write("\n            </table>\n        </td>\n    </tr>\n  </table>\n");
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
protected override void FrameworkInitialize() {
    base.FrameworkInitialize();
    this.@__BuildControlTree(this);
    this.AddWrappedFileDependencies(global::ASP.asset_azure_summarysections_disks_aspx.@__fileDependencies);
    this.Request.ValidateInput();
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public override int GetTypeHashCode() {
    return -1307842476;
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public override void ProcessRequest(System.Web.HttpContext @__context) {
    base.ProcessRequest(@__context);
}
}
}

namespace ASP {
    using LS;
    
    
    public class asset_azure_summarysections_azurevirtualmachine_aspx : global::Asset_SummarySections_AzureVirtualMachine, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        

private static bool @__initialized;

private static object @__fileDependencies;
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public asset_azure_summarysections_azurevirtualmachine_aspx() {
    string[] dependencies;
    this.AppRelativeVirtualPath = "~/Asset/Azure/SummarySections/AzureVirtualMachine.aspx";
    if ((global::ASP.asset_azure_summarysections_azurevirtualmachine_aspx.@__initialized == false)) {
        dependencies = new string[6];
        dependencies[0] = "~/Asset/Azure/SummarySections/AzureVirtualMachine.aspx";
        dependencies[1] = "~/Asset/Azure/SummarySections/AzureVirtualMachine.aspx.cs";
        dependencies[2] = "~/asset.master";
        dependencies[3] = "~/asset.master.cs";
        dependencies[4] = "~/main.master";
        dependencies[5] = "~/main.master.cs";
        global::ASP.asset_azure_summarysections_azurevirtualmachine_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
        global::ASP.asset_azure_summarysections_azurevirtualmachine_aspx.@__initialized = true;
    }
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
private void @__BuildControlTree(global::ASP.asset_azure_summarysections_azurevirtualmachine_aspx @__ctrl) {
    @__ctrl.EnableViewState = false;
    this.InitializeCulture();
    @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
}

private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
    @__w.Write("\r\n\r\n<!DOCTYPE html>\r\n");
    if(DataCount != null && DataCount["NetworkCount"].ToString() != "0") {
        @__w.Write("\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
"        <tr>\r\n" +
"            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\r\n" +
"                <img src=\"");
        @__w.Write(General.PathPrefix());
        @__w.Write("images/azureNetworkInterface.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\" />\r\n" +
"                <strong>Azure Network Interfaces</strong>\r\n" +
"                ");
        if(License.HasAccessToFeatures()) {
            @__w.Write("\r\n                    <a data-expanded=\"0\" class=\"toggleAllBtn showdetails\" style=\"margin-left: 3px;\">\r\n" +
"                        <img src=\"");
            @__w.Write(General.PathPrefix());
            @__w.Write("images/expand.gif\" alt=\"\" width=\"9\" height=\"9\"/>&nbsp;\r\n" +
"                        <span>Show all</span>\r\n" +
"                    </a>\r\n" +
"                ");
        }
        @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n" +
"                ");
        Server.Execute(General.PathPrefix() + "Asset/Azure/SummarySections/Network.aspx");
        @__w.Write("\r\n                <br/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
    }
    if(DataCount != null && DataCount["DiskCount"].ToString() != "0") {
        @__w.Write("\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
"        <tr>\r\n" +
"            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\r\n" +
"                <img src=\"");
        @__w.Write(General.PathPrefix());
        @__w.Write("images/azureDisk.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\" />\r\n" +
"                <strong>Azure Disks</strong>\r\n" +
"            </td>\r\n" +
"        </tr>\r\n" +
"        <tr>\r\n" +
"            <td valign=\"top\">\r\n" +
"                ");
        Server.Execute(General.PathPrefix() + "Asset/Azure/SummarySections/Disks.aspx");
        @__w.Write("\r\n                <br/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
    }
    if(DataCount != null && DataCount["ExtensionCount"].ToString() != "0") {
        @__w.Write("\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
"        <tr>\r\n" +
"            <td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\">\r\n" +
"                <img src=\"");
        @__w.Write(General.PathPrefix());
        @__w.Write("images/azureExtension.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\" />\r\n" +
"                <strong>Azure Extensions</strong>\r\n" +
"            </td>\r\n" +
"        </tr>\r\n" +
"        <tr>\r\n" +
"            <td valign=\"top\">\r\n" +
"                ");
        Server.Execute(General.PathPrefix() + "Asset/Azure/SummarySections/Extensions.aspx");
        @__w.Write("\r\n                <br/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
    }
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
protected override void FrameworkInitialize() {
    base.FrameworkInitialize();
    this.@__BuildControlTree(this);
    this.AddWrappedFileDependencies(global::ASP.asset_azure_summarysections_azurevirtualmachine_aspx.@__fileDependencies);
    this.Request.ValidateInput();
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public override int GetTypeHashCode() {
    return 1654595560;
}

[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public override void ProcessRequest(System.Web.HttpContext @__context) {
    base.ProcessRequest(@__context);
}
}
}

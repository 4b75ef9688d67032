/*
 * Writes a horizontal menu of icon links for one asset, chosen from request values and an optional
 * per-asset lookup. The page turns off event auto-wiring and view state. FrameworkInitialize hands
 * all output to one render delegate, which writes the HTML straight to the writer. That method
 * first builds two query-string tails from the request and looks up data for the asset id. It then
 * walks an if/else chain on win, lin, fromhardwarepage, vm, maindet and mac to write one of five
 * link tables, or nothing when no condition matches. The constructor fills a static dependency
 * list once for FrameworkInitialize to register, and a separate RemoveTab page runs a permission
 * check before handing its load event to LS.WS.RemoveTab.
 */
namespace ASP {
    /// <summary>
    ///hardwareconfigmenu_aspx 的类声明。
    ///</summary>
    public partial class hardwareconfigmenu_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        ///获取 Profile 属性。
        ///</summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            // Casts the context's profile on each access; a null profile comes back as null, and a
            // profile of any other type throws InvalidCastException.
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///获取 SupportAutoEvents 属性。
        ///</summary>
        protected override bool SupportAutoEvents {
            // Returning false stops the page from binding handlers such as Page_Load by method
            // name, so nothing in this class runs from page events; all behaviour comes from
            // FrameworkInitialize and the render delegate.
            get {
                return false;
            }
        }

        /// <summary>
        ///获取 ApplicationInstance 属性。
        ///</summary>
        protected global::ASP.global_asax ApplicationInstance {
            // Same pattern as Profile: a cast of the running application object on every access,
            // which throws InvalidCastException if the application is not the global_asax type.
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Called once from FrameworkInitialize with the page itself as the target; it adds no
        /// child controls, so the render delegate is the only source of markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hardwareconfigmenu_aspx @__ctrl) {
            // View state is off for the whole page, so no view state is written for it; the menu
            // is rebuilt from request values on every request.
            @__ctrl.EnableViewState = false;
            // Culture setup runs here, inside FrameworkInitialize and so before rendering, so any
            // culture-sensitive formatting during render uses it.
            this.InitializeCulture();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup must run first; the three steps below then build the (empty) control
            // tree, install the render delegate and register dependencies, in that order.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Installing this delegate replaces normal child rendering: when the page renders,
            // __Render__control1 receives the writer and produces the whole menu.
            global::System.Web.UI.RenderMethod @__renderMethod1 = new global::System.Web.UI.RenderMethod(this.@__Render__control1);
            this.SetRenderMethodDelegate(@__renderMethod1);
            // __fileDependencies is the static list the constructor filled; the constructor always
            // runs before this method, so the list has been set by the time it is registered here.
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation for the form, query string and cookie collections, so
            // the checks run when the render method below first reads Request values, before any
            // of them reach the output.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Computes the two query tails and the lookup once, then picks one table to write. Most
        /// links are built as PathPrefix() + target page + fixed query + an HTML-encoded tail, so a
        /// change to how the tails are built reaches every such link at once; the mac-branch links
        /// instead embed the URL-encoded asset id straight into their query.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
#line 1 "..\..\HardwareConfigMenu.aspx"

    // Only presence matters, not the value: onlySCCM=1 and onlySCCM=0 both yield "&onlySCCM=1",
    // while a missing or empty parameter yields "", which the Linux branch later tests with
    // IsNullOrEmpty.
    string onlySCCM = string.IsNullOrEmpty(Request["onlySCCM"])? "": "&onlySCCM=1";
    // Each value is URL-encoded and a missing one still shows up as its key with an empty value.
    // For example, assetid=42 and win=1 alone give
    // "&AssetID=42&win=1&lin=&vm=&showAzure=&showAws=". This tail feeds the Windows branch and the
    // awsinstance branch.
    string filter = "&AssetID=" + System.Web.HttpUtility.UrlEncode(Request["assetid"]) + "&win=" + System.Web.HttpUtility.UrlEncode(Request["win"]) + "&lin=" 
        + System.Web.HttpUtility.UrlEncode(Request["lin"]) + "&vm=" + System.Web.HttpUtility.UrlEncode(Request["vm"]) 
        + "&showAzure=" + System.Web.HttpUtility.UrlEncode(Request["showAzure"]) + "&showAws=" + System.Web.HttpUtility.UrlEncode(Request["showAws"]);

    // Same as filter plus xen and the onlySCCM tail. With assetid=42, lin=1, xen=1 and onlySCCM
    // present it gives "&AssetID=42&win=&lin=1&vm=&xen=1&showAzure=&showAws=&onlySCCM=1". The
    // Linux and vm-only branches use it.
    string fullfilter = "&AssetID=" + System.Web.HttpUtility.UrlEncode(Request["assetid"]) + "&win=" + System.Web.HttpUtility.UrlEncode(Request["win"]) 
        + "&lin=" + System.Web.HttpUtility.UrlEncode(Request["lin"]) + "&vm=" + System.Web.HttpUtility.UrlEncode(Request["vm"]) 
        + "&xen=" + System.Web.HttpUtility.UrlEncode(Request["xen"]) + "&showAzure=" + System.Web.HttpUtility.UrlEncode(Request["showAzure"]) 
        + "&showAws=" + System.Web.HttpUtility.UrlEncode(Request["showAws"]) + onlySCCM;

    // A fresh controller and repository are built on every render call, before any branch is
    // chosen, so the lookup below runs even when the chosen branch has no SCCM link.
    LS.Controllers.Sccm.SccmController sccmController = new LS.Controllers.Sccm.SccmController(new LS.DAL.SccmRepository());
    // Precondition: assetid must be present and parse as an int, or int.Parse throws here, before
    // any HTML is written. The result only feeds the sccmAsset != null tests in the Windows, Linux
    // and mac branches.
    LS.Models.Sccm.SccmAsset sccmAsset = sccmController.GetSccmInfoByAssetId(int.Parse(Request["assetid"]));

    // The chain is tested in order and only the first match is written. For example, win=0, lin=0,
    // fromhardwarepage=1 matches here through the second clause, and win=1, lin=1 also lands here
    // because win is tested first. Missing values compare unequal to "1" and "0", so they never
    // match.
    if (Request["win"] == "1" || (Request["lin"] == "0" && Request["fromhardwarepage"] == "1") ) 
    {
        
#line default
#line hidden
// Windows table. Every link in it appends filter, so xen and onlySCCM are never passed on from
// this menu.
__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\">\n    <tr>\n        <td>\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 53 "..\..\HardwareConfigMenu.aspx"
// PathPrefix() is prepended to every image and link path, so the paths below stay relative to
// whatever it returns.
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/os.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 54 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
// The fixed part of the query selects the view on hardware.aspx and is already written with &amp;
// because it goes straight into the href attribute; the request-derived tail is appended right
// after it.
__w.Write("hardware.aspx?maindet=windows&amp;cfgname=OS&amp;subdet=OS&amp;long=1&amp;Title=Windows : Operating system");


#line 54 "..\..\HardwareConfigMenu.aspx"
// HtmlEncode turns each & of the tail into &amp; so it is valid inside the attribute; for example
// "&AssetID=42&win=1" is written as "&amp;AssetID=42&amp;win=1".
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 54 "..\..\HardwareConfigMenu.aspx"
// The result of getSubclass is written as the link's class attribute. In this Windows set each key
// passed to it equals the link's maindet value, such as "windows" here.
__w.Write(LS.General.getSubclass("windows"));

#line default
#line hidden
__w.Write("\">Windows</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 56 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 57 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=hardware&amp;cfgname=COMPSYSPROD&amp;subdet=SystemProduct&amp;long=1&amp;title=Hardware : System product");


#line 57 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 57 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("hardware"));

#line default
#line hidden
__w.Write("\">Hardware</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 59 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/devices.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 60 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=devices&amp;cfgname=Pointing&amp;subdet=Pointing&amp;long=1&amp;Title=Devices : Mouse");


#line 60 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 60 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("devices"));

#line default
#line hidden
__w.Write("\">Devices</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 62 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/extra.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 63 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=scanned&amp;cfgname=Files&amp;subdet=File&amp;long=1&amp;Title=Extra : Scanned files");


#line 63 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 63 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("scanned"));

#line default
#line hidden
__w.Write("\">Scanned info</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 65 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/display.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 66 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=display&amp;cfgname=DESKTOPMON&amp;subdet=Desktopmonitor&amp;long=1&amp;title=Monitor");


#line 66 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 66 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("display"));

#line default
#line hidden
__w.Write("\">Display</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 68 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/networkclient.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 69 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=network&amp;cfgname=Network&amp;subdet=NetworkDetail&amp;Title=Network");


#line 69 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 69 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("network"));

#line default
#line hidden
__w.Write("\">Network</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 71 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 72 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=disk&amp;cfgname=HARDDISK&amp;subdet=Drives&amp;Title=Configuration : Harddisk");


#line 72 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 72 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("disk"));

#line default
#line hidden
__w.Write("\">Disk</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 74 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/users.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 75 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=userinfo&amp;subdet=logoninfo&amp;Title=User info : Last logon");


#line 75 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 75 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("userinfo"));

#line default
#line hidden
__w.Write("\">User info</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 77 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/ie.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 78 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardware.aspx?maindet=ie&amp;cfgname=IEACTIVEX&amp;subdet=activex&amp;Title=Internet explorer : Active-X");


#line 78 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 78 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("ie"));

#line default
#line hidden
// The nine fixed cells end here. The optional cells below go into the same table row, so they
// appear to the right of Internet Explorer.
__w.Write("\">Internet Explorer</a></td>\n                    ");

                                                                                            
    // The SCCM cell appears only when the lookup above returned an object, whatever the win, lin
    // or vm values are.
    if (sccmAsset != null)
    {
        
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 82 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 83 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/SCCM/SccmConfig.aspx?maindet=sccm&amp;subdet=generalSccmInfo&amp;Title=SCCM : General Info");


#line 83 "..\..\HardwareConfigMenu.aspx"
// Like the other Windows-menu links, the SCCM link carries filter, so the target page gets the
// asset id and flags but no onlySCCM.
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 83 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("sccm"));

#line default
#line hidden
__w.Write("\">SCCM</a></td>\n                    ");

    }
                                                                                           
    // The vm, showAzure and showAws links form an else-if chain, so at most one of them is
    // written, with vm first. For example, vm=1 with showAws=1 writes only the vm guest cell.
    if (Request["vm"] == "1") {
        
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 86 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/vmwareguest16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 87 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("configvmwareguest.aspx?maindet=Vmwareguest&amp;subdet=Vmwareguest&amp;long=1");


#line 87 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 87 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("Vmwareguest"));

#line default
#line hidden
__w.Write("\">VMware Guest</a></td>\n                    ");

    }
    else if (Request["showAzure"] == "1") {

#line default
#line hidden
// Reached only when vm is not "1"; this Azure cell links to the Azure network page under
// Asset/Azure.
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 91 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/azure.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 92 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/Azure/Network.aspx?maindet=azure&amp;cfgname=azure&amp;subdet=azurenetwork&amp;Title=Azure Network");


#line 92 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 92 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("azure"));

#line default
#line hidden
__w.Write("\">Azure</a></td>\n                    ");

    }
    else if (Request["showAws"] == "1") {

#line default
#line hidden
// Reached only when neither vm nor showAzure is "1".
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 95 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/aws_instance16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 96 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/Aws/awsconfig.aspx?maindet=awsinstance&amp;cfgname=aws&amp;subdet=AWSInstance&amp;icon=aws&Title=Instance&long=1");


#line 96 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 96 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("AWSInstance"));

#line default
#line hidden
__w.Write("\">AWS Instance</a></td>\n                    ");

    }

#line default
#line hidden
// Closes the row and both tables opened at the start of the Windows branch.
__w.Write("\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");


#line 102 "..\..\HardwareConfigMenu.aspx"

    } else if (Request["lin"] == "1" || (Request["win"] == "0" && Request["fromhardwarepage"] == "1") ) 
    { 

#line default
#line hidden
// Linux table, reached only when the Windows test failed. For example, lin=1 with win missing
// lands here, and so do win=0, fromhardwarepage=1 and lin missing, since lin is then neither "1"
// nor "0" for the first test.
__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\">\n    <tr>\n        <td>\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    ");

                    // When onlySCCM was present, this block is skipped. The row then holds at most
                    // the SCCM cell and one vm, Azure or AWS cell, and it is an empty row if none
                    // of those apply.
                    if (string.IsNullOrEmpty(onlySCCM)) {
                    
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\"><span class=\"small\">\n                        <img src=\"");


#line 111 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/systemproduct.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>\n                        <a href=\"");


#line 112 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=System&amp;subdet=System&amp;long=1");


#line 112 "..\..\HardwareConfigMenu.aspx"
// The Linux links append fullfilter, so xen and the onlySCCM flag are passed on to the linked
// pages along with the asset id and the other flags.
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 112 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("System"));

#line default
#line hidden
__w.Write("\">System</a></td>\n                    ");

                    // The xen cell sits inside the onlySCCM gate, so xen=1 shows nothing when
                    // onlySCCM is present.
                    if (Request["xen"] == "1") {
                    
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 115 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/XENserver1_16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 116 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=xenserver&amp;cfgname=Host&amp;subdet=Host&amp;long=1");


#line 116 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 116 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("xenserver"));

#line default
#line hidden
__w.Write("\">XenServer</a></td>\n                    ");

                    }
                    
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 118 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 119 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=hardware&amp;cfgname=LinuxProcessor&amp;subdet=PhysicalProcessor&amp;long=1");


#line 119 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 119 "..\..\HardwareConfigMenu.aspx"
// In the Linux set the hardware link reuses the key "hardware" for getSubclass, the same key the
// Windows set passes.
__w.Write(LS.General.getSubclass("hardware"));

#line default
#line hidden
__w.Write("\">Hardware</a>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 121 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/display.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 122 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=display&amp;cfgname=VIDEOCONTROLLER&amp;subdet=Video&amp;long=1");


#line 122 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 122 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("display"));

#line default
#line hidden
__w.Write("\">Display</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 124 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/networkclient.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 125 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=network&amp;cfgname=Network&amp;subdet=Network");


#line 125 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 125 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("network"));

#line default
#line hidden
__w.Write("\">Network</a></td>\n                   <td valign=\"middle\">\n                        <img src=\"");


#line 127 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/physicalharddisks.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 128 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=disk&amp;cfgname=physicalharddisks&amp;subdet=physicalharddisks");


#line 128 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 128 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("disk"));

#line default
#line hidden
__w.Write("\">Disk</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 130 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/users.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 131 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=linuxUserInfo&amp;cfgname=LinuxUsersAndGroups&amp;subdet=LinuxUserLogons");


#line 131 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 131 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("linuxUserInfo"));

#line default
#line hidden
__w.Write("\">User Info</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 133 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/extra.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 134 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwarelinux.aspx?maindet=scannedinfo&amp;cfgname=LinuxFiles&amp;subdet=FileInfo&amp;long=1&amp;Title=Extra : Scanned files");


#line 134 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 134 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("scannedinfo"));

#line default
#line hidden
__w.Write("\">Scanned info</a></td>\n                    ");

                    }
                    // This test sits outside the onlySCCM gate, so the SCCM cell can appear even
                    // when the other Linux cells are hidden.
                    if (sccmAsset != null)
                    {
                    
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 139 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 140 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/SCCM/SccmConfig.aspx?maindet=sccm&amp;subdet=generalSccmInfo&amp;Title=SCCM : General Info");


#line 140 "..\..\HardwareConfigMenu.aspx"
// Unlike the Windows menu's SCCM link, this one carries fullfilter, so onlySCCM and xen reach
// SccmConfig.aspx as well.
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 140 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("sccm"));

#line default
#line hidden
__w.Write("\">SCCM</a></td>\n                    ");

    }
    // Same vm, then showAzure, then showAws precedence as in the Windows branch, but each link
    // carries fullfilter instead of filter.
    if (Request["vm"] == "1") {
        
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 142 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/vmwareguest16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 143 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("configvmwareguest.aspx?maindet=Vmwareguest&amp;subdet=Vmwareguest&amp;long=1");


#line 143 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 143 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("Vmwareguest"));

#line default
#line hidden
__w.Write("\">VMware Guest</a></td>\n                    ");

    } else if (Request["showAzure"] == "1") {
                
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 146 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/azure.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 147 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/Azure/Network.aspx?maindet=azure&amp;cfgname=azure&amp;subdet=azurenetwork&amp;Title=Azure Network");


#line 147 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 147 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("azure"));

#line default
#line hidden
__w.Write("\">Azure</a></td>\n                    ");

    } else if (Request["showAws"] == "1") {
                
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 150 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/aws_instance16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 151 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/Aws/awsconfig.aspx?maindet=awsinstance&amp;cfgname=aws&amp;subdet=AWSInstance&amp;icon=aws&Title=Instance&long=1");


#line 151 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 151 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("AWSInstance"));

#line default
#line hidden
__w.Write("\">AWS Instance</a></td>\n                    ");

    }
                    
#line default
#line hidden
// Closes the Linux branch's row and tables. The branch opens and closes them on every path, so the
// markup wraps even an empty row.
__w.Write("\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");


#line 156 "..\..\HardwareConfigMenu.aspx"

    } else if (Request["lin"] == "0" && Request["win"] == "0" && Request["vm"] == "1") { 

#line default
#line hidden
// A single-cell menu. It needs lin and win both exactly "0" and vm "1", and fromhardwarepage must
// not be "1". For example, lin=0, win=0, vm=1, fromhardwarepage=1 is taken by the Windows test
// first.
__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\">\n    <tr>\n        <td>\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 159 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/vmwareguest16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"");


#line 159 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("configvmwareguest.aspx?maindet=Vmwareguest&amp;subdet=Vmwareguest&amp;long=1");


#line 159 "..\..\HardwareConfigMenu.aspx"
// Uses fullfilter, so the target page also receives xen and onlySCCM, unlike the vm link in the
// Windows menu.
__w.Write(System.Web.HttpUtility.HtmlEncode(fullfilter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 159 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("Vmwareguest"));

#line default
#line hidden
__w.Write("\">VMware Guest</a></td>\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");


#line 164 "..\..\HardwareConfigMenu.aspx"
} else if (Request["maindet"] == "awsinstance") {

#line default
#line hidden
// Reached only when none of the win, lin and vm tests matched. It is the only branch chosen by
// maindet, and it writes one AWS cell carrying filter.
__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\">\n    <tr>\n        <td>\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 167 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/aws_instance16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 168 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/Aws/awsconfig.aspx?maindet=awsinstance&amp;cfgname=aws&amp;subdet=AWSInstance&amp;icon=aws&Title=Instance&long=1");


#line 168 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(filter));

#line default
#line hidden
__w.Write("\" class=\"");


#line 168 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("AWSInstance"));

#line default
#line hidden
__w.Write("\">AWS Instance</a>\n                    </td>\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");


#line 173 "..\..\HardwareConfigMenu.aspx"
} else if (Request["mac"] == "1") { 

#line default
#line hidden
// The last branch. It runs only when every earlier test failed and mac is "1". If mac is not "1"
// either, the render method writes no markup at all.
__w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\">\n    <tr>\n        <td>\n            <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 176 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/macos.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 177 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 177 "..\..\HardwareConfigMenu.aspx"
// The mac links build the asset id into each href with UrlEncode alone, and no other request flags
// are carried. int.Parse above already accepted this value, so it is integer text, perhaps with a
// sign or with surrounding spaces that UrlEncode writes as + characters.
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=applemac&amp;cfgname=OS&amp;subdet=MacOS&amp;long=1&amp;Title=Apple Mac : OS\" class=\"");


#line 177 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("applemac"));

#line default
#line hidden
__w.Write("\">Apple Mac</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 179 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/hardware.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 180 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 180 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=hardware&amp;cfgname=COMPSYSPROD&amp;subdet=System&amp;long=1&amp;title=Hardware : System hardware\" class=\"");


#line 180 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("hardware"));

#line default
#line hidden
__w.Write("\">Hardware</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 182 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/devices.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 183 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 183 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=devices&amp;cfgname=Modem&amp;subdet=Modem&amp;long=1&amp;Title=Devices : Modem\" class=\"");


#line 183 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("devices"));

#line default
#line hidden
__w.Write("\">Devices</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 185 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/display.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 186 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 186 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=display&amp;cfgname=DESKTOPMON&amp;subdet=Display&amp;long=1&amp;title=Display\" class=\"");


#line 186 "..\..\HardwareConfigMenu.aspx"
// The mac set's class keys do not always match their maindet values: "Display" against display
// here, "NetworkInfo" against networkinfo and "Diskpartition" against disk below.
__w.Write(LS.General.getSubclass("Display"));

#line default
#line hidden
__w.Write("\">Display</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 188 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/networkclient.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 189 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 189 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=networkinfo&amp;cfgname=Network&amp;subdet=Network&amp;Title=Network\" class=\"");


#line 189 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("NetworkInfo"));

#line default
#line hidden
__w.Write("\">Network</a></td>\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 191 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 192 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("hardwaremac.aspx?AssetID=");


#line 192 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
__w.Write("&amp;maindet=disk&amp;cfgname=DISKPARTITION&amp;subdet=Diskpartition&amp;Title=Disk : Partitions\" class=\"");


#line 192 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("Diskpartition"));

#line default
#line hidden
__w.Write("\">Disk</a></td>\n                    ");

                      
                        // Same lookup test as the other branches, so a mac asset shows the SCCM
                        // cell only when GetSccmInfoByAssetId returned an object.
                        if (sccmAsset != null)
                        {
                    
#line default
#line hidden
__w.Write("\n                    <td valign=\"middle\">\n                        <img src=\"");


#line 196 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />\n                        <a href=\"");


#line 197 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.PathPrefix());

#line default
#line hidden
__w.Write("Asset/SCCM/SccmConfig.aspx?AssetID=");


#line 197 "..\..\HardwareConfigMenu.aspx"
__w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));

#line default
#line hidden
// This SCCM link passes mac=1 in its fixed query, which the Windows and Linux SCCM links do not.
__w.Write("&amp;maindet=sccm&amp;subdet=generalSccmInfo&amp;mac=1&amp;Title=SCCM : General Info\" class=\"");


#line 197 "..\..\HardwareConfigMenu.aspx"
__w.Write(LS.General.getSubclass("sccm"));

#line default
#line hidden
__w.Write("\">SCCM</a></td>\n                    ");

                        }

#line default
#line hidden
__w.Write("\n                </tr>\n            </table>\n        </td>\n    </tr>\n</table>\n");


#line 201 "..\..\HardwareConfigMenu.aspx"
 } 


#line default
#line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant returned as this page type's hash code; it does not depend on the
            // request or on instance state.
            return -916703385;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates unchanged to the base page pipeline, which calls FrameworkInitialize and
            // later the render delegate. The class's IRequiresSessionState marker gives the
            // request read-write session access.
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using LS;

    
    public partial class hardwareconfigmenu_aspx {
        /// <summary>
        /// Set once by the first constructed instance so that later instances skip rebuilding the
        /// dependency list; it is shared by all requests for this page type.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built in the constructor and read by
        /// FrameworkInitialize; it is static, so every instance registers the same object.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hardwareconfigmenu_aspx() {
            // Sets the app-relative path before the dependency list is built from the same path.
            this.AppRelativeVirtualPath = "~/HardwareConfigMenu.aspx";
            // Only the first instance enters this block; every later instance reuses the static
            // list built here.
            if ((global::ASP.hardwareconfigmenu_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/HardwareConfigMenu.aspx";
                // The one-entry array names this page's own markup path, and the wrapped result is
                // kept in the static field for FrameworkInitialize to pass to
                // AddWrappedFileDependencies.
                global::ASP.hardwareconfigmenu_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hardwareconfigmenu_aspx.__initialized = true;
            }
        }
    }
}

/// <summary>
/// A page that implements IReadOnlySessionState, so its requests get read-only access to session
/// state and cannot change session values.
/// </summary>
public class RemoveTab : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Runs the permission check with seeAssets before handing the same sender and event arguments
    /// to LS.WS.RemoveTab.Load. Whether the second call is reached when the check fails depends on
    /// what CheckRoleRedirect does.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.seeAssets);
        LS.WS.RemoveTab.Load(sender, e);
    }

    /// <summary>
    /// Same cast as the menu page's Profile property: a null profile passes through as null and any
    /// other profile type throws InvalidCastException.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Casts the running application object on every access, throwing InvalidCastException if it is
    /// not the global_asax type.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)Context.ApplicationInstance;
        }
    }
}

/*
 * Serves the script that filters, sorts, pages and selects rows in website access group tables.
 * The constructor stores the file dependency once in static fields. FrameworkInitialize sets up a
 * JavaScript response whose render method writes the script text, splicing LS.General.PathPrefix()
 * output in front of each configuration URL. The script keeps each table's state (sort column,
 * order, page, role id, include flag) as data attributes on its .fakeWebsiteAccessGroupsHeader. To
 * rebuild a table, it loads the configuration page into the enclosing dynamicTableWrapper with
 * that state in the query string, and it copies checked rows as a comma list into the form's
 * .selectedAccesGroups field.
 */
namespace ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Resources;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using Ralvorix.FeatureToggles;

    /// <summary>
    ///Manage the filters of the website access groups table
    ///</summary>
    public class js_websiteaccessgroups_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; it guards the one-time dependency setup in the constructor.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public js_websiteaccessgroups_js_aspx() {
            // Only the first construction in the application domain builds the list; later ones
            // reuse the stored result.
            if ((@__initialized == false)) {
                string[] dependencyFileNames = new string[] {
                        "~/js/WebsiteAccessGroups.js.aspx"};
                @__fileDependencies = this.GetWrappedFileDependencies(dependencyFileNames);
                @__initialized = true;
            }
            // Set on every instance, since each request gets its own page object.
            this.AppRelativeVirtualPath = "~/js/WebsiteAccessGroups.js.aspx";
        }

        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// False turns off name-based wiring of Page_ methods, so a handler runs only if it is
        /// attached explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(js_websiteaccessgroups_js_aspx @__ctrl) {
            // Script content type and charset; view state and event validation are off because no
            // form is rendered.
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering goes through __Render__control1, whose text becomes the whole response
            // body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            // 10080 minutes allows browsers to cache the script for 7 days.
            Response.Expires = 10080;
            // A select change reloads at once. Typing resets data-page to 0 and debounces: each
            // keyup clears the pending timer, so three quick keystrokes give one reload 1500 ms
            // after the last, with filterSelected set to 1. A header click flips the order on the
            // current column (name asc becomes name desc) and starts a new column at asc.
            @__w.Write("\n\nvar websiteGroupsFilterTimeout;\n\n$(document).on(\'change\', \'.fakeWebsit" +
                    "eAccessGroupsHeader select\', function () {\n    ReloadWebsiteAccessGroups($(this" +
                    ").closest(\'div.dynamicTableWrapper\'));\n});\n$(document).on(\'keyup\', \'.fakeWebsite" +
                    "AccessGroupsHeader input\', function () {\n    clearTimeout(websiteGroupsFilterTi" +
                    "meout);\n    var wrapper = $(this).closest(\'div.dynamicTableWrapper\');\n    wrapper" +
                    ".find(\'.fakeWebsiteAccessGroupsHeader\').attr(\'data-page\', \'0\');\n    websiteGrou" +
                    "psFilterTimeout = setTimeout(function () {\n        ReloadWebsiteAccessGroups(wr" +
                    "apper, 1);\n    }, 1500);\n});\n$(document).on(\'click\', \'.fakeWebsiteAccessGroups" +
                    "Header .websiteAccessGroupsSortrow th\', function () {\n    var wrapper = $(this)." +
                    "closest(\'div.dynamicTableWrapper\');\n    var header = wrapper.find(\'.fakeWebsiteAcc" +
                    "essGroupsHeader\');\n    var sort = header.attr(\'data-sort\');\n    var order = head" +
                    "er.attr(\'data-order\');\n    if (sort === $(this).attr(\'rel\')) {\n        if (order" +
                    " === \'asc\') order = \'desc\'\n        else order = \'asc\';\n    }\n    else {\n   " +
                    "     sort = $(this).attr(\'rel\');\n        order = \'asc\';\n    }\n    header.attr" +
                    "(\'data-sort\', sort);\n    header.attr(\'data-order\', order);\n    ReloadWebsiteAcc" +
                    "essGroups(wrapper);\n});\n\nfunction ReloadWebsiteAccessGroups(wrapper, filterSe" +
                    "lected) {\n    clearTimeout(websiteGroupsFilterTimeout);\n    var header = wrapper" +
                    ".find(\'.fakeWebsiteAccessGroupsHeader\');\n    if(header === undefined || header." +
                    "length === 0) {\n        wrapper.load(\'");
            // With no header in the wrapper, the table is loaded with only includewebsiteaccess=1,
            // so no sort, filter or page is sent.
            @__w.Write(LS.General.PathPrefix());
            // filterwrapper carries the wrapper id only when the reload came from typing
            // (filterSelected strictly 1); other reloads send it empty.
            @__w.Write("configuration/WebsiteAccessGroups.aspx?includewebsiteaccess=1\');\n    }\n    else " +
                    "{\n        var sort = header.attr(\'data-sort\');\n        var order = header.att" +
                    "r(\'data-order\');\n        var namefilter = header.find(\'.websiteAccessGroupsNameF" +
                    "ilter\').val();\n        var foundfilter = header.find(\'.websiteAccessGroupsFoundF" +
                    "ilter\').val();\n        var uacfilter = header.find(\'.websiteAccessGroupsUacFilte" +
                    "r\').val();\n        var includewebsiteaccess = header.attr(\'data-includewebsite" +
                    "access\');\n        var filterwrapper = filterSelected === 1 ? wrapper.attr(\'id\') :" +
                    " \'\';\n        var page = header.attr(\'data-page\');\n        var roleid = header." +
                    "attr(\'data-roleid\');\n        wrapper.load(\'");
            @__w.Write(LS.General.PathPrefix());
            // The three filter texts are URL-encoded; sort, order, page and role id are appended
            // as stored. The checkbox click stops propagation because the row handler itself
            // clicks the checkbox and would otherwise re-trigger it. setSelectedAccessGroups joins
            // the data-groupid values of checked rows, so groups 4 and 9 give "4,9". Paging adds
            // or subtracts 1 from data-page, so page 2 becomes 3 or 1. Select all sets every
            // checkbox and row class in the wrapper, then fills the field by searching the wrapper
            // rather than the form.
            @__w.Write("configuration/WebsiteAccessGroups.aspx?includewebsiteaccess=\' + includewebsiteacce" +
                    "ss + \'&sort=\' + sort + \'&order=\' + order + \'&namefilter=\' + encodeURIComponent(namefilter) + \'&foundf" +
                    "ilter=\' + encodeURIComponent(foundfilter) + \'&uacfilter=\' + encodeURIComponent(uacfilter) + \'&filterwrapper=\' + filterwrap" +
                    "per + \'&page=\' + page + \'&roleid=\' + roleid);\n    }\n}\n\n$(document).on(\'click" +
                    "\', \'.websiteAccessGroupsTable .websiteAccessGroupsCheckbox\', function (e) {\n    " +
                    "e.stopPropagation();\n    if ($(this).prop(\'checked\')) {\n        $(this).closest" +
                    "(\'tr\').addClass(\'selectedrow\');\n    }\n    else {\n        $(this).closest(\'tr\')." +
                    "removeClass(\'selectedrow\');\n    }\n    setSelectedAccessGroups($(this).closest(" +
                    "\'form\'));\n});\n\n$(document).on(\'click\', \'.websiteAccessGroupsTable tr\', fun" +
                    "ction () {\n    $(this).find(\'.websiteAccessGroupsCheckbox\').trigger(\'click\');\n});" +
                    "\n\nfunction setSelectedAccessGroups(form) {\n    var groups = \'\';\n    form.fin" +
                    "d(\'.websiteAccessGroupsCheckbox:checked\').each(function () {\n        if (groups " +
                    "!== \'\') groups += \',\';\n        groups += $(this).closest(\'tr\').attr(\'data-groupi" +
                    "d\');\n    });\n    form.find(\'.selectedAccesGroups\').val(groups);\n}\n\n$(documen" +
                    "t).on(\'click\', \'.prevAccessGroupsPage\', function (e) {\n    e.preventDefault();\n  " +
                    "  var wrapper = $(this).closest(\'div.dynamicTableWrapper\');\n    var header = wrap" +
                    "per.find(\'.fakeWebsiteAccessGroupsHeader\');\n    var newPage = parseInt(header.att" +
                    "r(\'data-page\')) - 1;\n    header.attr(\'data-page\', newPage);\n    ReloadWebsiteAccess" +
                    "Groups(wrapper);\n});\n\n$(document).on(\'click\', \'.nextAccessGroupsPage\', functio" +
                    "n (e) {\n    e.preventDefault();\n    var wrapper = $(this).closest(\'div.dynamicTabl" +
                    "eWrapper\');\n    var header = wrapper.find(\'.fakeWebsiteAccessGroupsHeader\');\n    v" +
                    "ar newPage = parseInt(header.attr(\'data-page\')) + 1;\n    header.attr(\'data-page\', " +
                    "newPage);\n    ReloadWebsiteAccessGroups(wrapper);\n});\n\n$(document).on(\'click" +
                    "\', \'.websiteAccessGroupsSelectAll\', function() {\n    var wrapper = $(this).closes" +
                    "t(\'div.dynamicTableWrapper\');\n    wrapper.find(\'.websiteAccessGroupsCheckbox\').pr" +
                    "op(\'checked\', $(this).prop(\'checked\'));\n    if ($(this).prop(\'checked\')) {\n      " +
                    "  wrapper.find(\'.websiteAccessGroupsTable tr\').addClass(\'selectedrow\');\n    }\n  " +
                    "  else {\n        wrapper.find(\'.websiteAccessGroupsTable tr\').removeClass(\'sele" +
                    "ctedrow\');\n    }\n    setSelectedAccessGroups(wrapper);\n});\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void @FrameworkInitialize() {
            // Base setup runs first, then the response type and render method are set, then the
            // dependencies stored by the constructor are attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation for the request collections, which is applied when they
            // are read.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

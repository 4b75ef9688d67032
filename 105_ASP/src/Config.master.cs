/*
 * Renders the configuration area's page frame inside the main.master layout. FrameworkInitialize
 * registers two builders. When run, each builder makes a placeholder holding the content page's
 * template, or a default, and hooks a custom render method. The head renderer does several things
 * in order: it turns off response caching, checks the current user for Permission.Configuration,
 * then writes the navigation stylesheet link, inline CSS and script references. Last it writes
 * inline script, with the navigation width, path prefix and menu height spliced into constant
 * fragments. The main renderer writes grouped navigation frames, per-server popups when there is
 * more than one scan server, and then the content page's own markup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers;
using LS.CustomControls;
using LS.DAL;
using LS.Enums;
using LS.Models.Cloud;
using Ralvorix.FeatureToggles;

/// <summary>
/// Master page for the configuration area.
/// </summary>
public class configuration_config_master : MasterPage
{
    /// <summary>
    /// Starts by closing the href attribute of the Navigation.css link opened in RenderHeadContent,
    /// so it must be written straight after the version query. It stops right after "margin-left: "
    /// so that a bare number can be written next, with StyleEnd supplying the "px;" unit.
    /// </summary>
    private const string StyleStart = "\" />\r\n\r\n    <style type=\"text/css\">\r\n\r\n        body {\r\n             \r\n        font-family: Arial, sans-serif;\r\n        font-size: 12px;\r\n        margin: 1px 0px 20px 0px;\r\n        color: #333333;\r\n        min-width: 1000px;\r\n        padding: 0;\r\n        margin: 0;\r\n        }\r\n        html {\r\n             padding: 0;\r\n             margin: 0;\r\n        }\r\n        \r\n        /* SITE CONTENT */\r\n        #contentSite {\r\n            position: static;\r\n            left: auto;\r\n            top: auto;\r\n            padding: 0px;\r\n            margin: 0px;\r\n                  \r\n            margin-left: ";

    /// <summary>
    /// Finishes the #contentSite rule that StyleStart left open, holds the remaining rules for the
    /// configuration pages, and closes the style element.
    /// </summary>
    private const string StyleEnd = "px;\r\n            margin-bottom: 10px;\r\n            border-top: none;\r\n            min-height: 575px;\r\n                         /*EDITTED*/\r\n            padding-left: 10px;\r\n            padding-bottom: 10px;\r\n            float: none;\r\n            width: auto;\r\n        }\r\n\r\n       h3{ \r\n    \r\n          \r\n            color: black;          \r\n            font-size: 12px;\r\n            font-weight: bold;\r\n            margin-left: -10px; \r\n\t\t\tpadding-left: 10px;     \r\n            text-align: left;\r\n            width: 100%;\r\n        }\r\n       \r\n\r\n        \r\n        /* PAGE TEST */\r\n        .content \r\n        {\r\n             float: left;\r\n            width: 100%;\r\n        }\r\n\r\n        .yourlicensetable {\r\n            float: left;\r\n        }\r\n\r\n        \r\n        .configcell {\r\n            background-color: white;\r\n           border-bottom: 1px dotted #E1E1E1;\r\n        }\r\n        .configblock {\r\n                width: 100%;\r\n            float: left;\r\n            padding: 0px;\r\n            margin-top: -13px;\r\n            padding-bottom: 10px;\r\n        \r\n}\r\n\r\n.btn img {\r\n    float: left;\r\n}\r\n.showdetails img {\r\n    float: left;\r\n}\r\na.scannow {\r\n    width: 75px;\r\n}\r\n#navigationLeft {\r\n    overflow-y: auto;\r\n    \r\n}\n\r\n/* UI SPINNER TIME */\r\n\r\n\r\n\r\n.ui-spinner {\r\n    display: inline-block;\r\n    overflow: hidden;\r\n    padding: 0;\r\n    position: relative;\r\n    vertical-align: middle; \r\n}\r\n\r\n.ui-spinner-input {\r\n    background: none repeat scroll 0 0 transparent;\r\n    border: medium none;\r\n    margin: 0.2em 22px 0.2em 0.4em;\r\n    padding: 0;\r\n    vertical-align: middle;\r\n}\r\n.ui-spinner-button {\r\n    cursor: default;\r\n    display: block;\r\n    font-size: 0.5em;\r\n    height: 50%;\r\n    margin: 0;\r\n    overflow: hidden;\r\n    padding: 0;\r\n    position: absolute;\r\n    right: 0;\r\n    text-align: center;\r\n    width: 16px;\r\n    z-index: 100;\r\n}\r\n.ui-spinner a.ui-spinner-button {\r\n    border-bottom: medium none;\r\n    border-right: medium none;\r\n    border-top: medium none;\r\n}\r\n.ui-spinner .ui-icon {\r\n    left: 0;\r\n    margin-top: -8px;\r\n    position: absolute;\r\n    top: 50%;\r\n}\r\n.ui-spinner-up {\r\n    top: 0;\r\n}\r\n.ui-spinner-down {\r\n    bottom: 0;\r\n}\r\nspan.ui-spinner {\r\n    background: none repeat scroll 0 0 transparent;\r\n}\r\n.ui-spinner .ui-icon-triangle-1-s {\r\n    background-position: -65px -16px;\r\n}    \r\n\r\n#actworkscan h5\r\n{\r\n    margin-top: 5px;    \r\n}\r\n\r\n.dottedCheckbox {\r\n    border-bottom: dotted 2px #FF6600;\r\n    cursor: help;\r\n}\r\n\r\n#categoriesBlock {\r\n    margin: 24px 0 0 0;\r\n}\r\n\r\n#categoryTitle {\r\n    margin: 0 0 12px 0;\r\n}\r\n\r\n    </style>";

    /// <summary>
    /// On ready it turns off jQuery ajax caching and keeps .configheader still horizontally by
    /// subtracting scrollLeft from its first left offset. It floats #contentSite left when
    /// .configtable is wider than #contentSite minus 50 px, then fires resize so the navigation
    /// height is set at once. The fragment ends inside a JavaScript string literal, where the path
    /// prefix is written before ScriptMiddle.
    /// </summary>
    private const string ScriptStart = "\r\n    <script type=\"text/javascript\">\r\n\r\n        $(document).ready(function () {\r\n            $.ajaxSetup({ cache: false });\r\n            var confhleft = parseInt($('.configheader').css('left'));\r\n\r\n            $(window).scroll(function () {\r\n                $('.configheader').css({ 'left': confhleft - $(this).scrollLeft() });\r\n            });\r\n\r\n            var w = $(\"#contentSite\").width() - 50;\r\n            var w2 = Math.max($(\".configtable\").width());\r\n            if (w < w2) $(\"#contentSite\").css(\"float\", \"left\"); //panic! let's float...\n\n            $(window).trigger('resize');\r\n        });\r\n\r\n        $(document).on('click', '.alteritemlanguages, .altertextlanguages', function (e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            StandardDialog('";

    /// <summary>
    /// Builds the dialog URL from the clicked element's class (as action), data-type and data-id. A
    /// reply with Error shows Emsg in the dialog's button pane and returns false. Otherwise, unless
    /// data-type is autoclosemessage, it writes AddedRows[0][0] into the row's first cell that has
    /// no img, no select and no dummy class. If AddedRows[0][1] is non-empty, it goes into the next
    /// non-dummy cell. The fragment ends inside parseInt(' so the menu height can be inserted.
    /// </summary>
    private const string ScriptMiddle = "configuration/HdConfigActions.aspx?action=' + $(this).attr('class') + '&type=' + $(this).attr('data-type') + '&id=' + $(this).attr('data-id'), 'Alter language data', function (data) {\r\n                var data = JSON.parse(data);\r\n                    if (data.Error) {\r\n                        $(\".ui-dialog-buttonpane .verror\").remove();\r\n                        $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>\" + data.Emsg + \"</span><br></div>\");\r\n\r\n                        return false;\r\n                    }\r\n                else {\r\n                    if (element.attr('data-type') != 'autoclosemessage') {\r\n                        var first = element.closest('tr').find('> td:first-child');\r\n                        while (first.find('img').length > 0 || first.hasClass('dummy') || first.find('select').length > 0) {\r\n                            first = first.next();\r\n                        }\r\n                        first.html(data.AddedRows[0][0]);\r\n                        if (data.AddedRows[0][1] != '') {\r\n                            first = first.next();\r\n                            while (first.hasClass('dummy')) first = first.next();\r\n                            first.html(data.AddedRows[0][1]);\r\n                        }\r\n                    }\r\n                }\r\n            });\r\n        });\n\n        $(window).resize(function () {\r\n            $('#navigationLeft').css('height', parseInt($(window).height()) - parseInt('";

    /// <summary>
    /// Completes the resize handler: the #navigationLeft height is the window height minus the menu
    /// height minus 16. For example, an 800 px window with a 100 px menu gives 684px.
    /// </summary>
    private const string ScriptEnd = "') - 16 + 'px');\r\n        });\r\n    </script>\r\n    ";

    /// <summary>
    /// Set by the Build methods below and null until those builders have run.
    /// </summary>
    protected ContentPlaceHolder HeadContent;
    protected ContentPlaceHolder MainContent;

    /// <summary>
    /// Registers the placeholder names in lower case and sets the virtual path this master answers
    /// to.
    /// </summary>
    public configuration_config_master()
    {
        AppRelativeVirtualPath = "~/configuration/Config.master";
        ContentPlaceHolders.Add("headcontent");
        ContentPlaceHolders.Add("maincontent");
    }

    /// <summary>
    /// Setting MasterPageFile here nests this master inside main.master. The two names passed to
    /// AddContentTemplate must match the placeholders that main.master exposes.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        MasterPageFile = "~/main.master";
        AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
        AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
    }

    /// <summary>
    /// Looks up the template that the content page supplied under the given id. If there is one, it
    /// is instantiated inside the new placeholder. If not, the defaultContent text is added as a
    /// literal. If defaultContent is also null, the placeholder stays empty. ContentTemplates is
    /// null when no content page supplied any templates, so that case falls through to the default.
    /// </summary>
    private ContentPlaceHolder CreatePlaceHolder(string id, string defaultContent)
    {
        var placeHolder = new ContentPlaceHolder();
        placeHolder.TemplateControl = this;
        placeHolder.ID = id;

        ITemplate template = ContentTemplates != null ? (ITemplate)ContentTemplates[id] : null;
        if (template != null)
            InstantiateInContentPlaceHolder(placeHolder, template);
        else if (defaultContent != null)
            placeHolder.Controls.Add(new LiteralControl(defaultContent));

        return placeHolder;
    }

    /// <summary>
    /// The placeholder is added as the container's only child before SetRenderMethodDelegate. The
    /// delegate replaces normal child rendering, so RenderHeadContent has to render Controls[0]
    /// itself.
    /// </summary>
    private void BuildHeadContent(Control container)
    {
        HeadContent = CreatePlaceHolder("HeadContent", "\r\n    ");
        container.Controls.Add(HeadContent);
        container.SetRenderMethodDelegate(RenderHeadContent);
    }

    /// <summary>
    /// A null default means the main region stays empty when the content page gives no MainContent
    /// template.
    /// </summary>
    private void BuildMainContent(Control container)
    {
        MainContent = CreatePlaceHolder("MainContent", null);
        container.Controls.Add(MainContent);
        container.SetRenderMethodDelegate(RenderMainContent);
    }

    /// <summary>
    /// The HTML-encoded web version is appended as the query string of asset URLs. Each release
    /// then gets new URLs, so browsers do not reuse cached files from an older version.
    /// </summary>
    private static string Version()
    {
        return HttpUtility.HtmlEncode(General.GetWebversion(false));
    }

    /// <summary>
    /// The file argument is expected to end with "?" so that Version() becomes its query string;
    /// each call in RenderHeadContent passes such a name.
    /// </summary>
    private static void WriteScriptReference(HtmlTextWriter writer, string file)
    {
        writer.Write("\r\n    <script src=\"");
        writer.Write(General.PathPrefix());
        writer.Write(file);
        writer.Write(Version());
        writer.Write("\" type=\"text/javascript\"></script>");
    }

    /// <summary>
    /// The no-cache headers and the permission check come before anything else in the head region
    /// is produced. The stylesheet, scripts and content page head markup are written only after the
    /// check has run.
    /// </summary>
    private void RenderHeadContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n    ");
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        User.Current().CheckRoleRedirect(Permission.Configuration);

        writer.Write("\r\n\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
        writer.Write(General.PathPrefix());
        writer.Write("css/Navigation.css.aspx?");
        writer.Write(Version());
        writer.Write(StyleStart);
        // The left margin is the navigation width plus 10, leaving a 10 px gap. For example, a
        // width of 200 gives "margin-left: 210px".
        writer.Write(HttpUtility.HtmlEncode((General.GetNavigationLeftWidth() + 10).ToString()));
        writer.Write(StyleEnd);

        // Scripts load in the order listed here, and all of them come before the inline script
        // written next.
        WriteScriptReference(writer, "js/globalize.js?");
        WriteScriptReference(writer, "js/jquery.jeditable.js?");
        WriteScriptReference(writer, "js/ConfigTable.js.aspx?");
        WriteScriptReference(writer, "js/jquery.dataTables.Tomextensions.js?");
        WriteScriptReference(writer, "js/JSON2.js?");

        // The path prefix lands inside the JavaScript string literal that ScriptStart left open,
        // so the dialog URL is relative to the site root.
        writer.Write(ScriptStart);
        writer.Write(General.PathPrefix());
        writer.Write(ScriptMiddle);
        // The menu height is written inside parseInt('...'), so it must stay a plain number for
        // the resize handler to compute a valid height.
        writer.Write(HttpUtility.HtmlEncode(General.GetMenuHeight().ToString()));
        writer.Write(ScriptEnd);

        // Controls[0] is the HeadContent placeholder added in BuildHeadContent. It is rendered
        // after the master's own styles and scripts, so the content page's head markup can build
        // on them or override them.
        container.Controls[0].RenderControl(writer);
        writer.Write("\r\n    \r\n\r\n    \r\n\r\n");
    }

    /// <summary>
    /// Maps each server name to the prefix, the page and the URL-encoded name. For example, "SRV 1"
    /// with "Configuration/ServerLog/Default.aspx?server=" ends in "server=SRV+1". ToDictionary
    /// throws if two rows share a Servername or if a Servername is null.
    /// </summary>
    private static Dictionary<string, string> ServerLinks(DataTable servers, string page)
    {
        return servers.AsEnumerable().ToDictionary(
            row => row.Field<string>("Servername"),
            row => General.PathPrefix() + page + HttpUtility.UrlEncode(row.Field<string>("Servername")));
    }

    /// <summary>
    /// Master is cast to main, so this throws if the parent master is of another type. The cloud
    /// configuration and the scan server table both come from that parent.
    /// </summary>
    private void RenderMainContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n\r\n    ");
        var cloudConfigurationController = new CloudConfigurationController(new CloudConfigurationRepository());
        var master = (main)Master;
        var cloudConfig = master.CloudConfigOverView;
        // When there is no cloud configuration, "#" is used as the site name for the cloud links
        // built with GetCloudUrl below.
        string cloudSite = cloudConfig == null ? "#" : cloudConfig.SiteName;
        // When this is true, three links get a PopupId so that they open a per-server list. The
        // popups with those same IDs are rendered further down under the same row-count condition.
        bool multipleServers = master.ScanServers.Rows.Count > 1;

        writer.Write("\r\n    <div id=\"navigationLeft\">\r\n        ");
        // HtmlTextWriter.Write(object) writes the control's ToString() result, so each frame's
        // markup comes from that conversion. Its properties are computed fresh on every request.
        writer.Write(new NavigationFrameControl
        {
            Text = "Installation settings",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl { ID = "license", Image = "license_key.png", Text = "Your Ralvorix license", Link = General.PathPrefix() + "Configuration/" },
                new NavigationLinkControl { ID = "inventoryHost", Image = "Cloud-Scanning-Icon-48x48.png", Text = "Link with Cloud site", Link = General.PathPrefix() + "Configuration/LinkWithCloudSite" },
                new NavigationLinkControl
                {
                    ID = "getLatestSoftware",
                    Image = "update.png",
                    Text = "Get latest software",
                    Link = "https://www.ralvorix.com/update.aspx?s=" + General.GetLowestServiceVersion() + "&ws=" + General.GetWebversion(false),
                    ExtraAttributes = new Dictionary<string, string> { { "target", "_blank" } }
                },
                new NavigationLinkControl
                {
                    ID = "autoUpdate",
                    Image = "refresh.png",
                    Text = "Auto-update",
                    Link = General.PathPrefix() + "Configuration/AutoUpdate/Default.aspx",
                    IsNew = true,
                    IsNewText = "Beta",
                    SpecialRequirements = General.ShowAutoUpdate()
                }
            }
        });

        writer.Write("\r\n\r\n        ");
        // The SSO and MFA links share one icon and both depend on the cloud awareness toggle. Rel
        // carries the CloudInfoType id next to the cloudInfo CSS class.
        writer.Write(new NavigationFrameControl
        {
            Text = "Security settings",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl { ID = "hdusers", Image = "user2.png", Text = "User access & roles", Link = General.PathPrefix() + "Configuration/HelpdeskUsers" },
                new NavigationLinkControl { ID = "webaccess", Image = "page_white_world.png", Text = "Website settings", Link = General.PathPrefix() + "Configuration/WebUsers" },
                new NavigationLinkControl { ID = "privacyoptions", Image = "shield.png", Text = "Privacy settings", Link = General.PathPrefix() + "Configuration/PrivacyOptions" },
                new NavigationLinkControl
                {
                    Text = "SSO settings",
                    Image = "lock_login.png",
                    IsCloud = true,
                    Rel = CloudInfoType.Sso.Id.ToString(),
                    CssClass = "cloudInfo",
                    Link = CloudInfoType.Sso.GetCloudUrl(cloudSite),
                    SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled
                },
                new NavigationLinkControl
                {
                    Text = "MFA settings",
                    Image = "lock_login.png",
                    IsCloud = true,
                    Rel = CloudInfoType.Mfa.Id.ToString(),
                    CssClass = "cloudInfo",
                    Link = CloudInfoType.Mfa.GetCloudUrl(cloudSite),
                    SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled
                }
            }
        });

        writer.Write("\r\n\r\n        ");
        // The whole frame is gated on cloud awareness, not just the single link.
        writer.Write(new NavigationFrameControl
        {
            Text = "Integrations & API",
            Permission = Permission.Configuration,
            SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl
                {
                    // Unlike the other cloud links, this one gets an extra " LocalInfo" class when
                    // there is no cloud configuration, and it passes null rather than "#" to
                    // GetIntegrationUrl.
                    Text = "Integrations",
                    Image = "cloudcomp16_orange.png",
                    IsNew = FeatureToggle.IntegrationsPage.IsEnabled,
                    Rel = CloudInfoType.Integrations.Id.ToString(),
                    CssClass = "cloudInfo" + (cloudConfig == null ? " LocalInfo" : string.Empty),
                    Link = General.GetIntegrationUrl(cloudConfig == null ? null : cloudConfig.SiteName),
                    ID = "integrations"
                },
                new NavigationLinkControl
                {
                    Text = "Public API",
                    Image = "cloudcomp16_orange.png",
                    IsCloud = true,
                    Rel = CloudInfoType.PublicApi.Id.ToString(),
                    CssClass = "cloudInfo",
                    Link = CloudInfoType.PublicApi.GetCloudUrl(cloudSite)
                }
            }
        });

        writer.Write("\r\n\r\n        ");
        writer.Write(new NavigationFrameControl
        {
            Text = "Scanning setup",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl
                {
                    // This link is tied to the productivity displays toggle and carries its own
                    // CSS class, unlike the others in this frame.
                    ID = "ScanningSetupGeneral",
                    CssClass = "scanningsetupgeneralmenuleft",
                    Image = "setup.png",
                    Text = "General",
                    Link = General.PathPrefix() + "Configuration/ScanningSetupGeneral",
                    SpecialRequirements = FeatureTogglesProvider.IsProductivityDisplaysEnabled
                },
                new NavigationLinkControl
                {
                    ID = "serveroptions",
                    Image = "server.png",
                    Text = "Server options",
                    Link = General.PathPrefix() + "Configuration/ServerOptions",
                    PopupId = multipleServers ? "serveroptionstblleft" : string.Empty
                },
                new NavigationLinkControl
                {
                    ID = "serverlog",
                    Image = "serverlog.png",
                    Text = "Server log",
                    Link = General.PathPrefix() + "Configuration/ServerLog",
                    PopupId = multipleServers ? "serverlogstblleft" : string.Empty,
                    CypressAttribute = "configuration-serverlog"
                },
                new NavigationLinkControl
                {
                    ID = "scripts",
                    Image = "database.png",
                    Text = "Database tables",
                    Link = General.PathPrefix() + "Configuration/DatabaseOptions",
                    Permission = Permission.DatabaseScripts,
                    CypressAttribute = "configuration-databasetables"
                },
                new NavigationLinkControl
                {
                    ID = "hubLinksOverview",
                    Image = "link16.png",
                    Text = "Discovery Hub Links",
                    Link = General.PathPrefix() + "Configuration/HubLinkOverview",
                    SpecialRequirements = FeatureTogglesProvider.IsSyncOtDataToClassicEnabled && !cloudConfigurationController.GetHasCloudConfiguration()
                }
            }
        });

        writer.Write("\r\n\r\n        ");
        writer.Write(new NavigationFrameControl
        {
            Text = "Asset management",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl { ID = "assetgroups", Image = "tag_green.png", Text = "Asset groups", Link = General.PathPrefix() + "Configuration/AssetGroups" },
                new NavigationLinkControl { ID = "assetpages", Image = "page_white_wrench.png", Text = "Asset pages", Link = General.PathPrefix() + "Configuration/AssetPages" },
                new NavigationLinkControl { ID = "userpages", Image = "user.png", Text = "User pages", Link = General.PathPrefix() + "Configuration/UserPages" },
                new NavigationLinkControl { ID = "assetmap", Image = "mapping.png", Text = "Asset mapping", Link = General.PathPrefix() + "Configuration/AssetMapping" },
                new NavigationLinkControl { ID = "relationalmap", Image = "relationalmapping.png", Text = "Relational mapping", Link = General.PathPrefix() + "Configuration/RelationalMapping" },
                new NavigationLinkControl { ID = "widgets", Image = "widget.png", Text = "Widgets", Link = General.PathPrefix() + "Configuration/Widgets" }
            }
        });

        writer.Write("\r\n\r\n        ");
        writer.Write(new NavigationFrameControl
        {
            Text = "Reports & alerts",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl { ID = "dashboardrep", Image = "alertreport.png", Text = "Report options", Link = General.PathPrefix() + "Configuration/Reports" },
                new NavigationLinkControl
                {
                    ID = "emailalerts",
                    Image = "email_error.png",
                    Text = "E-mail alerts",
                    Link = General.PathPrefix() + "Configuration/Emailalerts",
                    PopupId = multipleServers ? "Emailalertstblleft" : string.Empty
                },
                new NavigationLinkControl { ID = "notifications", Image = "bell_bright.png", Text = "In-app notifications", Link = General.PathPrefix() + "Configuration/Notifications" }
            }
        });

        writer.Write("\r\n\r\n        ");
        writer.Write(new NavigationFrameControl
        {
            Text = "Helpdesk settings",
            Permission = Permission.Configuration,
            Links = new NavigationLinkControl[]
            {
                new NavigationLinkControl { ID = "hdmainpage", Image = "bank--pencil.png", Text = "News page", Link = General.PathPrefix() + "configuration/MainPage" },
                new NavigationLinkControl { ID = "hdsetup", Image = "setup.png", Text = "General settings", Link = General.PathPrefix() + "configuration/HelpdeskSetup" },
                new NavigationLinkControl { ID = "hdemail", Image = "email_edit.png", Text = "E-mail settings", Link = General.PathPrefix() + "configuration/HelpdeskEmail" },
                new NavigationLinkControl { ID = "hdcontent", Image = "layout.png", Text = "Ticket content", Link = General.PathPrefix() + "configuration/TicketContent" },
                new NavigationLinkControl { ID = "hdlook", Image = "palette.png", Text = "Look & feel", Link = General.PathPrefix() + "configuration/HelpdeskLook" },
                new NavigationLinkControl { ID = "hdapi", Image = "multigear.png", Text = "Ticket API", Link = General.PathPrefix() + "configuration/Api/HelpdeskApi.aspx" },
                new NavigationLinkControl { ID = "tickettransfer", Image = "link-comp.png", Text = "Import tickets", Link = General.PathPrefix() + "configuration/TicketTransfer/TicketTransfer.aspx" },
                new NavigationLinkControl
                {
                    ID = "translations",
                    Image = "translate.png",
                    Text = "Translations",
                    Link = General.PathPrefix() + "configuration/Translations/Translations.aspx",
                    CypressAttribute = "configuration-translations"
                }
            }
        });

        writer.Write("\r\n    </div>    \r\n        \r\n        ");
        // This uses the same more-than-one-row test as multipleServers. Each popup ID has to equal
        // the PopupId set on its link above, or that link has no list to open.
        if (master.ScanServers.Rows.Count > 1)
        {
            writer.Write(new NavigationPopupControl
            {
                ID = "serverlogstblleft",
                Image = "serverlog.png",
                Links = ServerLinks(master.ScanServers, "Configuration/ServerLog/Default.aspx?server=")
            });
            writer.Write("\r\n\r\n            ");
            writer.Write(new NavigationPopupControl
            {
                ID = "serveroptionstblleft",
                Image = "server.png",
                Links = ServerLinks(master.ScanServers, "Configuration/ServerOptions/Default.aspx?server=")
            });
            writer.Write("\r\n\r\n            ");
            writer.Write(new NavigationPopupControl
            {
                ID = "Emailalertstblleft",
                Image = "email_error.png",
                Links = ServerLinks(master.ScanServers, "Configuration/Emailalerts/Default.aspx?server=")
            });
            writer.Write("\r\n        ");
        }

        writer.Write("\r\n        \r\n             \r\n        \r\n        <div id=\"contentSite\">\r\n          \r\n            ");
        // Controls[0] is the MainContent placeholder. It is wrapped in #contentSite, whose left
        // margin comes from the inline style, and a clearing div follows it so floated content
        // stays inside the wrapper.
        container.Controls[0].RenderControl(writer);
        writer.Write("\r\n         <div class=\"clear\"></div>    \r\n         </div>\r\n    \r\n");
    }
}

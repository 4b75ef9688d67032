/*
 * Serves the deployment package share page inside the Deployment master page, with a fixed title
 * in the head and a main section written straight to the output at render time. The constructor
 * records the page's file dependencies once per process in static fields. FrameworkInitialize then
 * builds the control tree, attaches those dependencies and turns on request validation. The main
 * section reads the inherited members hasherror, Settings, PackageShare and IprangeLocations, and
 * branches on the current user's SITE_CONFIGURATION and MANAGE_DEPLOYMENT roles. It writes the
 * settings form and tables only when the request carries no "action" value.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Adaptive;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.HtmlControls;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data;
    
    
    /// <summary>
    /// Inherits its data members and the deployment_PackageShares behaviour from the base class.
    /// Implementing IHttpHandler lets ASP.NET route requests for PackageShares.aspx straight to an
    /// instance of this class.
    /// </summary>
    public class deployment_packageshares_aspx : global::deployment_PackageShares, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain. It becomes true
        /// only after __fileDependencies has been assigned, so later constructors skip rebuilding
        /// the list.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the object returned by GetWrappedFileDependencies. FrameworkInitialize hands the
        /// same object to every instance instead of rebuilding it per request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public deployment_packageshares_aspx() {
            this.AppRelativeVirtualPath = "~/deployment/PackageShares.aspx";
            // Only the first instance in the process builds the dependency list; every later
            // request reuses the stored result.
            if ((deployment_packageshares_aspx.@__initialized == false)) {
                string[] dependencies;
                // The six entries are the page, the Deployment master named in __BuildControlTree
                // and main.master, each paired with its code file. Adding a master or code file to
                // the chain means growing this array to match.
                dependencies = new string[6];
                dependencies[0] = "~/deployment/PackageShares.aspx";
                dependencies[1] = "~/deployment/PackageShares.aspx.cs";
                dependencies[2] = "~/deployment/Deployment.master";
                dependencies[3] = "~/deployment/Deployment.master.cs";
                dependencies[4] = "~/main.master";
                dependencies[5] = "~/main.master.cs";
                deployment_packageshares_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                deployment_packageshares_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // Content templates receive a plain Control, so it is cast to IParserAccessor to add
            // children the way the page parser does.
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // The head placeholder gets only this literal title; no server logic runs for it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    <title>Deployment | PackageShares</title>\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // No child controls are built for the main placeholder. Instead __RenderContent2
            // writes its markup during the render phase, so every condition in it is evaluated per
            // request at render time, after the base class has had its lifecycle steps to fill its
            // data members.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main section as one stream of literal markup, interleaved with server-side
        /// conditions and HTML-encoded values. A condition decides whether a fragment, including
        /// the inline script's role-specific handlers, is emitted at all.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
 __w.Write("\n    <style type=\"text/css\">\n        ");
 // When hasherror is false, this CSS rule hides every element with class
 // iprangelocationsPasswordHash, which covers both the header and each row's password hash cell.
 if (!this.hasherror) { __w.Write("\n             #iprangelocations .iprangelocationsPasswordHash {\n                display: none;\n             } \n        "); 
} __w.Write("\n    </style>\n    ");
 // The request indexer searches the query string, form, cookies and server variables. If any of
 // them supplies "action", only the style block above is written. For example,
 // PackageShares.aspx?action=x yields no script, form or tables. The script sets up the location
 // table through MakeConfigtablesArray. Its column definition targets zero-based column 7, the
 // untitled 16-pixel column, and puts an edit link there.
 if (this.Request["action"] == null) { __w.Write("\n    <script type=\"text/javascript\">\n        var timout;\n        \n        window.tables = new Array();\n        $(document).ready(function () {\n            window.tables = MakeConfigtablesArray(\".configtableGO\", \"../configuration/Assetgroups/AssetgroupsActions.aspx\", {\n                \"aoColumnDefs\": [\n                    {\n                        \"mRender\": function () {\n                            var temp = $(\"<div/>\");\n                            var link = $(\"<a/>\", { href: \'#\'}).attr(\'id\', \'editLocation\');\n                            var img = $(\"<img />\", { src: \'");
 __w.Write(LS.General.PathPrefix()); 
// The edit link sits inside a table cell, so parents().eq(1) is the row. Its children at indices 2
// and 3 are the IP-range start and end cells.
__w.Write("images/edit.png\'}).addClass(\"left icon2\");\n                            img.appendTo(link);\n                            link.appendTo(temp);\n                            return temp.html();\n                        },\"aTargets\": [7]}\n            ]});\n            $(\"#sharesLink\").addClass(\"active\");\n            \n            $(document).on(\'click\',\'#editLocation\', function (event) {\n                event.preventDefault();\n                var startIP = $(this).parents().eq(1).children().eq(2).text();\n                var endIP = $(this).parents().eq(1).children().eq(3).text();\n\n                ");
 // The role check runs on the server and decides which click-handler body reaches the browser. A
 // user holding both roles gets the SITE_CONFIGURATION variant, and a user with neither gets a
 // handler that only reads the two addresses.
 if (LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write("\n                        StandardDialog(\"");
 __w.Write(LS.General.PathPrefix()); 
// On success the row is found by comparing AddedRows[0][5] and [6] with the current Realstart and
// Realend cells. Indices 0 to 4 then replace the name, start, end, share and username cells. If
// index 7 is "1", the seventh cell, the password hash column, gets the online icon.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=editIPLocation&startIP=\"+startIP+\"&endIP=\"+ endIP ,\"Edit IP range location\", function (data) {\n                        var r = $.parseJSON(data);\n\n                        if (r.Error) {\n                            $(\".ui-dialog-buttonpane .verror\").remove();\n                            $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n\n                            return false;\n                        }else{\n                            var row = $(\"#iprangelocations tbody\").children().filter(function() {\n                                if($(this).find(\"td[axis=\'Realstart\']\").html()== r.AddedRows[0][5] && $(this).find(\"td[axis=\'Realend\']\").html()== r.AddedRows[0][6]) {\n                                    return true;\n                                } else {\n                                    return false;\n                                }\n                            });\n                            row.find(\"td[axis=\'IPLocation\']\").html(r.AddedRows[0][0]);\n                            row.find(\"td[axis=\'Realstart\']\").html(r.AddedRows[0][1]);\n                            row.find(\"td[axis=\'Realend\']\").html(r.AddedRows[0][2]);\n                            row.find(\"td[axis=\'PackageShare\']\").html(r.AddedRows[0][3]);\n                            row.find(\"td[axis=\'ShareUsername\']\").html(r.AddedRows[0][4]);\n                            if(r.AddedRows[0][7] == \'1\') row.find(\"td:nth-child(7)\").html(\'<img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>\');\n                        }\n                    \n                        return true;\n                    });\n                ");
 } else if (LS.User.Current().IsInRole(LS.Enums.Permission.MANAGE_DEPLOYMENT)) { 
// This variant edits only share details, so it identifies the row by its data-locationid value
// rather than by its addresses.
__w.Write("\n                    var locationId = $(this).parents().eq(1).data(\'locationid\');\n\n                        StandardDialog(\"");
 __w.Write(LS.General.PathPrefix()); 
// Here AddedRows[0][3] carries the location id used to find the row, [0] and [1] fill share and
// username, and [2] equal to "1" sets the online icon.
__w.Write("deployment/PackageShareActions.aspx?action=editShareLocation&locationId=\" + locationId, \"Edit IP range location\", function (data) {\n                        var r = $.parseJSON(data);\n\n                        if (r.Error) {\n                            $(\".ui-dialog-buttonpane .verror\").remove();\n                            $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n\n                            return false;\n                        } else {\n                            var row = $(\"#iprangelocations tbody\").children().filter(function () {\n                                if ($(this).data(\'locationid\') == r.AddedRows[0][3]) {\n                                    return true;\n                                } else {\n                                    return false;\n                                }\n                            });\n                            row.find(\"td[axis=\'PackageShare\']\").html(r.AddedRows[0][0]);\n                            row.find(\"td[axis=\'ShareUsername\']\").html(r.AddedRows[0][1]);\n                            if (r.AddedRows[0][2] == \'1\') row.find(\"td:nth-child(7)\").html(\'<img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>\');\n                        }\n\n                        return true;\n                    });\n                ");
 } 
// A change of run mode is posted to DeploymentActions.aspx with the selected radio value. The
// response is not read, so the page shows no confirmation or error.
__w.Write("\n            });\n            \n            $(document).on(\"change\",\"[name=\'defaultRunType\']\", function () {\n                var value = $(this).val();\n                $.post(\"");
 __w.Write(LS.General.PathPrefix()); 
// The default share edit handler and the submit handler that follows are bound at script load
// rather than inside the document-ready callback. Delegated binding on document lets them work for
// elements written later in this response.
__w.Write("deployment/DeploymentActions.aspx\",{action:\'changeRunMode\',runMode:value});\n            });\n\n            $(\".info\").tooltip();\n\n        });\n        \n        $(document).on(\"click\", \"#editDefaultShare\",function(event) {\n            event.preventDefault();\n            StandardDialog(\"");
 __w.Write(LS.General.PathPrefix()); 
// AddedRows[0][0] and [1] hold the saved share and username, and [2] equal to "1" swaps the hash
// indicator. The #passhashlbl element exists only when the server wrote the hash row, and jQuery's
// html call does nothing when no element matches.
__w.Write("deployment/PackageShareActions.aspx?action=editshare\" ,\"Edit\", function (data) {\n                    var r = $.parseJSON(data);\n                    if (r.Error) {\n                        $(\".ui-dialog-buttonpane .verror\").remove();\n                        $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n                        return false;\n                    }else{\n                        var share = r.AddedRows[0][0];\n                        var name = r.AddedRows[0][1];\n                        if (r.AddedRows[0][2] == \'1\') $(\'#passhashlbl\').html(\'<img src=\"");
 __w.Write(LS.General.PathPrefix()); 
// After a successful save, the warning is replaced with the wording used when a share is already
// filled in, whichever wording was first written.
__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>\');\n                        $(\"#shareLbl\").html(share);\n                        $(\"#usernameLbl\").html(name);\n                        $(\".shareWarning\").html(\"For security reasons it is best to provide a user with only read-execute rights on the shared folder.<br/>Keep in mind that using an administrator account is a severe security risk! This password will be accessible to all users.\");\n                    }\n                    return true;\n                });\n        });\n\n        $(document).on(\"submit\", \"#serverform\",function (event) {\n            event.preventDefault();\n        });\n    </script>\n    <div class=\"configbartop\">Settings</div>\n    <div class=\"content\">\n        <strong style=\"margin-left: 10px\">Default run mode</strong>\n        <input type=\"radio\" name=\"defaultRunType\" data-testid=\"radio-defaultRunType-systemAccount\" id=\"localRbtn\" value=\"1\" style=\"margin-left: 10px\" ");
 // Value "1" or a database null checks the system account option, so an unset run mode defaults to
 // it. For DBNull, ToString returns an empty string, so the first test fails and the DBNull
 // comparison succeeds.
 __w.Write(HttpUtility.HtmlEncode(Settings["DeploymentRunMode"].ToString() == "1" || Settings["DeploymentRunMode"] == DBNull.Value ? "checked" : "")); 
__w.Write("/>\n        <label for=\"localRbtn\">System account</label>\n        <input type=\"radio\" name=\"defaultRunType\" data-testid=\"radio-defaultRunType-scanningCredentials\" id=\"systemRbtn\" value=\"2\" style=\"margin-left: 10px\" ");
 // Each of the three options compares the same setting against its own value, so at most one radio
 // button is written with "checked".
 __w.Write(HttpUtility.HtmlEncode(Settings["DeploymentRunMode"].ToString() == "2" ? "checked" : "")); 
__w.Write("/>\n        <label for=\"systemRbtn\">Scanning credentials</label>\n        <input type=\"radio\" name=\"defaultRunType\" data-testid=\"radio-defaultRunType-currentlyLoggedOn\" id=\"loggedOnRbtn\" value=\"3\" style=\"margin-left: 10px\" ");
 __w.Write(HttpUtility.HtmlEncode(Settings["DeploymentRunMode"].ToString() == "3" ? "checked" : "")); 
__w.Write("/>\n        <label for=\"loggedOnRbtn\">Currently logged on</label>\n        <img class=\"info\" src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/unknown16.png\" style=\"cursor: help; margin-left:10px;\" title=\"To deploy a package on an asset, the deploying server will need access to the selected asset(s). The server can either schedule the task to be deployed under the Windows system account, with a predefined Windows scanning credential or with the currently logged on user.\"/>\n    </div>\n    <div class=\"configbar\">Default package share <a href=\"https://community.vendor.example/t5/deploying-software-other-changes/deployment-requirements/ta-p/64326\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\n    <div class=\"content\">\n        ");
 // Both branches write the same span id and h3 class and differ only in wording: the short warning
 // when no share is configured, the fuller one otherwise.
 if (!LS.CF.DeploymentActions.IsShareFilledIn()) { 
__w.Write("\n            <span id=\"emptyShareWarning\" style=\"border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;\">\n                <img src=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("images/warning.gif\" style=\"vertical-align: top\"><h3 style=\"color: red; display: inline-block; margin: 0px 0px 5px 0px;\" class=\"shareWarning\">Provide an account with read-execute rights only on the shared folder. Using an administrator account is a severe security risk! This password will be accessible to all users.</h3>\n            </span>\n        ");
 } else { 
__w.Write("\n            <span id=\"emptyShareWarning\" style=\"border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;\">\n                <img src=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("images/warning.gif\" style=\"vertical-align: top\"><h3 style=\"color: red; display: inline-block; margin: 0px 0px 5px 0px;\" class=\"shareWarning\">For security reasons it is best to provide a user with only read-execute rights on the shared folder. <br/>Keep in mind that using an administrator account is a severe security risk! This password will be accessible to all users.</h3>\n            </span>     \n        ");
 } 
__w.Write("\n        <table id=\"defaultShareTbl\" cellspacing=\"0\">\n            <tr>\n                <td><label>Default package share</label></td>\n                <td style=\"text-align: right\"><label id=\"shareLbl\">");
 // Share and username are HTML-encoded because they come from stored configuration and are written
 // as label text.
 __w.Write(HttpUtility.HtmlEncode(this.PackageShare["DefaultPackageShare"])); 
__w.Write("</label></td>\n            </tr>\n            <tr>\n                <td><label>Share username</label></td>\n                <td style=\"text-align: right\"><label id=\"usernameLbl\">");
 __w.Write(HttpUtility.HtmlEncode(this.PackageShare["DefaultShareUsername"])); 
__w.Write("</label></td>\n            </tr>\n            ");
 // The hash row appears only when a password is stored and its key hash differs from the hash held
 // by the application's credential encryption object. This requires
 // Application["CredentialEncryption"] to hold an LS.CredentialEncryption. When the hashes match
 // or no password exists, no row and no #passhashlbl are written.
 if(this.PackageShare["DefaultSharePassword"].ToString() != "") { 
                if(this.PackageShare["DefaultShareKeyHash"].ToString() != ((LS.CredentialEncryption)Application["CredentialEncryption"]).credentialEncryptionHash.ToString()) { 
__w.Write("\n                <tr>\n                    <td><label>Password Hash</label></td>\n                    <td style=\"text-align: right\">\n                        <label id=\"passhashlbl\">\n                            <img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Packet share password and website hashes don\'t match.\"/>  \n                        </label>\n                    </td>\n                </tr>\n            ");
 	}
				} 
__w.Write("\n            <tr>\n                <td></td>\n                <td style=\"text-align: right\"><a href=\"#\" id=\"editDefaultShare\" class=\"btn\" data-cy=\"deployments-securityoptions-defaultpackageshare-edit\"><img src=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("images/edit.png\" width=\"16\" height=\"16\" style=\"margin-top: -2px;\"/>&nbsp;Edit</a>\n                </td>\n            </tr>\n        </table>\n    </div>\n    <div class=\"configbar\">IP address range locations</div>\n    <div class=\"content\">\n        ");
 // Only SITE_CONFIGURATION users see the tip and the button that opens the add-location form from
 // the asset group actions page.
 if (LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write("\n            <div style=\"border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;\">\n            <img src=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n            <span style=\"color: #3300FF\">IP Locations can be used to give your IP ranges and VLANs a unique name in reports and widgets.</span><br class=\"clear\" />\n            </div>\n            <br />\n            <a href=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation\"\n                class=\"btn AddForm\" title=\"Add IP range location\" rel=\"iprangelocations\" data-cy=\"deployments-securityoptions-addiprangelocation\">\n                <img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add IP range location</a><br />\n            <br />\n        ");
 } 
__w.Write("\n        <table id=\"iprangelocations\" cellspacing=\"0\" cellpadding=\"0\" class=\"configtable configtableGO\" style=\"float: inherit;\" data-cy=\"deployments-securityoptions-iprangelocations\">\n            <thead>\n                <tr>\n                    <th></th>\n                    <th>Location name</th>\n                    <th>IP-range start</th>\n                    <th>IP-range end</th>\n                    <th>Package share</th>\n                    <th>Share username</th>\n                    <th class=\"iprangelocationsPasswordHash\">Password hash</th>\n                    <th width=\"16\"></th>\n                    ");
 // This extra header column for the delete link is written under the same role check as the delete
 // cells in each row and in the dummy row, so header and body column counts stay equal.
 if (LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write("\n                        <th width=\"16\"></th>\n                    ");
 } 
__w.Write("\n                   </tr>\n                   </thead>\n                   <tbody>\n                   ");
 // One table row is written per IprangeLocations row. Its LocationID becomes the data-locationId
 // attribute that the MANAGE_DEPLOYMENT edit handler reads back.
 foreach (DataRow row in this.IprangeLocations.Rows) { 
__w.Write("\n                <tr data-locationId=\"");
 __w.Write(HttpUtility.HtmlEncode(row["LocationID"].ToString())); 
__w.Write("\">\n                    <td><img src=\"");
 __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix())); 
__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\n                    <td axis=\"IPLocation\" ");
 // The name cell is the only cell whose lock class depends on the role; every other data cell
 // always carries it.
 if (!LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write(" class=\"lock\" ");
 } 
__w.Write(">");
 __w.Write(HttpUtility.HtmlEncode(row["IPLocation"].ToString())); 
__w.Write("</td>\n                    <td axis=\"Realstart\" class=\"ipv4 required startip lock\">");
 __w.Write(HttpUtility.HtmlEncode(row["Realstart"].ToString())); 
__w.Write("</td>\n                    <td axis=\"Realend\" class=\"ipv4 required endip lock\">");
 __w.Write(HttpUtility.HtmlEncode(row["Realend"].ToString())); 
__w.Write("</td>\n                    <td axis=\"PackageShare\" class=\"lock\">");
 __w.Write(HttpUtility.HtmlEncode(row["PackageShare"].ToString())); 
__w.Write("</td>\n                    <td axis=\"ShareUsername\" class=\"lock\">");
 __w.Write(HttpUtility.HtmlEncode(row["ShareUsername"].ToString())); 
__w.Write("</td>\n                    <td class=\"lock iprangelocationsPasswordHash\" style=\"text-align: center\">");
 // Each row's indicator depends only on whether SharePassword is empty: empty shows the online
 // icon, anything else the mismatch icon. No key hash is compared here, unlike the default share
 // row.
 if (row["SharePassword"].ToString() == "") { 
__w.Write("<img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>");
 } else { 
__w.Write("<img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Packet share password and website hashes don\'t match.\"/>");
 } 
__w.Write("</td>\n                    <td style=\"text-align: center;\" class=\"lock\"></td>\n                    ");
 if (LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write("\n                    <td style=\"text-align: center;\" class=\"lock\"><a href=\"#\" rel=\"deliplocation\" class=\"table-action-deletelink\"><img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/delete16.png\" /></a></td>\n                    ");
 } 
__w.Write("\n                </tr>\n                ");
 } 
// After the data rows, one empty row with class dummy repeats the same cell layout and
// role-dependent delete cell, so its column count matches the real rows.
__w.Write("\n                <tr class=\"dummy\">\n                    <td><img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\n                    <td axis=\"IPLocation\" ");
 if (!LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write(" class=\"lock\" ");
 } 
__w.Write("></td>\n                    <td axis=\"Realstart\" class=\"ipv4 required lock \"></td>\n                    <td axis=\"Realend\" class=\"ipv4 required lock\"></td>\n                    <td axis=\"PackageShare\" class=\"lock\"></td>\n                    <td axis=\"ShareUsername\" class=\"lock\"></td>\n                    <td class=\"lock iprangelocationsPasswordHash\" style=\"text-align: center\"></td>\n                    <td style=\"text-align: center;\" class=\"lock\"></td>\n                    ");
 if (LS.User.Current().IsInRole(LS.Enums.Permission.SITE_CONFIGURATION)) { 
__w.Write("\n                    <td style=\"text-align: center;\" class=\"lock\"><a href=\"#\" rel=\"deliplocation\" class=\"table-action-deletelink\"><img src=\"");
 __w.Write(LS.General.PathPrefix()); 
__w.Write("images/delete16.png\" /></a></td>\n                    ");
 } 
__w.Write("\n                </tr>\n            </tbody>\n        </table>\n    </div>    \n");
 } 
}
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.deployment_packageshares_aspx @__ctrl) {
            // The master path is relative to this page's folder and must match the
            // Deployment.master entry in the dependency list.
            @__ctrl.MasterPageFile = "Deployment.master";

            @__ctrl.ResponseEncoding = "utf-8";

            // View state and event validation are switched off. The page script cancels submission
            // of #serverform and sends changes to separate action pages instead.
            @__ctrl.EnableViewState = false;

            @__ctrl.EnableEventValidation = false;

            // Culture is set before the content templates are registered and the body is rendered.
            @__ctrl.InitializeCulture();
    
            // The names HeadContent and MainContent must match content placeholders in the master
            // page, or the templates have nowhere to render.
            this.AddContentTemplate(@"HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
    
            this.AddContentTemplate(@"MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));

            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // These two literals are added to the page itself rather than to a content template.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: the base setup runs first, then the tree is built, then the shared
            // dependencies are attached. ValidateInput comes last, so later reads of request
            // collections, such as the action lookup during render, go through ASP.NET request
            // validation.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(deployment_packageshares_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same constant for every instance; ASP.NET uses this value to identify
            // the page type.
            return -916678127;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the Page pipeline, which runs FrameworkInitialize and the rest
            // of the lifecycle, including the delegated render of the main section.
            base.ProcessRequest(context);
        }
    }
}

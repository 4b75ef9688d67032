/*
 * Builds the scanning Credentials page as a Web Forms page handler that derives from
 * scanning_Credentials_Default. The constructor sets the page path and, guarded by a static flag,
 * computes the file dependency list once per application domain. FrameworkInitialize then builds
 * the control tree, attaches those dependencies and arms request validation. The tree registers
 * the HeadContent and MainContent templates, and each one installs a render delegate. The head
 * delegate writes the title, the inline script and the styles, and the body delegate writes the
 * loading overlay, action buttons, paging bars and the server-executed credential and mapping
 * lists. The script keeps a page number, sort column and sort order for each list in its own
 * variables, and reloads each list's holder by AJAX whenever a filter, a sort header, a paging
 * link or a successful edit changes what should be shown.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// scanning_credentials_default_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_credentials_default_aspx : global::scanning_Credentials_Default, System.Web.IHttpHandler {
        /// <summary>
        /// Static flag shared by every instance of this page type. The first constructor to run
        /// sets it after storing the dependency list, so later instances skip building that list
        /// again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the wrapped dependency list returned by GetWrappedFileDependencies. It is stored
        /// as a plain object and handed back unchanged to AddWrappedFileDependencies in
        /// FrameworkInitialize on every request.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// scanning_credentials_default_aspx Constructor
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_credentials_default_aspx() {
            // Runs on every instantiation, unlike the block below, so each page object knows its
            // own app-relative path before the framework initializes it.
            this.AppRelativeVirtualPath = "~/Scanning/Credentials/Default.aspx";
            // Only the first instance fills the static dependency list. Every later instance
            // reuses the stored value in FrameworkInitialize.
            if ((ASP.scanning_credentials_default_aspx.@__initialized == false)) {
                // The array size must equal the number of entries written below. It covers the
                // page, both master pages in its chain and the code file of each of these three.
                // Adding a master or a code file to the chain means adding an entry here and
                // enlarging the array.
                string[] dependencies = new string[6];
                dependencies[0] = "~/Scanning/Credentials/Default.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Scanning/Scanning.master";
                dependencies[4] = "~/Scanning/Scanning.master.cs";
                dependencies[5] = "~/Scanning/Credentials/Default.aspx.cs";
                // The paths are converted once into the wrapped form the page base class accepts,
                // and the result is kept in the static field so that each request can attach it
                // without reconverting.
                ASP.scanning_credentials_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the field is assigned, so an instance that sees the flag as true
                // also finds the list stored.
                ASP.scanning_credentials_default_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Build callback for the HeadContent template, wrapped in a CompiledTemplateBuilder inside
        /// __BuildControlTree. It adds no child controls. Instead it makes __RenderContent1 the
        /// container's render method, so the container's entire output is whatever that method
        /// writes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // After this call, rendering the container invokes __RenderContent1 with the
            // container's writer.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes the head section in one pass. It sets the no-cache headers, writes the title,
        /// then writes the script. Enum values and the path prefix are spliced into the script text
        /// at the points where it compares row types or builds URLs. The stylesheet comes last.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            
            #line 1 "..\..\Scanning\Credentials\Default.aspx"

    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

            
            #line default
            #line hidden
            // The script starts with the paging and sort state for both lists. credentialssort
            // starts at 2 and credentialsorder at asc, matching the query of the server-executed
            // credentials list, so the first AJAX refresh asks for the same order. The ready
            // handler hides the credentials table when its body holds a single row. The
            // new-credential path below clones the tr.dummy row and shows the table again. The
            // edit and add dialogs mark each failing field named in ReturnValues with verror and
            // replace any earlier error banner.
            @__w.Write("\r\n\r\n    <title>Credentials | Scanning</title>\r\n    <script type=\"text/javascript\">\r\n        \r\n        var mappingspage = 0;\r\n        var mappingssort = 0;\r\n        var mappingsorder = \"asc\";\r\n\r\n        var credentialspage = 0;\r\n        var credentialssort = 2;\r\n        var credentialsorder = \"asc\";\r\n\r\n        $(document).ready(function () {\r\n            window.tables = new Array();\r\n\r\n            $(\"#navigationLeft a#credentials\").addClass(\"active\");\r\n\r\n            if ($(\"#CredentialsTable tbody tr\").length === 1) $(\"#CredentialsTable\").hide();\r\n\r\n            $(document).on(\"click\", \".editcred\", function (event) {\r\n                event.preventDefault();\r\n                var row = $(this).closest(\"tr\");\r\n                var element = $(this);\r\n\r\n                StandardDialog(this.href + \"&id=\" + encodeURI(row.attr(\"id\")), element.attr('title'), function (data) {\r\n                    var r = $.parseJSON(data);\r\n                    if (r.Error) {\r\n                        $.each(r.ReturnValues, function (key, value) {\r\n                            $('#frmEditCredentials #' + key).addClass('verror');\r\n                        });\r\n                        $(\".ui-dialog-buttonpane .verror\").remove();\r\n                        $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\r\n\r\n\r\n                        return false;\r\n                    }\r\n                    RefreshCredentials(true);\r\n                });\r\n            });\r\n\r\n            $(document).on(\"click\", \"#CredentialsTable a.table-action-deletelink\", function (event) {\r\n                event.preventDefault();\r\n                var element = this;\r\n                var credType = $(this).closest('tr').attr('data-credtype');\r\n                CustomConfirmdialog('Are you sure you want to delete this credential?' + (credType === '");
            
            #line 78 "..\..\Scanning\Credentials\Default.aspx"
             // The enum is cast to int, so its number is written. The script compares this number
             // as a string with the row's data-credtype attribute. For this type and the next
             // three, the delete confirmation adds the warning about the associated scanning
             // target.
             @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialMappingType.Office365V2));

            
            #line default
            #line hidden
            @__w.Write("' || credType === '");
            
            #line 78 "..\..\Scanning\Credentials\Default.aspx"
                                              // Second of the four numeric type values that extend
                                              // the delete warning. It is written the same way, as
                                              // an integer inside the quoted comparison.
                                              @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialMappingType.IntuneV2));

            
            #line default
            #line hidden
            @__w.Write("' || credType === '");
            
            #line 78 "..\..\Scanning\Credentials\Default.aspx"
                                                                                     // Third numeric type value in the same comparison
                                                                                     // chain.
                                                                                     @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialMappingType.AzureActiveDirectory));

            
            #line default
            #line hidden
            @__w.Write("'  || credType === '");
            
            #line 78 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                       // Last of the four values. Any credential type
                                                                                                                       // outside these four gets the plain confirmation
                                                                                                                       // text with no added sentence.
                                                                                                                       @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialMappingType.EnterpriseJamf));

            
            #line default
            #line hidden
            // After a confirmed delete, the script posts to the link's href with the row id. On
            // success it reloads only the credentials list, and on failure it shows an alert. A
            // successful add reloads the mappings with RefreshMappings(true), which then also
            // reloads the credentials. Move Up and Move Down swap neighbouring list items and
            // trigger sortupdate, which saves the new order. Move Down stops at a
            // ui-state-disabled neighbour so no item passes one. The addCredential handler reads
            // the id and type cells of its row and replaces each space in the id with %20 before
            // appending both values to the URL.
            @__w.Write("' ? '<br/> This will also delete the associated scanning target.' : ''), function (data) {\r\n                    if (data) {\r\n                        var row = $(element).closest(\"tr\");\r\n                        $.post(element.href + \"&id=\" + row.attr(\"id\"), function (data) {\r\n                            RefreshCredentials(true);\r\n                        }).fail(function (error) {\r\n                            CustomAlert(\"Error while removing credential from database\", \"Error\", \"error\");\r\n                        });\r\n                    }\r\n                    else return false;\r\n                });\r\n            });\r\n\r\n\r\n            $(document).on(\"click\", \".addcred\", function (event) {\r\n                event.preventDefault();\r\n                StandardDialog(this.href, \"Add new credential\", function (data) {\r\n                    var d = $.parseJSON(data);\r\n\r\n                    if (d.Error) {\r\n                        $.each(d.ReturnValues, function (key, value) {\r\n                            $('#addcredfrm #' + key).addClass('verror');\r\n                        });\r\n                        $(\".ui-dialog-buttonpane .verror\").remove();\r\n                        $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + d.Emsg + \"</span><br></div>\");\r\n\r\n\r\n                        return false;\r\n                    }\r\n                    RefreshMappings(true);\r\n                });\r\n            });\r\n\r\n            /*///////////////////////////             \r\n            Sortable Credential lists\r\n            //////////////////////////*/\r\n\r\n            MakeSortable();\r\n\r\n\r\n\r\n            //Move Credential Up\r\n            $('.SortCredentialList .moveUp').on('click', function (event) {\r\n                event.preventDefault();\r\n                var current = $(this).parent();\r\n                current.prev().before(current); //Change Places\r\n                $(current.parent()).trigger('sortupdate'); //trigger update\r\n\r\n                //animation\r\n                current.effect(\"highlight\", 2000);\r\n\r\n\r\n            });\r\n            //Move Credential Down\r\n            $('.SortCredentialList .moveDown').on('click', function (event) {\r\n                event.preventDefault();\r\n                var current = $(this).parent();\r\n                //check if next isnot global \r\n                if (!current.next().hasClass(\"ui-state-disabled\")) {\r\n                    current.next().after(current); //Change Places\r\n                    $(current.parent()).trigger('sortupdate'); //trigger update\r\n                    current.effect(\"highlight\", 2000); //animation\r\n                }\r\n            });\r\n            $(\".SortCredentialList\").disableSelection(); //BUGFIX\r\n            //Disable ui-state-disabled links\r\n            $(\".ui-state-disabled a:not(.addCredential)\").hide();\r\n\r\n            /*////////////////////////////////////             \r\n            Buttons Sortable Credential lists\r\n            //////////////////////////////////*/\r\n\r\n            //Add Credential\r\n            $(document).on('click', '.addCredential', function (event) {\r\n                event.preventDefault();\r\n                var id = $(this).closest(\"tr\").find(\"td[axis='id']\").html();\r\n                var dit = this;\r\n                id = id.replace(/ /g, \"%20\"); //replace spaces by %20 .....\r\n                var mtype = $(this).closest(\"tr\").find(\"td[axis='type']\").data(\"value\");\r\n\r\n                var url = this.href;\r\n                url += \"&id=\" + id + \"&mtype=\" + mtype;\r\n\r\n                \r\n\r\n\r\n                if (mtype === \"");
            
            #line 259 "..\..\Scanning\Credentials\Default.aspx"
                 // Unlike the delete comparison above, this enum is not cast, so HtmlEncode writes
                 // its name text. The type cell's data value must therefore hold the enum name for
                 // this branch to match.
                 @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Up_Domain));

            
            #line default
            #line hidden
            // For this type, the currently assigned credential is sent as currentCred. It is taken
            // from the first list item's id, split on underscores, using the second part. For
            // example, an id of 500_17 gives 17. The same test chooses the dialog title, Change
            // Credential or Add Credential.
            @__w.Write("\") url += '&currentCred=' + $(this).closest('tr').find('.CredentialBlock ul li ').attr('id').split('_')[1];\r\n\r\n                //ADD credential\r\n                StandardDialog(url, mtype === \"");
            
            #line 263 "..\..\Scanning\Credentials\Default.aspx"
                                         // Same enum name as above, here selecting the dialog
                                         // title instead of the extra URL parameter.
                                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Up_Domain));

            
            #line default
            #line hidden
            // On success, each row in AddedRows becomes a clone of the list's first item with the
            // disabled class removed. Its id is a counter starting at 500, an underscore and the
            // credential id, for example 500_12 and then 501_15. The jQuery UI sortable serialize
            // step later reads the part after the underscore, and the currentCred lookup splits on
            // the same underscore. Element 0 of each row is the credential id, element 2 the
            // display text and element 6 the image file name.
            @__w.Write("\" ? 'Change Credential' : 'Add Credential', function (data) {\r\n                    data = jQuery.parseJSON(data);\r\n                    if (data.Error) {\r\n                        //CustomAlert(\"Error: \" + data.Emsg);\r\n\r\n                        $(\".ui-dialog-buttonpane .verror\").remove();\r\n                        $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + data.Emsg + \"</span><br></div>\");\r\n\r\n\r\n                        return false;\r\n                    }\r\n                    var teller = 500; // SET START ID @500 \r\n                    $(data.AddedRows).each(function () {\r\n                        var ul = $(dit).parent().prev().find('ul');\r\n\n                        var original = ul.find('li:first-child');\r\n                        var newLi = original.clone();\r\n\r\n                        newLi.removeClass(\"ui-state-disabled\");\r\n                        newLi.attr(\"id\", teller++ + \"_\" + this[0]); //set ID\r\n                        newLi.find('.litypeimg').attr(\"src\", \"");
            
            #line 286 "..\..\Scanning\Credentials\Default.aspx"
                                                // The prefix is written without encoding, directly
                                                // in front of images/, so the cloned item's icon
                                                // path is built from it.
                                                @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The new item is prepended, so it goes to the top of the list and the top priority.
            // The credential id is stored as a credname class, which Checkcredinuse looks for, and
            // as the rel attribute of the delete link, which the liDelete handler reads.
            @__w.Write("images/\" + this[6]); //SET IMAGE\r\n                        newLi.find(\".liText\").html(this[2]); //set TEXT\r\n                        newLi.find(\".liText\").addClass(\"credname\" + this[0]); //addclassID\r\n                        newLi.find(\".liDelete\").attr(\"rel\", this[0]); //addclassID\r\n                        newLi.show();\r\n\r\n                        ul.prepend(newLi); //Add new LI\n                        if (mtype === \"");
            
            #line 292 "..\..\Scanning\Credentials\Default.aspx"
                     // Same enum name test. When it matches, the original first item is removed
                     // after the clone is prepended, so this type ends up with a replaced
                     // credential instead of an added one.
                     @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Up_Domain));

            
            #line default
            #line hidden
            // The new item's action links are shown and its add link is hidden. The sixth cell of
            // the matching row in the credentials table then gets the online image, marking that
            // credential as in use without reloading the table.
            @__w.Write("\") {\n                            original.remove();\r\n                        }\r\n                        $(newLi).find(\"a\").show(); //show links  \r\n                        newLi.find(\".addCredential\").hide();\r\n\r\n                        //search cred and set to \"in use\"\r\n                        //Serverside in use??????\r\n                        $(\"#CredentialsTable tr#\" + this[0]).find(\"td:nth-child(6)\").html(\"<img style='margin: 0 auto;' src='");
            
            #line 300 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                  // Prefix for the in-use image path written into the
                                                                                                  // credentials table cell.
                                                                                                  @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Emsg set to new credential is read as a signal here, not as an error. The dummy row
            // is cloned and filled from the first AddedRows entry: element 0 becomes the row id,
            // and elements 1 to 3 fill cells 2 to 4. Element 1 also names the 16-pixel type icon
            // under ../../images/, a relative path that does not use the prefix.
            @__w.Write("images/online.png'>\");\r\n\r\n                    });\r\n\r\n                    //IF NEW CREDENTIAL ALSO ADD TO CRED TABLE\r\n\r\n                    if (data.Emsg == \"new credential\") {\r\n                        var newrow = $(\"#CredentialsTable tr.dummy\").clone();\r\n                        newrow.removeClass(\"dummy\");\r\n                        newrow.attr(\"id\", data.AddedRows[0][0]);\r\n                        $(\"td:nth-child(1) img\", newrow).attr(\"src\", \"../../images/\" + data.AddedRows[0][1] + \"16.png\");\r\n                        $(\"td:nth-child(2)\", newrow).html(data.AddedRows[0][1]);\r\n                        $(\"td:nth-child(3)\", newrow).html(data.AddedRows[0][2]);\r\n                        $(\"td:nth-child(4)\", newrow).html(data.AddedRows[0][3]);\r\n                        $(\"td:nth-child(5)\", newrow).html(\"<img style='margin: 0 auto;' src='");
            
            #line 312 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                       // Prefix for the online image placed in the fifth
                                                                                                       // cell of the cloned credentials row.
                                                                                                       @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Refreshing the sortable makes it pick up the cloned item. Triggering sortupdate then
            // posts the new order to the server. In the unassign handler, the credential id comes
            // from the delete link's rel attribute, and the row's id and type cells supply the
            // other parameters of the URL.
            @__w.Write("images/online.png'>\");\r\n                        $(\"#CredentialsTable tbody\").append(newrow);\r\n                        $(\"#CredentialsTable\").show();\r\n                    }\r\n\r\n                    $(dit).parent().prev().find(\".SortCredentialList\").sortable(\"refresh\"); //REFRESH SORTABLE\r\n                    $(dit).parent().prev().find(\".SortCredentialList\").trigger(\"sortupdate\"); //REFRESH SORTABLE\r\n                });\r\n            });\r\n            //Delete Credential (sortable LI)\r\n            $(document).on('click', '.liDelete', function (event) {\r\n                event.preventDefault();\r\n                var element = this;\r\n                CustomConfirmdialog('Are you sure you want to unassign this credential?', function (data) {\r\n                    if (data) {\r\n                        //POST DELETE\r\n                        var id = $(element).closest(\"tr\").find(\"td[axis='id']\").html();\r\n\r\n\r\n                        var CredID = element.rel;\r\n\r\n                        var mtype = $(element).closest(\"tr\").find(\"td[axis='type']\").data(\"value\");\r\n\r\n                        var type = getCredentialMappingType(mtype);\r\n\r\n                        var li = $(element).closest(\"li\");\r\n                        var varUrl = \"&type=\" + mtype;\r\n                        varUrl += \"&id=\" + id;\r\n                        varUrl += \"&CredID=\" + CredID;\r\n                        $.post(\"");
            
            #line 336 "..\..\Scanning\Credentials\Default.aspx"
                             // Prefix for the action page that receives the unassign request.
                             @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The list item is removed only after the post succeeds, followed by a credentials
            // reload with RefreshCredentials(true), which reloads the mappings too. The clear
            // handler posts to the link and, on success, marks its row with problemrow and
            // replaces the login cell text. The import button appends a DialogLoader div and loads
            // the import form into it.
            @__w.Write("Scanning/Credentials/credentialsactions.aspx?action=DeleteAssignedCred\" + varUrl, \"\", function (data) {\r\n                            //On success\r\n                            li.remove();\r\n                            RefreshCredentials(true);\r\n                        }).fail(function (data) {\r\n                            //on error\r\n                            CustomAlert(\"Error while deleting from the database\", \"Error\", \"error\");\r\n                        });\r\n                    }\r\n                    else return false;\r\n                });\r\n            });\r\n\r\n            //Clear credentials\r\n\r\n            $(document).on('click', 'a.clearglob', function (event) {\r\n                event.preventDefault();\r\n                var element = this;\r\n                CustomConfirmdialog('Are you sure you want to clear this credential?', function (data) {\r\n                    if (data) {\r\n                        $.post(element.href, function (data) {\r\n                            $(element).closest(\"tr\").addClass(\"problemrow\");\r\n                            $(element).closest(\"tr\").find(\"td.login\").html(\"<span style='color: rgb(255, 0, 0);'>no login assigned</span>\");\r\n                        });\r\n                    }\r\n                    else return false;\r\n                });\r\n            });\r\n\r\n            $(\"#importBtn\").on(\"click\", function (e) {\r\n                e.preventDefault();\r\n                $(\"body\").append(\"<div id='DialogLoader'></div>\");\r\n                $(\"#DialogLoader\").load(\"");
            
            #line 356 "..\..\Scanning\Credentials\Default.aspx"
                                    // Prefix for the action page that returns the import form
                                    // loaded into DialogLoader.
                                    @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Close and Cancel both destroy the dialog and remove DialogLoader, so the next click
            // can append a new div with the same id. OK submits #importForm, which comes from the
            // loaded content. The ready handler ends by computing both paging titles from the
            // server-rendered lists. MakeSortable excludes ui-state-disabled items from dragging
            // and must run again whenever a list is reloaded. The sortupdate handler is delegated
            // from the document, so it also covers lists loaded later, and it serializes the order
            // of the list that triggered it.
            @__w.Write("Scanning/Credentials/credentialsactions.aspx?action=loadimportcredentials\", function () {\r\n                    $(\"#DialogLoader\").dialog({\r\n                        maxHeight: $(window).height(),\r\n                        modal: \"true\",\r\n                        title: \"Import\",\r\n                        width: \"450px\",\r\n                        resizable: false,\r\n                        close: function () {\r\n                            $(\"#DialogLoader\").dialog('destroy');\r\n                            $(\"#DialogLoader\").remove();\r\n                        },\r\n                        buttons: {\r\n                            \"OK\": function () {\r\n                                $(\"#importForm\").submit();\r\n                            },\r\n                            \"Cancel\": function () {\r\n                                $(\"#DialogLoader\").dialog('destroy');\r\n                                $(\"#DialogLoader\").remove();\r\n                            }\r\n                        }\r\n                    });\r\n                });\r\n            });\r\n\r\n            setCredentialsTitle();\r\n            setMappingsTitle();\r\n        });\r\n\r\n        function MakeSortable() {\r\n            //sortable List\r\n            $(\".SortCredentialList\").sortable({\r\n                placeholder: \"ui-state-highlight\",\r\n                items: \"li:not(.ui-state-disabled)\",\r\n                zIndex: 5,\r\n                beforeStop: function (event, ui) {\r\n                    $(ui.item).effect(\"highlight\", 2000); //animation\r\n                }\r\n            });\r\n        }\r\n\r\n        //Sortable Credentials Save to DB after sortupdate\r\n        $(document).on('sortupdate', '.SortCredentialList', function (event, ui) {\r\n            var orderCredID = $(this).sortable(\"serialize\");\r\n            var DomainName = $(this).closest('tr').find('td[axis=\"id\"]').html();\r\n            \r\n            var mtype = $(this).closest('tr').find('td[axis=\"type\"]').data(\"value\");\r\n\r\n            \r\n            if (!mtype) mtype = 'All';\r\n\r\n            //save to DB\r\n            $.post(\"");
            
            #line 409 "..\..\Scanning\Credentials\Default.aspx"
                 // Prefix for the action page that saves credential priority for one domain and
                 // type.
                 @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // When the row has no type value, All is sent as the type. If saving fails, the
            // mappings are reloaded with RefreshMappings(false) so the list shows the order the
            // server holds. getCredentialMappingType maps each enum name written below to a short
            // code, and returns undefined for any value that matches no case.
            @__w.Write("Scanning/Credentials/credentialsactions.aspx?action=CredDomainPrior&domain=\" + DomainName + \"&type=\" + mtype, orderCredID).fail(function (data) {\r\n                CustomAlert(\"Error while saving priority to the database\", \"Error\", \"error\");\r\n                RefreshMappings(false);\r\n            });\r\n        });\r\n\r\n        function getCredentialMappingType(mappingType) {\r\n            var type = undefined;\r\n\r\n            switch (mappingType) {\r\n                case \"");
            
            #line 419 "..\..\Scanning\Credentials\Default.aspx"
                     // Each case label is an enum name written through HtmlEncode, so the switch
                     // compares the row's data value with that text. This one maps to dom.
                     @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Win_Local));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'dom';\r\n                    break;\r\n                case \"");
            
            #line 422 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to windows. This is the same enum whose name drives the
                         // replace-instead-of-add branch of the add handler.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Up_Domain));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'windows';\r\n                    break;\r\n                case \"");
            
            #line 425 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to ipr.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.iDrac));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'ipr';\r\n                    break;\r\n                case \"");
            
            #line 428 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to aws.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Amazon));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'aws';\r\n                    break;\r\n                case \"");
            
            #line 431 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to office365. The V2 variant further down maps to a separate code.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Office365));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'office365';\r\n                    break;\r\n                case \"");
            
            #line 434 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to azure. It is a different enum member from AzureActiveDirectory
                         // below, which maps to azureAd.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.AzureAD));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'azure';\r\n                    break;\r\n                case \"");
            
            #line 437 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to intune. IntuneV2 maps to its own code below.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Intune));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'intune';\r\n                    break;\r\n                case \"");
            
            #line 440 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to sccm.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.SCCM));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'sccm';\r\n                    break;\r\n                case \"");
            
            #line 443 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to office365v2. This is one of the four types that also appear, as
                         // numbers, in the delete warning.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.Office365V2));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'office365v2';\r\n                    break;\r\n                case \"");
            
            #line 446 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to intunev2, another of the four delete-warning types.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.IntuneV2));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'intunev2';\r\n                    break;\r\n                case \"");
            
            #line 449 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to azureAd, the last of the four delete-warning types.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.AzureActiveDirectory));

            
            #line default
            #line hidden
            @__w.Write("\":\r\n                    type = 'azureAd';\r\n                    break;\r\n                case \"");
            
            #line 452 "..\..\Scanning\Credentials\Default.aspx"
                         // Maps to ip. This is the final case, so a value that matches none of
                         // these labels leaves type undefined.
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialMappingType.IPRange));

            
            #line default
            #line hidden
            // Checkcredinuse returns true when the id is in window.ipcredids or when some element
            // carries the matching credname class. The indexOf polyfill is installed only when the
            // browser lacks Array.prototype.indexOf. RefreshMappings shows the loading overlay and
            // remembers the focused element. It then loads the mappings page, passing mappingspage
            // in the query string and the filters, sort column and order as data.
            @__w.Write("\":\r\n                    type = 'ip';\r\n                    break;\r\n            }\r\n\r\n            return type;\r\n        }\r\n\r\n        function Checkcredinuse(CredID) {\r\n\r\n            if(window.ipcredids.indexOf(CredID) != -1) return true;\r\n            if($(\".credname\"+CredID).length != 0) return true;\r\n            \r\n\r\n            return false;\r\n        }\r\n        if(!Array.prototype.indexOf) {\r\n            Array.prototype.indexOf = function(needle) {\r\n                for(var i = 0; i < this.length; i++) {\r\n                    if(this[i] === needle) {\r\n                        return i;\r\n                    }\r\n                }\r\n                return -1;\r\n            };\r\n        }\r\n        \r\n        $(document).on(\"click\", \".addmapping\", function (event) {\r\n            event.preventDefault();\r\n\r\n            StandardDialog(this.href, this.title, function(data) {\r\n                data = $.parseJSON(data);\r\n                if (data.Error) {\r\n                    $(\".ui-dialog-buttonpane .verror\").remove();\r\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + data.Emsg + \"</span><br></div>\");\r\n\r\n                    return false;\r\n                }\r\n                else RefreshMappings(true);\r\n            });\r\n        });\r\n                    \r\n        function RefreshMappings(refreshCredentials) {\r\n            ShowLoading();\r\n            var activefilter = $(document.activeElement);\r\n            $('#mappingsholder').load('");
            
            #line 497 "..\..\Scanning\Credentials\Default.aspx"
                  // Prefix for the mappings list page loaded into #mappingsholder.
                  @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Because data is passed as an object, jQuery load sends a POST. Afterwards focus goes
            // back to the element with the remembered id, and the caret is placed at twice the
            // value's length. Browsers clamp that position to the end, so for abc the value 6
            // becomes 3. With refreshCredentials true, RefreshCredentials(false) runs next and
            // hides the overlay itself, so at most two loads chain. The mappings title assumes 100
            // rows per page: page 2 with 37 rows of 237 gives 201-237 of 237 shown, hides Next
            // because 237 is not greater than 237, and shows Previous.
            @__w.Write("Scanning/Credentials/CredentialsMappings.aspx?page=' + mappingspage,\r\n                {mappingtypefilter: encodeURI($('#mappingtypefilter').val()), mappingtargetfilter: htmlDecode($('#mappingtargetfilter').val()), mappingcredentialfilter: encodeURI($('#mappingcredentialfilter').val()), mappingsorder: mappingsorder, mappingssort: mappingssort}, \r\n                function () {\r\n\r\n                setMappingsTitle();\r\n\r\n                $('#' + activefilter.attr('id')).focus();\r\n                if ($('#' + activefilter.attr('id')).get(0) != undefined) {\r\n                    try{\r\n                        if ($('#' + activefilter.attr('id')).get(0).setSelectionRange) {\r\n                            var len = $('#' + activefilter.attr('id')).val().length * 2;\r\n                            $('#' + activefilter.attr('id')).get(0).setSelectionRange(len, len);\r\n                        } else {\r\n                            $('#' + activefilter.attr('id')).val($('#' + activefilter.attr('id')).val());\r\n                        }\r\n                    } catch (eee) { }\r\n                }\r\n\r\n                MakeSortable();\r\n                if (refreshCredentials) RefreshCredentials(false);\r\n                else HideLoading();\r\n                $('.nextmappingspage').removeAttr('disabled');\r\n                $('.prevmappingspage').removeAttr('disabled');\r\n            });\r\n        }\r\n\r\n        function setMappingsTitle()\r\n        {\r\n            $('.mappingsshown').html(1 + mappingspage * 100 + '-' + (mappingspage * 100 + ($('#mapcredentials tbody > tr').length)) + ' of ' + $('#countmappings').html() + ' shown');\r\n            if (parseInt($('#countmappings').html()) > (mappingspage * 100 + ($('#mapcredentials tbody > tr').length))) $('.nextmappingspage').removeClass('notshown');\r\n            else $('.nextmappingspage').addClass('notshown');\r\n            if (mappingspage === 0) $('.prevmappingspage').addClass('notshown');\r\n            else $('.prevmappingspage').removeClass('notshown');\r\n\r\n            if($($('.prevmappingspage').get(0)).hasClass('notshown') && $($('.nextmappingspage').get(0)).hasClass('notshown')) $('.mappingsscrolling').hide();\r\n            else $('.mappingsscrolling').show();\r\n        }\r\n\r\n        $(document).on('change', '#mappingtypefilter', function() {\r\n            mappingspage = 0;\r\n            RefreshMappings(false);\r\n        });\r\n\r\n        $(document).on('keyup', '#mapcredentials .filtercol', function() {\r\n            clearTimeout(window.timeout);\r\n            mappingspage = 0;\r\n            window.timeout = setTimeout(function () { RefreshMappings(false); }, 1000);\r\n        });\r\n\r\n        $(document).on('click', '.delMapping', function(e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            CustomConfirmdialog('Are you sure you want to delete this row?', function(data) {\r\n                if (data) {\r\n                    $.post(element.attr('href'), { DomainName: element.closest('tr').find('td[axis=\"DomainName\"]').html(), type: element.closest('tr').find('td[axis=\"type\"]').data(\"value\"), id: element.closest('tr').find('td[axis=\"id\"]').html()}, function(data) {\r\n                        data = JSON.parse(data);\r\n                        if(data.Error) CustomAlert(data.Emsg, 'Error', 'error');\r\n                        else RefreshMappings(true);\r\n                    });\r\n                }\r\n                else return false;\r\n            });\r\n        });\r\n\r\n        $(document).on('click', '.prevmappingspage', function(e) {\r\n            e.preventDefault();\r\n            if($(this).attr('disabled') != 'disabled') {\r\n                $('.prevmappingspage').attr('disabled', 'disabled');\r\n                $('.nextmappingspage').attr('disabled', 'disabled');\r\n                mappingspage--;\r\n            RefreshMappings(false);\r\n            }\r\n        });\r\n        $(document).on('click', '.nextmappingspage', function(e) {\r\n            e.preventDefault();\r\n            if($(this).attr('disabled') != 'disabled') {\r\n                $('.prevmappingspage').attr('disabled', 'disabled');\r\n                $('.nextmappingspage').attr('disabled', 'disabled');\r\n                mappingspage++;\r\n            RefreshMappings(false);\r\n            }\r\n        });\r\n\r\n        $(document).on('click', '.mappingssort', function() {\r\n            if ($(this).hasClass('sorting_desc')) {\r\n                mappingsorder = 'asc';\r\n            }\r\n            else if ($(this).hasClass('sorting_asc')) {\r\n                mappingsorder = 'desc';\r\n            }\r\n            mappingssort = $(this).index();\r\n            RefreshMappings(false);\r\n        });\r\n\r\n        function RefreshCredentials(refreshMappings) {\r\n            ShowLoading();\r\n            var activefilter = $(document.activeElement);\r\n            $('#credentialsholder').load('");
            
            #line 619 "..\..\Scanning\Credentials\Default.aspx"
                      // Prefix for the credentials list page loaded into #credentialsholder.
                      @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // This works like RefreshMappings with the credential filters and paging state. The
            // credential filter, sort and paging handlers call it with no argument, which is
            // falsy, so the mappings are not reloaded and the overlay is hidden at the end. The
            // paging links get a disabled attribute when clicked, which blocks repeat clicks until
            // the load callback removes it. A sort header flips the order only when it already
            // shows a sort class, and its column index becomes the sort value. ShowLoading and
            // HideLoading toggle the two overlay elements written in the main content.
            @__w.Write("Scanning/Credentials/CurrentCredentials.aspx?page=' + credentialspage,\r\n                { credentialstypefilter: encodeURI($('#credentialstypefilter').val()), credentialsnamefilter: htmlDecode($('#credentialsnamefilter').val()), credentialsloginfilter: htmlDecode($('#credentialsloginfilter').val()), credentialsapiurlfilter: htmlDecode($('#credentialsapiurlfilter').val()), credentialsorder: credentialsorder, credentialssort: credentialssort },\r\n                function () {\r\n\r\n                setCredentialsTitle();\r\n\r\n                $('#' + activefilter.attr('id')).focus();\r\n                if ($('#' + activefilter.attr('id')).get(0) != undefined) {\r\n                    try{\r\n                        if ($('#' + activefilter.attr('id')).get(0).setSelectionRange) {\r\n                            var len = $('#' + activefilter.attr('id')).val().length * 2;\r\n                            $('#' + activefilter.attr('id')).get(0).setSelectionRange(len, len);\r\n                        } else {\r\n                            $('#' + activefilter.attr('id')).val($('#' + activefilter.attr('id')).val());\r\n                        }\r\n                    } catch (eee) { }\r\n                }\r\n                \r\n                MakeSortable();\r\n                if(refreshMappings) RefreshMappings(false);\r\n                else HideLoading();\r\n\r\n                $('.prevcredentialspage').removeAttr('disabled');\r\n                $('.nextcredentialspage').removeAttr('disabled');\r\n            });\r\n        }\r\n\r\n        function setCredentialsTitle()\r\n        {\r\n            $('.credentialsshown').html(1 + credentialspage * 100 + '-' + (credentialspage * 100 + ($('#CredentialsTable tbody > tr').length)) + ' of ' + $('#countcredentials').html() + ' shown');\r\n            if (parseInt($('#countcredentials').html()) > (credentialspage * 100 + ($('#CredentialsTable tbody > tr').length))) $('.nextcredentialspage').removeClass('notshown');\r\n            else $('.nextcredentialspage').addClass('notshown');\r\n            if (credentialspage === 0) $('.prevcredentialspage').addClass('notshown');\r\n            else $('.prevcredentialspage').removeClass('notshown');\r\n\r\n            if($($('.prevcredentialspage').get(0)).hasClass('notshown') && $($('.nextcredentialspage').get(0)).hasClass('notshown')) $('.credentialsscrolling').hide();\r\n            else $('.credentialsscrolling').show();\r\n        }\r\n\r\n        $(document).on('change', '#credentialstypefilter', function() {\r\n            credentialspage = 0;\r\n            RefreshCredentials();\r\n        });\r\n\r\n        $(document).on('keyup', '#CredentialsTable .filtercol', function() {\r\n            clearTimeout(window.timeout);\r\n            credentialspage = 0;\r\n            window.timeout = setTimeout(function () { RefreshCredentials(); }, 1000);\r\n        });\r\n\r\n        $(document).on('click', '.credentialssort', function() {\r\n            if ($(this).hasClass('sorting_desc')) {\r\n                credentialsorder = 'asc';\r\n            }\r\n            else if ($(this).hasClass('sorting_asc')) {\r\n                credentialsorder = 'desc';\r\n            }\r\n            credentialssort = $(this).index();\r\n            RefreshCredentials();\r\n        });\r\n\r\n        $(document).on('click', '.prevcredentialspage', function(e) {\r\n            e.preventDefault();\r\n            if($(this).attr('disabled') != 'disabled') {\r\n                $('.prevcredentialspage').attr('disabled', 'disabled');\r\n                $('.nextcredentialspage').attr('disabled', 'disabled');\r\n                credentialspage--;\r\n                RefreshCredentials();\r\n            }\r\n        });\r\n        $(document).on('click', '.nextcredentialspage', function(e) {\r\n            e.preventDefault();\r\n            if($(this).attr('disabled') != 'disabled') {\r\n                $('.prevcredentialspage').attr('disabled', 'disabled');\r\n                $('.nextcredentialspage').attr('disabled', 'disabled');\r\n                credentialspage++;\r\n                RefreshCredentials();\r\n            }\r\n        });\r\n\r\n        function ShowLoading() {\r\n            $(\"#loadingDialog\").show();\r\n            $(\"#loadingDialog2\").show();\r\n        }\r\n        function HideLoading() {\r\n            $(\"#loadingDialog\").hide();\r\n            $(\"#loadingDialog2\").hide();\r\n        }\r\n    </script>\r\n    \r\n    <style type=\"text/css\">\r\n        \r\n        \r\n        li.ui-state-disabled {\r\n            float: left;\r\n            width: 100%;\r\n           \r\n           \r\n        }\r\n        li.ui-state-disabled>.addCredential {\r\n            margin-right: 6px;           \r\n        } \r\n        li.ui-state-disabled .liText {\r\n\r\n            opacity: 0.4;\r\n            \r\n        }\r\n        \r\n        .addCredential \r\n        {\r\n            font-size: 11px;\r\n            line-height: 11px;   \r\n            height: 10px;\r\n        }\r\n        \r\n        #mapcredentials td \r\n        {\r\n            vertical-align: top;   \r\n        }\r\n        \r\n        .SortWrap ul {\r\n            list-style: none;\r\n            padding-left: 0px;\r\n            vertical-align: top;\r\n            margin: 0px;\r\n        }\r\n\r\n\r\n        .SortWrap ul li{\r\n            padding: 3px;\r\n        }\r\n        \r\n        .nodisplay\r\n        {\r\n            display: none;\r\n        }\r\n        \r\n        #mapcredentials tr td .selectnewiprange {\r\n\t        width: 210px;\r\n        }\r\n        \r\n        #CredentialsTable tbody tr:nth-child(2n), #mapcredentials tbody tr:nth-child(2n) {\r\n            background: #f0f0f0 none repeat scroll 0 0;\r\n        }\r\n\r\n        .SortCredentialList li {\r\n            width: 100%;\r\n        }\r\n        \r\n        .filtercol \r\n        {\r\n            background: url(\"");
            
            #line 754 "..\..\Scanning\Credentials\Default.aspx"
                            // Prefix for the search icon drawn inside each filter input.
                            @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The notshown class hides the paging links with visibility, so they keep their space.
            // The title functions only add and remove this class.
            @__w.Write("images/search.png\") no-repeat scroll right center #FFFFFF;\r\n            border: 1px solid #CCCCCC;\r\n            font-size: 10px;\r\n            width: 98%;   \r\n        }\r\n        \r\n        .CredentialBlock {\r\n            width: 235px;\r\n        }\r\n        \r\n        .notshown \r\n        {\r\n            visibility: hidden;   \r\n        }\r\n        \r\n        .sorting_asc {\r\n           background: url(\"");
            
            #line 769 "..\..\Scanning\Credentials\Default.aspx"
                                                                                  // Prefix for the background image of the ascending
                                                                                  // sort header.
                                                                                  @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Closes the ascending rule and opens the descending one. The sort handlers read these
            // two class names to decide the next order.
            @__w.Write("images/sort_desc.png\") no-repeat scroll right center transparent !important;\r\n        }\r\n        \r\n        .sorting_desc {\r\n            background: url(\"");
            
            #line 773 "..\..\Scanning\Credentials\Default.aspx"
                                                                                            // Prefix for the background image of the descending
                                                                                            // sort header.
                                                                                            @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Closes the stylesheet and the head content.
            @__w.Write("images/sort_asc.png\") no-repeat scroll right center transparent !important;\r\n        }\r\n        \r\n        #CredentialsTable thead tr, #mapcredentials thead tr {\r\n            background: linear-gradient(to bottom, rgba(248,248,248,1) 0%,rgba(233,233,233,1) 100%);\r\n        }\r\n    </style>\r\n\r\n\r\n");
        }

        /// <summary>
        /// Build callback for the MainContent template. Like the head callback, it only installs a
        /// render delegate, here __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            // After this call, the MainContent container renders through __RenderContent2.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Writes the page body from top to bottom. Some lists are inserted by running other pages
        /// with Server.Execute in place, and the license check may insert a feature notice between
        /// the two sections.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Both loading elements start hidden and are shown only by ShowLoading. The message
            // box's z-index of 1009 is higher than the overlay's 1001, so it draws above it.
            @__w.Write("\r\n    <div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>\r\n    <div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='");
            
            #line 776 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                       @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Header bar of the credentials section with its help link and icon.
            @__w.Write("images/loading.gif' width=\"24\" height=\"24\"/><div style='float:left;'>Processing ...</div></div>\r\n    \r\n    <div class=\"configbartop\"> Credentials <a href=\"https://community.example/t5/scanning-your-network/creating-and-mapping-scanning-credentials/ta-p/64328\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            
            #line 778 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                                                                   @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\r\n\r\n    ");
            
            #line 780 "..\..\Scanning\Credentials\Default.aspx"
     // The banner page runs only when the base class property is true. The info-box type is passed
     // as its integer value.
     if (ShowAddCredentialsBanner) {
        Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?id=addScanningCredentialsHere&display=1&type=" + (int)LS.BlockManagement.InfoBoxTypes.Scanning);
    }

            
            #line default
            #line hidden
            // Opens the credentials block, whose first element is the add button.
            @__w.Write("\r\n\r\n    <div class=\"scanblockcontent\">   \r\n        <a href=\"");
            
            #line 784 "..\..\Scanning\Credentials\Default.aspx"
             @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The .addcred click handler opens this href in a dialog, so the action page that
            // serves the add form is named here.
            @__w.Write("Scanning/Credentials/credentialsactions.aspx?action=addcred\" rel=\"CredentialsTable\" data-cy=\"btn-add-cred\" title=\"Add new Credential\" class=\"btn addcred\" ><img src=\"");
            
            #line 784 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                             @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The #importBtn handler binds to this id, so renaming the id breaks the import
            // dialog.
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add new Credential</a>            \r\n        <a class=\"btn\" title=\"Import Credentials\" href=\"#\" id=\"importBtn\" style=\"margin-left: 5px\" data-cy=\"credentials-import\"><img src=\"");
            
            #line 785 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                                  @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Starts the template download link, whose file name is built in pieces below.
            @__w.Write("images/import.png\" style=\"width: 13px\"/><span>&nbsp;Import</span></a>\r\n        &nbsp;&nbsp;<a href=\"");
            
            #line 786 "..\..\Scanning\Credentials\Default.aspx"
                       @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The file name is Credential Import, followed by (old) when the toggle is off, then
            // .xlsx and a version query. This gives Credential Import (old).xlsx?<version> or
            // Credential Import.xlsx?<version>. The download attribute always saves the file as
            // Credential Import.xlsx.
            @__w.Write("templates/Credential Import");
            
            #line 788 "..\..\Scanning\Credentials\Default.aspx"
                                                        // The property is read once per render, so changing
                                                        // the toggle affects the next page view.
                                                        if (!Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLapsEnabled) {
                @__w.Write(" (old)");
            }

            
            #line default
            #line hidden
            @__w.Write(".xlsx?");
            
            #line 788 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                   // The version text in the query string changes the
                                                                                                                                                   // URL from one version to the next, so browsers do
                                                                                                                                                   // not reuse a template downloaded for an older
                                                                                                                                                   // version.
                                                                                                                                                   @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));

            
            #line default
            #line hidden
            @__w.Write("\" target=\"_blank\" download=\"Credential Import.xlsx\"><img alt=\"\" src=\"");
            
            #line 788 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                                                                        @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The top paging bar starts with both links carrying notshown. setCredentialsTitle
            // fills the credentialsshown paragraph and reveals the links only when there are more
            // rows or an earlier page.
            @__w.Write("images/page_excel.png\" align=\"absmiddle\"/>&nbsp;Download import template</a>\r\n        <br />\r\n        <div style=\"float: left; width: 1267px\" class=\"credentialsscrolling\">\r\n            <a class=\"prevcredentialspage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;\">\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 792 "..\..\Scanning\Credentials\Default.aspx"
                                                                        @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\r\n                    Previous\r\n            </a>\r\n            <p class=\"credentialsshown\" style=\"font-weight: bold; float: left;\">&nbsp;</p>\r\n            <a class=\"nextcredentialspage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\r\n                Next\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 797 "..\..\Scanning\Credentials\Default.aspx"
                                                                   @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\r\n            </a>\r\n            <br/>\r\n        </div>\r\n        <br class=\"clear\"/>\r\n               \r\n        <div id=\"credentialsholder\">\r\n            ");
            
            #line 802 "..\..\Scanning\Credentials\Default.aspx"
       // The first page of credentials is rendered on the server, inside the same holder that
       // RefreshCredentials later replaces. Its sort 2 ascending matches the initial script
       // variables.
       Server.Execute(LS.General.PathPrefix() + "Scanning/Credentials/CurrentCredentials.aspx?page=0&credentialssort=2&credentialsorder=asc"); 

            
            #line default
            #line hidden
            // The bottom paging bar repeats the classes of the top bar. The handlers select by
            // class, so both bars change page together and show the same title.
            @__w.Write("\r\n        </div>\r\n        <br class=\"clear\"/>\r\n        <br/>\r\n        <div style=\"float: left; margin-top: 5px;\" class=\"credentialsscrolling\">\r\n            <a class=\"prevcredentialspage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;\">\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 809 "..\..\Scanning\Credentials\Default.aspx"
                                                                        @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\r\n                    Previous\r\n            </a>\r\n            <p class=\"credentialsshown\" style=\"font-weight: bold; float: left;\">&nbsp;</p>\r\n            <a class=\"nextcredentialspage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\r\n                Next\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 814 "..\..\Scanning\Credentials\Default.aspx"
                                                                   @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\r\n            </a>\r\n        </div>\r\n    </div>\r\n    <br class=\"clear\"/>          \r\n    ");
            
            #line 818 "..\..\Scanning\Credentials\Default.aspx"
// The explicit cast throws if the cached item is of another type. A null result passes the cast
// and is dereferenced on the next line.
LS.License license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

            
            #line default
            #line hidden
            
            #line 819 "..\..\Scanning\Credentials\Default.aspx"
   // Without access, the feature error page for active credentials is rendered at this point,
   // before the mapping section.
   if (!license.HasAccessToFeatures()) {
        Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)LS.Enums.FeatureType.ActiveCredentials);
    }

            
            #line default
            #line hidden
            // Header bar of the credential mapping section.
            @__w.Write("\r\n    <br class=\"clear\"/>          \r\n    <div class=\"configbar\">Credential Mapping <a href=\"https://community.example/t5/scanning-your-network/creating-and-mapping-scanning-credentials/ta-p/64328\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            
            #line 822 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                                                                @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\r\n  \r\n    <div class=\"scanblockcontent\">   \r\n        <a href=\"");
            
            #line 824 "..\..\Scanning\Credentials\Default.aspx"
             @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // The .addmapping handler opens this href in a dialog, using the link's title as the
            // dialog title. The new=1 parameter is part of the URL it sends.
            @__w.Write("Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping&new=1\" title=\"Map Credential\" class=\"btn addmapping\" rel=\"mapcredentials\" data-cy=\"btn-map-credentials\"><img src=\"");
            
            #line 824 "..\..\Scanning\Credentials\Default.aspx"
                                                                                                                                                                                             @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            // Top mappings paging bar, hidden until setMappingsTitle decides which links to show.
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Map Credential</a><br /><br />\r\n        <div style=\"float: left; width: 1267px\" class=\"mappingsscrolling\">\r\n            <a class=\"prevmappingspage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;\">\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 827 "..\..\Scanning\Credentials\Default.aspx"
                                                                        @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\r\n                    Previous\r\n            </a>\r\n            <p class=\"mappingsshown\" style=\"font-weight: bold; float: left;\">&nbsp;</p>\r\n            <a class=\"nextmappingspage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\r\n                Next\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 832 "..\..\Scanning\Credentials\Default.aspx"
                                                                   @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\r\n            </a>\r\n            <br/>\r\n        </div>\r\n        <br class=\"clear\"/>\r\n               \r\n        <div id=\"mappingsholder\">\r\n            ");
            
            #line 837 "..\..\Scanning\Credentials\Default.aspx"
       // The first mappings page is rendered on the server into #mappingsholder, which
       // RefreshMappings replaces on each later reload.
       Server.Execute(LS.General.PathPrefix() + "Scanning/Credentials/CredentialsMappings.aspx?page=0&mappingssort=2&mappingsorder=asc"); 

            
            #line default
            #line hidden
            // Bottom mappings paging bar, tied to the top one through the shared class names.
            @__w.Write("\r\n        </div>\r\n        <br class=\"clear\"/>\r\n        <br/>\r\n        <div style=\"float: left; margin-top: 5px;\" class=\"mappingsscrolling\">\r\n            <a class=\"prevmappingspage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;\">\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 844 "..\..\Scanning\Credentials\Default.aspx"
                                                                        @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\r\n                    Previous\r\n            </a>\r\n            <p class=\"mappingsshown\" style=\"font-weight: bold; float: left;\">&nbsp;</p>\r\n            <a class=\"nextmappingspage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\r\n                Next\r\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
            
            #line 849 "..\..\Scanning\Credentials\Default.aspx"
                                                                   @__w.Write(LS.General.PathPrefix());

            
            #line default
            #line hidden
            @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\r\n            </a>\r\n        </div>\r\n    </div>\r\n    <br class=\"clear\"/>          \r\n\r\n");
        }

        /// <summary>
        /// Applies the page-level settings, initializes culture and registers the two content
        /// templates by name. The names HeadContent and MainContent must match content placeholders
        /// in the master page chain, or the templates have nowhere to render.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.scanning_credentials_default_aspx @__ctrl) {


#line 2 "..\..\Scanning\Credentials\Default.aspx"
@__ctrl.Title = "";

#line default
#line hidden
            
            #line 1 "..\..\Scanning\Credentials\Default.aspx"
// This runs during FrameworkInitialize, before the master page is applied, which is early enough
// for the assignment to take effect.
@__ctrl.MasterPageFile = "~/Scanning/Scanning.master";

            
            #line default
            #line hidden

#line 3 "..\..\Scanning\Credentials\Default.aspx"
// The response is declared as UTF-8, which covers the script and markup written by both render
// methods.
@__ctrl.ResponseEncoding = "utf-8";

#line default
#line hidden

#line 4 "..\..\Scanning\Credentials\Default.aspx"
// No view state is kept, so nothing on this page survives a postback through view state. The lists
// keep their state in the script variables and in the AJAX requests.
@__ctrl.EnableViewState = false;

#line default
#line hidden
            
            #line 5 "..\..\Scanning\Credentials\Default.aspx"
  // Event validation is turned off for this page.
  @__ctrl.EnableEventValidation = false;

#line default
#line hidden

            // Culture is initialized before the content templates are attached.
            this.InitializeCulture();
            // Registers the head template, whose callback installs the head render delegate.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            // Registers the body template, whose callback installs the body render delegate.
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's own top-level markup consists only of these whitespace literals. All
            // visible content comes from the two templates.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n"));
        }

        /// <summary>
        /// The order matters. The base setup runs first, then the control tree with the master file
        /// and templates is built, then the static dependencies are attached, and request
        /// validation is enabled last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scanning_credentials_default_aspx.@__fileDependencies);
            // This enables request validation, so Form, QueryString and Cookies values are checked
            // when code reads them later in the request.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Auto generated method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant that does not depend on the instance state.
            return 1781390047;
        }

        /// <summary>
        /// Auto generated method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Request handling is passed unchanged to the base page, which runs the normal page
            // lifecycle and the render delegates installed above.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Renders the user Relations sub-page in three parts: a script block, then a table of asset
 * relations, then a form for adding relations when Editing is true. Editing, AssetUserRelations
 * and RelationTypes are read from the User_Relations base. The first constructor run caches the
 * markup and code-behind file dependencies in static fields. FrameworkInitialize then builds the
 * control tree, which turns off view state and sends all output through one render delegate; it
 * also attaches those dependencies and enables request validation. In edit mode the emitted script
 * records changes in hidden inputs that are posted with the form. A second namespace holds a
 * factory whose static methods each return a new page.
 */
namespace ASP {
    using System;
    
    
    /// <summary>
    /// Serves as both the page and its own IHttpHandler. Every instance shares the two static
    /// fields below, so dependency setup runs on first construction and later requests reuse it.
    /// </summary>
    public class user_tabs_subpages_relations_aspx : global::User_Relations, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true at the end of the first constructor run. Later instances skip building the
        /// dependency list and reuse the cached object.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the result of GetWrappedFileDependencies for the two paths listed in the
        /// constructor. FrameworkInitialize passes it to AddWrappedFileDependencies for every
        /// instance, so it must be set before any instance initializes.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_tabs_subpages_relations_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/User/Tabs/SubPages/Relations.aspx";
            if ((global::ASP.user_tabs_subpages_relations_aspx.@__initialized == false)) {
                // Two entries: the .aspx markup and its .cs code-behind, both in the same virtual
                // folder.
                dependencies = new string[2];
                dependencies[0] = "~/User/Tabs/SubPages/Relations.aspx";
                dependencies[1] = "~/User/Tabs/SubPages/Relations.aspx.cs";
                global::ASP.user_tabs_subpages_relations_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_tabs_subpages_relations_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.user_tabs_subpages_relations_aspx @__ctrl) {
            // With view state off, edited values reach the server as named form fields:
            // newUserRelations, removeUserRelations, and the per-row startdate, enddate and
            // usercomments inputs.
            @__ctrl.EnableViewState = false;
            // Runs InitializeCulture before the render delegate is installed, so culture is set
            // for the request ahead of any rendering.
            this.InitializeCulture();
            // Routes rendering for this control to __Render__control1, which writes its output
            // directly to the HtmlTextWriter.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes output in three parts. The first is a script block whose body depends on Editing.
        /// The second is the relations table, written when there is at least one relation or the
        /// page is in edit mode. The third is the add form, written in edit mode only. Most server
        /// values placed inside markup pass through HttpUtility.HtmlEncode before being written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<script type=\"text/javascript\">\n    ");
            // In edit mode the script wires delegated handlers for deleting rows, picking an
            // asset, adding a row, and editing comments and dates inline. Read-only mode only
            // makes the tables sortable.
            if (this.Editing) {
                // Deleting appends the row's id to removeUserRelations with a leading comma. For
                // example, removing the row whose link href is 12 from an empty field gives ',12',
                // and then removing a new row linked 'n0' gives ',12,n0'. Rows added in the
                // browser have href '#', so their rel is used instead. Every later row has its
                // 'ne' class toggled so the striping still alternates after the removal. Choosing
                // the option valued '0' resets the select to '-1' and opens the asset dialog.
                @__w.Write("\n" +
                        "        $(document).ready(function () {\n" +
                        "\n" +
                        "            var newRelationCounter = 0;\n" +
                        "            try { sorttable.makeSortable($(\"#ticketstable\")[0]); } catch(e){}\n" +
                        "\n" +
                        "            $(document).on('click', '.deleteUserRelation', function (e) {\n" +
                        "                e.preventDefault();\n" +
                        "                var addID = ($(this).attr('href') != '#') ? $(this).attr('href') : $(this).attr('rel');\n" +
                        "                $('#removeUserRelations').val($('#removeUserRelations').val() + ',' + addID);\n" +
                        "                $(this).parent().parent().nextAll().each(function () {\n" +
                        "                    if ($(this).hasClass('ne')) $(this).removeClass('ne');\n" +
                        "                    else $(this).addClass('ne');\n" +
                        "                });\n" +
                        "                $(this).parent().parent().remove();\n" +
                        "            });\n" +
                        "\n" +
                        "            $(document).on('change', '#addUserRelationAssetSelect', function (ee) {\n" +
                        "                if ($('#addUserRelationAssetSelect').val() === '0') {\n" +
                        "                    $('#addUserRelationAssetSelect').val('-1');\n" +
                        "                    StandardAppendDialog('");
                // The asset-picker dialog URL is prefixed with the LS.General.PathPrefix() value.
                // Its callback parses the returned data as a JSON array: element 0 becomes the
                // option value, element 1 its label, and element 2 the icon kept in
                // addUserRelationHiddenAssetIcon.
                @__w.Write(LS.General.PathPrefix());
                // The Add handler rejects '-1' with an alert. Otherwise it appends
                // 'n<counter>;<asset>;<type>' to newUserRelations, adding a comma only when the
                // field is already non-empty; adding asset 42 of type 3 twice gives
                // 'n0;42;3,n1;42;3'. For striping, if the last body row has class 'ne', teller is
                // 1, 1 % 2 is 1, and the new row gets no class. Otherwise teller is 0 and the row
                // gets 'ne'.
                @__w.Write("AssetActions.aspx?action=selectasset&type=relation', 'Select asset', function (data) {\n" +
                        "                        var dat = JSON.parse(data);\n" +
                        "                        $('#addUserRelationHiddenAssetIcon').val(dat[2]);\n" +
                        "                        $('#addUserRelationAssetSelect').prepend('<option value=\"' + dat[0] + '\">' + dat[1] + '<\\/option>');\n" +
                        "                        $('#addUserRelationAssetSelect').val(dat[0]);\n" +
                        "                    }, '900px');\n" +
                        "                }\n" +
                        "            });\n" +
                        "\n" +
                        "            $(document).on('click', '#addUserRelationButton', function (e) {\n" +
                        "                e.preventDefault();\n" +
                        "\n" +
                        "                if ($('#addUserRelationAssetSelect').val() == '-1') CustomAlert('Please select an asset.');\n" +
                        "                else {\n" +
                        "                    var teller;\n" +
                        "                    if ($('#assetUserRelations tbody tr:last-child').hasClass('ne')) teller = 1;\n" +
                        "                    else teller = 0;\n" +
                        "\n" +
                        "                    $('#newUserRelations').val($('#newUserRelations').val() + ($('#newUserRelations').val() == '' ? '' : ',') + 'n' + newRelationCounter + ';' + $('#addUserRelationAssetSelect').val() + ';' + $('#addUserRelationTypeSelect').val());\n" +
                        "\n" +
                        "                    var date = $(\"#startdate\").val();\n" +
                        "                    if (date === '') date = $.datepicker.formatDate('");
                // An empty start date defaults to today's date, formatted with the current user's
                // JDateFormat, the same format the row date pickers use.
                @__w.Write(LS.User.Current().JDateFormat);
                @__w.Write("', new Date());\n\n                    var tr = '<tr ' + (((teller++ % 2) == 0) ? '");
                // Inserted inside the script's quoted ternary, so the new row gets class="ne" only
                // on the even-teller branch.
                @__w.Write("class=\"ne\"");
                @__w.Write("' : '') + '>';\n" +
                        "                    tr += '<td width=\"20\" align=\"center\" class=\"stippel\"><img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                // A new row's hidden date inputs are named startdaten<counter> and
                // enddaten<counter>, pairing with the 'n<counter>' id already pushed into
                // newUserRelations. The end date is copied as typed and may be empty.
                @__w.Write("images/hand-point.png\" title=\"This user\"/></td>';\n" +
                        "                    tr += '<td class=\"stippel reldate lef\"><div style=\"width: 95px;\"><span>' + date + '</span><input id=\"startdaten' + newRelationCounter + '\" name=\"startdaten' + newRelationCounter + '\" type=\"hidden\" value=\"' + date + '\"/></div></td>';\n" +
                        "                    tr += '<td class=\"stippel reldate lef\"><div style=\"width: 95px;\"><span>' + $('#enddate').val() + '</span><input id=\"enddaten' + newRelationCounter + '\" name=\"enddaten' + newRelationCounter + '\" type=\"hidden\" value=\"' + $('#enddate').val() + '\"/></div></td>';\n" +
                        "                    tr += '<td width=\"20\" align=\"center\" class=\"stippel\"><img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                // The type cell takes its icon from the selected option's data-icon and its text
                // from the option label. The comment is HTML-escaped through a detached div, then
                // has quotes and angle brackets replaced, before going into the hidden
                // usercommentsn<counter> value.
                @__w.Write("images/' + $('#addUserRelationTypeSelect option:selected').data('icon') + '\"/><\\/td>';\n" +
                        "                    tr += '<td align=\"left\" class=\"lef\" style=\"padding-right: 30px;\"><p style=\"margin-top: 3px; margin-bottom: 1px; white-space: nowrap;\">' + $('#addUserRelationTypeSelect option:selected').text() + '<input name=\"usercommentsn' + newRelationCounter + '\" id=\"usercommentsn' + newRelationCounter + '\" type=\"hidden\" value=\"' + $('<div/>').text($('#addUserRelationComments').val()).html().replace(/\"/g, '&quot;').replace(/</g, '&lt;').replace(/>/g, '&gt;') + '\"><\\/p><\\/td>';\n" +
                        "                    tr += '<td width=\"20\" align=\"center\" class=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\"><img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/' + $('#addUserRelationHiddenAssetIcon').val() + '\"/><\\/td>';\n" +
                        "                    tr += '<td class=\"lef\"><div style=\"width: 172px; overflow: hidden; text-overflow: ellipsis;\"><a style=\"white-space: nowrap;\" class=\"popup\" rel=\"");
                // The new row's asset link carries the selected asset id in both rel and the
                // asset.aspx query string, matching the server-rendered rows.
                @__w.Write("' + $('#addUserRelationAssetSelect').val() + '\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("asset.aspx?assetid=' + $('#addUserRelationAssetSelect').val() + '\">' + $('#addUserRelationAssetSelect option:selected').html() + '<\\/a><\\/div><\\/td>'");
                // The delete link's rel is 'n' plus the counter, post-incremented here, so this is
                // the last use of the current counter for the row. After appending, the script
                // resets the asset select to '-1' and removes every option except '-1' and '0'. It
                // also clears the comment box and hides the empty-state element. Clicking a
                // changeComment cell opens a fixed textarea keyed by the rel of the link in the
                // next cell. Enter copies the text into usercomments<rel> and into the cell;
                // scrolling or leaving the textarea discards it.
                @__w.Write(";\n" +
                        "                    tr += '<td class=\"lef changeComment\">' + $('<div/>').text($('#addUserRelationComments').val()).html().replace(/\"/g, '&quot;') + '</td>';\n" +
                        "                    tr += '<td class=\"lef\" style=\"white-space: nowrap\"><a class=\"deleteUserRelation\" href=\"#\" rel=\"n' + (newRelationCounter++) + '\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/delete16.png\"><\\/a><\\/td>';\n" +
                        "                    tr += '<td class=\"lef\">&nbsp;</td>';\n" +
                        "                    tr += '<\\/tr>';\n" +
                        "\n" +
                        "                    $('#assetUserRelations tbody').append(tr);\n" +
                        "\n" +
                        "                    $('#addUserRelationAssetSelect').val('-1');\n" +
                        "                    $('#addUserRelationAssetSelect option').each(function () {\n" +
                        "                        if ($(this).val() != '-1' && $(this).val() != '0') $(this).remove();\n" +
                        "                    });\n" +
                        "\n" +
                        "                    $('#addUserRelationComments').val('');\n" +
                        "\n" +
                        "                    $('#noUserRelations').css('display', 'none');\n" +
                        "                }\n" +
                        "            }); \n" +
                        "\n" +
                        "            var commentsID = 0;\n" +
                        "            $(document).on('click', '.changeComment', function(e) {\n" +
                        "                if(commentsID != $(this).next().children('a').attr('rel')) {\n" +
                        "                    commentsID = $(this).next().children('a').attr('rel');\n" +
                        "                    $('#tempInput').remove();\n" +
                        "                    $('#yellowlabel').remove();\n" +
                        "                    $(this).append('<textarea type=\"text\" id=\"tempInput\" data-relid=\"' + commentsID + '\" style=\"position: fixed; top: ' + ($(this).offset().top - parseInt($('html').scrollTop())) + 'px; left: ' + ($(this).offset().left- parseInt($('html').scrollLeft())) + 'px; width: 334px;\" rows=\"5\" cols=\"20\">' + $.trim($(this).html()) + '</textarea>');\n" +
                        "                    $('#tempInput').focus();\n" +
                        "                    var tmpStr = $('#tempInput').val();\n" +
                        "                    $('#tempInput').val('');\n" +
                        "                    $('#tempInput').val(tmpStr);\n" +
                        "                    $(this).append('<label id=\"yellowlabel\" class=\"tooltip\" style=\"position: fixed; top: ' + ($(this).offset().top - parseInt($('html').scrollTop()) + 100) + 'px; left: ' + ($(this).offset().left - parseInt($('html').scrollLeft())) + 'px;\">Press \\'Enter\\' to insert</label>');\n" +
                        "                }  \n" +
                        "            });\n" +
                        "\n" +
                        "            $(window).scroll(function() {\n" +
                        "                $('#tempInput').remove();\n" +
                        "                $('#yellowlabel').remove();\n" +
                        "                commentsID = 0;\n" +
                        "            });\n" +
                        "\n" +
                        "            $(document).on('focusout', '#tempInput', function() {\n" +
                        "                $('#tempInput').remove();\n" +
                        "                $('#yellowlabel').remove();\n" +
                        "                commentsID = 0;\n" +
                        "            });\n" +
                        "            \n" +
                        "            $(document).on('keyup', '#tempInput', function(e) {\n" +
                        "                if (e.keyCode == 13) {  \n" +
                        "                    e.preventDefault();\n" +
                        "                    $('#usercomments' + $(this).data('relid')).val($('#tempInput').val());\n" +
                        "                    $(this).parent().html($('<div/>').text($('#tempInput').val()).html());\n" +
                        "                }\n" +
                        "                commentsID = 0;\n" +
                        "            });\n" +
                        "\n" +
                        "            $(document).on('keyup', '#addUserRelationComments', function(e) {\n" +
                        "                if(e.keyCode == 13) {\n" +
                        "                    e.preventDefault();\n" +
                        "                    $('#addUserRelationButton').click();\n" +
                        "                }\n" +
                        "            });\n" +
                        "\n" +
                        "            $(document).on('focusout', '.reldate .datepicker', function() {\n" +
                        "                var focusoutel = $(this);\n" +
                        "                setTimeout(function() {\n" +
                        "                    if(focusoutel.css('display') != 'none') {\n" +
                        "                        if(focusoutel.parent().find('span').length === 0) focusoutel.prev().before('<span>' + focusoutel.prev().val() + '</span>');\n" +
                        "                        else {\n" +
                        "                            focusoutel.prev().prev().show();\n" +
                        "                            focusoutel.prev().prev().html(focusoutel.prev().val());\n" +
                        "                        }\n" +
                        "                        focusoutel.prev().show();\n" +
                        "                        focusoutel.hide();\n" +
                        "                    }\n" +
                        "                }, 100);\n" +
                        "            });\n" +
                        "        });\n" +
                        "    \n" +
                        "        $(document).on('click', '.reldate', function(e) {\n" +
                        "            if ($(this).find('.datepicker').length === 0) {\n" +
                        "                var oldValue = $(this).find('span') === undefined ? '' : $(this).find('span').html();\n" +
                        "                $(this).find('div').append('<input class=\"datepicker stylish\" type=\"text\" style=\"width: 95px;\" value=\"' + oldValue + '\"/>');\n" +
                        "                $(\".datepicker\").datepicker({ \n" +
                        "                    dateFormat: '");
                // Clicking a .reldate cell adds a datepicker input to that cell once, seeded from
                // the span's text, using the current user's JDateFormat. onClose copies the chosen
                // value into every input in the cell's div, which updates the row's hidden
                // startdate or enddate field.
                @__w.Write(LS.User.Current().JDateFormat);
                @__w.Write("',\n" +
                        "                    onClose: function() {\n" +
                        "                        $(this).parent().find('input').val($(this).val());\n" +
                        "                    },\n" +
                        "                    firstDay: '");
                // firstDay is the current user's Firstdayofweek, written inside quotes. onSelect
                // appends a span with the value and hides the picker input. A separate focusout
                // handler waits 100 ms and, if the input is still visible, restores or creates the
                // span from the hidden input's value and hides the picker.
                @__w.Write(LS.User.Current().Firstdayofweek);
                @__w.Write("',\n" +
                        "                    onSelect: function (dateText, inst) {\n" +
                        "                        var value = $(this).val();\n" +
                        "                        $(this).parent().append('<span>' + value + '</span>');\n" +
                        "                        $(this).attr('data-lastval', $(this).val());\n" +
                        "                        $(this).attr('value', $(this).val());\n" +
                        "                        $(this).hide();\n" +
                        "                    }\n" +
                        "                });\n" +
                        "            }\n" +
                        "            $(this).find('span').remove();\n" +
                        "            $(this).find('.datepicker').show();\n" +
                        "            $(this).find('.datepicker').datepicker('show');\n" +
                        "        });\n" +
                        "    ");
            }
            else {
                // Read-only mode only makes both tables sortable. Each call sits in its own try
                // block, so an error from the first does not skip the second. #assetUserRelations
                // is not written when there are no relations.
                @__w.Write("\n" +
                        "        $(document).ready(function () {\n" +
                        "            try { sorttable.makeSortable($(\"#assetUserRelations\")[0]); } catch(e){}\n" +
                        "            try { sorttable.makeSortable($(\"#ticketstable\")[0]); } catch (e) { }    \n" +
                        "        });\n" +
                        "    ");
            }
            @__w.Write("\n</script>\n\n");
            // Counts rendered rows. Even positions get class 'ne', so the first row (0) is
            // striped, the second is not, and so on; the edit script continues this pattern from
            // the last row.
            int rowCounter;
            rowCounter = 0;
            // In edit mode the table is written even with no relations, so the Add script has a
            // tbody to append to.
            if (((this.AssetUserRelations.Count > 0) 
                        || this.Editing)) {
                @__w.Write("\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\">\n" +
                        "        <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/relationalmapping.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;Asset Relations\n" +
                        "    </div>\n" +
                        "    <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\" id=\"assetUserRelations\">\n" +
                        "        <thead style=\"height: 12px;\">\n" +
                        "        <tr class=\"sml\">\n" +
                        "            <td width");
                @__w.Write("=\"16\" valign=\"middle\" class=\"tblcell\" style=\"height: 14px;\">\n" +
                        "                <div style=\"width: 16px;\">&nbsp;</div>\n" +
                        "            </td>\n" +
                        "            <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap; height: 14px;\">\n" +
                        "                <div style=\"padding-left: 25px; width: 70px;\">Start Date</div>\n" +
                        "            </td>\n" +
                        "            <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap; height: 14px; \">\n" +
                        "                <div style=\"padding-left: 25px; width: 70px;\">End Date</div>\n" +
                        "            </td>\n" +
                        "            <td width=\"16\" valign=\"middle\" class=\"tblcell\" style=\"height: 14px; width: 20px;\">\n" +
                        "                <div style=\"width: 16px;\">&nbsp;</div>\n" +
                        "            </td>\n" +
                        "            <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap; height: 14px;\">\n" +
                        "                <div style=\"padding-left: 25px; width: 128px;\">Type</div>\n" +
                        "            </td>\n" +
                        "            <td width=\"16\" valign=\"middle\" class=\"tblcell\" style=\"height: 14px;\">\n" +
                        "                <div style=\"width: 16px;");
                @__w.Write("\">&nbsp;</div>\n" +
                        "            </td>\n" +
                        "            <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap; height: 14px; width: 172px;\">\n" +
                        "                <div style=\"padding-left: 25px; width: 150px;\">Asset</div>\n" +
                        "            </td>\n" +
                        "            <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap; height: 14px; min-width: 330px; ");
                // In read-only mode the Comments column takes the full width. Edit mode adds a
                // delete column and a trailing spacer, and the spacer takes the full width
                // instead.
                if ((this.Editing == false)) {
                    @__w.Write("width: 100%;");
                }
                @__w.Write("\">Comments</td>\n            ");
                if (this.Editing) {
                    @__w.Write("\n" +
                            "                <td width=\"16\" valign=\"middle\" class=\"tblcell\" style=\"height: 14px; width: 20px;\"></td>\n" +
                            "                <td valign=\"middle\" class=\"tblcell\" style=\"width: 100%;\">&nbsp;</td>\n" +
                            "            ");
                }
                @__w.Write("\n        </tr>\n        </thead>\n        <tbody>\n                 " +
                        "   \n        ");
                // One table row per relation, in collection order. Each relation is rendered as
                // visible text and, in edit mode, also as hidden inputs that carry its values back
                // on post.
                foreach (LS.Models.Assets.AssetUserRelation relation in this.AssetUserRelations) {
                    @__w.Write("\n      \n            <tr class=\"");
                    if (((rowCounter % 2) 
                                == 0)) {
                        @__w.Write("ne ");
                    }
                    // The greyRelation class is added only in read-only mode and only when Greyed
                    // holds true; a null Greyed counts as not greyed.
                    if ((this.Editing == false)) {
                        if ((relation.Greyed != null)) {
                            if (relation.Greyed.Value) {
                                @__w.Write("greyRelation");
                            }
                        }
                    }
                    @__w.Write("\">\n                <td width=\"20\" align=\"center\" class=\"stippel\">\n      " +
                            "              ");
                    string img;
                    // Icon precedence: a non-empty Ou wins (ou.gif), then a non-null AdObjectId
                    // (user2.png), else hand-point.png. For example, an empty Ou with AdObjectId
                    // set gives user2.png.
                    if (string.IsNullOrEmpty(relation.Ou)) {
                        if ((relation.AdObjectId != null)) {
                            img = "user2.png";
                        }
                        else {
                            img = "hand-point.png";
                        }
                    }
                    else {
                        img = "ou.gif";
                    }
                    string title;
                    // The title follows the same precedence as the icon: Ou, then AdGroupName when
                    // AdObjectId is set, otherwise the fixed text 'This user'.
                    if (!string.IsNullOrEmpty(relation.Ou)) {
                        title = relation.Ou;
                    }
                    else {
                        if ((relation.AdObjectId != null)) {
                            title = relation.AdGroupName;
                        }
                        else {
                            title = "This user";
                        }
                    }
                    @__w.Write("\n                    <img width=\"16\" height=\"16\" valign=\"top\" style=\"ma" +
                            "rgin-top:2px\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(img));
                    @__w.Write("\" title=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(title));
                    @__w.Write("\"/>\n                </td>\n                <td align=\"left\" class=\"" +
                            "stippel reldate lef\" ");
                    if (this.Editing) {
                        @__w.Write("title=\"click to alter\"");
                    }
                    @__w.Write(">\n                    <div style=\"width: 95px;\">\n                  " +
                            "      <span>");
                    // A null StartDate renders as an empty span; otherwise the date uses the
                    // current user's DateFormat. The hidden input below gets the same string, so
                    // an untouched row posts its date back in that format.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.StartDate.HasValue ? relation.StartDate.Value.ToString(LS.User.Current().DateFormat) : ""));
                    @__w.Write("</span>\n                        ");
                    if (this.Editing) {
                        // For existing rows, the date picker's onClose writes into the hidden
                        // field startdate<RelationId>. Rows added in the browser use
                        // startdaten<counter> instead.
                        @__w.Write("<input id=\"startdate");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" name=\"startdate");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" type=\"hidden\" value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.StartDate.HasValue ? relation.StartDate.Value.ToString(LS.User.Current().DateFormat) : ""));
                        @__w.Write("\"/>");
                    }
                    @__w.Write("\n                    </div>\n                </td>\n                <td" +
                            " align=\"left\" class=\"stippel reldate lef\" ");
                    if (this.Editing) {
                        @__w.Write("title=\"click to alter\"");
                    }
                    @__w.Write(">\n                    <div style=\"width: 95px;\">\n                  " +
                            "      <span>");
                    // The end date follows the same rules as the start date, with its hidden field
                    // named enddate<RelationId>.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.EndDate.HasValue ? relation.EndDate.Value.ToString(LS.User.Current().DateFormat) : ""));
                    @__w.Write("</span>\n                        ");
                    if (this.Editing) {
                        @__w.Write("<input id=\"enddate");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" name=\"enddate");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" type=\"hidden\" value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.EndDate.HasValue ? relation.EndDate.Value.ToString(LS.User.Current().DateFormat) : ""));
                        @__w.Write("\"/>");
                    }
                    @__w.Write("\n                    </div>\n                </td>\n                <t" +
                            "d width=\"20\" align=\"center\" class=\"stippel\"><img width=\"16\" height=\"16\" va" +
                            "lign=\"top\" style=\"margin-top:2px\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    // The relation-type icon and name come from relation.Type. The row shows
                    // Type.Name, while the add form's options show ReverseName.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.Type.RelationTypeIcon16));
                    @__w.Write("\"/></td>\n                <td align=\"left\" class=\"lef\">\n               " +
                            "     <p style=\"margin-top: 3px; margin-bottom: 1px; white-space: nowrap; pa" +
                            "dding-right: 30px;\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.Type.Name));
                    @__w.Write("</p>\n                    ");
                    if (this.Editing) {
                        // The hidden usercomments<RelationId> field holds the comment for posting.
                        // The inline comment editor finds it through the delete link's rel, which
                        // is also RelationId.
                        @__w.Write("<input id=\"usercomments");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" name=\"usercomments");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" value=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.Comments));
                        @__w.Write("\" type=\"hidden\"/>");
                    }
                    @__w.Write("\n                </td>\n                <td width=\"20\" align=\"cent" +
                            "er\" class=\"stippel\" style=\"border-left: 1px dotted #E1E1E1;\"><img width=\"" +
                            "16\" height=\"16\" valign=\"top\" style=\"margin-top:2px;\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.AssetTypeIcon16));
                    @__w.Write("\"/></td>\n                <td class=\"lef\">\n                    <div ");
                    // Only in edit mode is the asset cell clipped to 172px with an ellipsis, the
                    // same width the script uses for added rows.
                    if (this.Editing) {
                        @__w.Write("style=\"width: 172px; overflow: hidden; text-overflow: ellipsis;\"");
                    }
                    @__w.Write(">\n                        <a style=\"white-space: nowrap;\" class=\"popup\" " +
                            "rel=\"");
                    // AssetId appears in both rel and the asset.aspx query, encoded each time. The
                    // popup class matches the rows the script builds.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.AssetId));
                    @__w.Write("\" href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("asset.aspx?assetid=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.AssetId));
                    @__w.Write("\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.AssetName));
                    @__w.Write("</a>\n                    </div>\n                </td>\n             " +
                            "   <td class=\"lef");
                    // The changeComment class and hover title are added only in edit mode, so
                    // read-only comment cells do not open the inline editor.
                    if (this.Editing) {
                        @__w.Write(" changeComment");
                    }
                    @__w.Write("\" ");
                    if (this.Editing) {
                        @__w.Write("title=\"click to alter\"");
                    }
                    @__w.Write(">\n                    ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.Comments));
                    @__w.Write("\n                </td>\n                ");
                    // The delete cell appears only in edit mode. Its href and rel both carry
                    // RelationId, and the delete script uses href because it is not '#'. A spacer
                    // cell follows to line up with the header.
                    if (this.Editing) {
                        @__w.Write("\n                    <td width=\"20\" align=\"center\" class=\"stippel\">" +
                                "<a href=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" rel=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(relation.RelationId));
                        @__w.Write("\" class=\"deleteUserRelation\"><img width=\"16\" height=\"16\" valign=\"to" +
                                "p\" style=\"margin-top:2px;\" src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/delete16.png\"/></a></td>\n                    <td class=\"lef\">&" +
                                "nbsp;</td>\n                ");
                    }
                    @__w.Write("\n            </tr>  \n\n            ");
                    // Incremented after each row so striping alternates through the whole list.
                    rowCounter = (rowCounter + 1);
                }
                @__w.Write(" \n        </tbody>\n    </table>\n    <br class=\"clear\"/>\n");
            }
            // The add form is written only in edit mode. The Add handler reads its startdate and
            // enddate inputs when building new rows.
            if (this.Editing) {
                @__w.Write("\n" +
                        "    <div id=\"addUserRelation\" style=\"margin-top: 5px; width: 1000px; margin-bottom: 45px;\">\n" +
                        "        <input id=\"startdate\" class=\"datepicker required stylish\" type=\"text\" name=\"startdate\" style=\"width: 92px; vertical-align: top; margin-left: 24px;\"/>\n" +
                        "        <input id=\"enddate\" class=\"datepicker stylish\" type=\"text\" name=\"enddate\" style=\"width: 92px; margin-left: 11px; vertical-align: top;\"/>\n" +
                        "        <select id=\"addUserRelationTypeSelect\" class=\"stylish\" style=\"margin-right: 16px; width: 160px; font-size: 12px; margin-left: 27px; vertical-align: top;\">\n" +
                        "            ");
                // One option per relation type, in RelationTypes order. The value is
                // RelationTypeId, data-icon is the icon file the Add handler reads, and the label
                // is ReverseName.
                foreach (LS.Models.Assets.AssetRelationType relationtype in this.RelationTypes) {
                    @__w.Write("\n                <option value=\"");
                    @__w.Write(relationtype.RelationTypeId);
                    @__w.Write("\" data-icon=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relationtype.RelationTypeIcon16));
                    @__w.Write("\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(relationtype.ReverseName));
                    @__w.Write("</option>\n            ");
                }
                // The asset select starts with only the '-1' (none) and '0' (open picker) options
                // the script relies on. The type select, asset select and comment textarea have no
                // name attribute, so they are not posted themselves. Their values reach the server
                // inside newUserRelations and the row hidden inputs, alongside
                // removeUserRelations.
                @__w.Write(" \n        </select>\n        <select id=\"addUserRelationAssetSelect\" cl" +
                        "ass=\"stylish\" style=\"margin-right: 5px; width: 172px; font-size: 12px; margin-l" +
                        "eft: 5px; vertical-align: top;\">\n            <option value=\"-1\">None selected</" +
                        "option>\n            <option value=\"0\">Select asset...</option>\n        </" +
                        "select>\n        <textarea id=\"addUserRelationComments\" cols=\"24\" rows=\"4\" " +
                        "class=\"stylish\" style=\"width: 320px;\"></textarea>\n        <input id=\"addUserRe" +
                        "lationHiddenAssetIcon\" type=\"hidden\" />\n        <input id=\"newUserRelations" +
                        "\" name=\"newUserRelations\" type=\"hidden\"/>\n        <input id=\"removeUserRelati" +
                        "ons\" name=\"removeUserRelations\" type=\"hidden\"/>\n        <a id=\"addUserRelation" +
                        "Button\" class=\"btn\" href=\"#\" style=\"float: right; margin-top: 5px; margin-right" +
                        ": 15px;\">Add</a>\n    </div>\n");
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.user_tabs_subpages_relations_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1924068214;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    
    
    /// <summary>
    /// Holds one static creation method per page type, each returning a new instance through its
    /// public constructor. The private constructor blocks creating the holder itself from outside
    /// the class.
    /// </summary>
    internal class @FastObjectFactory_app_web_hopuueq3 {
        
        private @FastObjectFactory_app_web_hopuueq3() {
        }
        
        private static object Create_ASP_user_tabs_subpages_subordinates_aspx() {
            return new ASP.user_tabs_subpages_subordinates_aspx();
        }
        
        private static object Create_ASP_user_tabs_subpages_lastchromeos_aspx() {
            return new ASP.user_tabs_subpages_lastchromeos_aspx();
        }
        
        /// <summary>
        /// Creates the page defined above. Each call runs its constructor, which sets
        /// AppRelativeVirtualPath and, on the first call, builds the shared dependency object.
        /// </summary>
        private static object Create_ASP_user_tabs_subpages_relations_aspx() {
            return new ASP.user_tabs_subpages_relations_aspx();
        }
    }
}

/*
 * Builds a helpdesk popup page that outputs one of three dialog forms chosen by the "action" query
 * value: a form to save a custom ticket filter, a form to confirm merging tickets already picked,
 * or a paged ticket picker used to merge tickets or to pick one ticket for an event.
 * FrameworkInitialize creates the three forms and replaces the page's normal rendering with
 * RenderPage. RenderPage writes the inline script and style for the chosen action and then renders
 * only the matching form. Each form's render delegate builds its HTML by hand from database
 * queries, translations and request values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS.Models.Helpdesk;

public partial class helpdesk_HelpdeskActions2
{
    /// <summary>
    /// Created in FrameworkInitialize and rendered only from RenderPage when the action is
    /// "addcustomfilter"; its render delegate lists the current user's saved filters.
    /// </summary>
    protected HtmlForm customticketsfilterfrm;
    /// <summary>
    /// Rendered for the "mergetickets" action; its content depends on the dash-separated "ids"
    /// request value.
    /// </summary>
    protected HtmlForm frmmergetickets;
    /// <summary>
    /// Rendered for both "merge" and "selectticketforevent"; the client script in RenderPage fills
    /// its list and keeps its hidden "ids" input up to date.
    /// </summary>
    protected HtmlForm mergefrm;

    /// <summary>
    /// Runs before the control tree is used, so the forms exist when RenderPage runs. Each form
    /// gets a render delegate that writes its content in place of its normal children. The page's
    /// own delegate is set last and takes over page rendering, so a form appears only when
    /// RenderPage calls RenderControl on it. With view state off there is no state to restore on
    /// postback.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        customticketsfilterfrm = new HtmlForm();
        customticketsfilterfrm.ID = "customticketsfilterfrm";
        customticketsfilterfrm.Method = "post";
        customticketsfilterfrm.Attributes["class"] = "frmConfigPopup";
        customticketsfilterfrm.Enctype = "multipart/form-data";
        customticketsfilterfrm.SetRenderMethodDelegate(RenderCustomTicketsFilterForm);
        Controls.Add(customticketsfilterfrm);

        frmmergetickets = new HtmlForm();
        frmmergetickets.ID = "frmmergetickets";
        frmmergetickets.Method = "post";
        frmmergetickets.Enctype = "multipart/form-data";
        frmmergetickets.Attributes["class"] = "frmConfigPopup";
        frmmergetickets.SetRenderMethodDelegate(RenderMergeTicketsForm);
        Controls.Add(frmmergetickets);

        mergefrm = new HtmlForm();
        mergefrm.ID = "mergefrm";
        mergefrm.Attributes["class"] = "frmConfigPopup";
        mergefrm.SetRenderMethodDelegate(RenderMergeForm);
        Controls.Add(mergefrm);

        SetRenderMethodDelegate(RenderPage);
    }

    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        // Output is buffered and marked no-cache with an already expired date, so each popup open
        // fetches fresh ticket and filter data.
        Response.BufferOutput = true;
        Response.CacheControl = "no-cache";
        Response.Expires = -1;

        // Each branch requires a first load (not a postback). A postback or any other action value
        // writes no output here.
        if (Request["action"] == "addcustomfilter" && !IsPostBack)
        {
            writer.Write(@"
    <script type=""text/javascript"">
        $(document).ready(function() {
            $('#DialogLoader').parent().find("".ui-dialog-buttonset"").children().first().find("".ui-button-text"").text(""");
            // The translation is encoded for JavaScript because it lands inside a double-quoted
            // script string that renames the dialog's first button.
            writer.Write(LS.Tr.Do("Save", LS.Tr.TranslationEncoding.JavaScript));
            writer.Write(@""");
        });
        $(document).off('change', '#customticketsfilterfrm #overwritefilter');
        $(document).on('change', '#customticketsfilterfrm #overwritefilter', function () {
            if ($(this).val() != '0') $('#customticketsfilterfrm #title').val($(this).find(':selected').text());
            else $('#customticketsfilterfrm #title').val('');
        }); 
    </script>
    ");
            // The script comes before the form markup, but its change handler is bound through the
            // document, so it still applies to the select rendered after it.
            customticketsfilterfrm.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "mergetickets")
        {
            // The style removes the dialog container's size limits so the widened dropdowns in the
            // merge form can show outside it.
            writer.Write(@"
<style type=""text/css"">
    #DialogLoader
    {
        overflow: visible !important;
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
    }
</style>
<script>
    $(document).ready(function () {
        $('#frmmergetickets #parentid').LSSlimSelect(false, 'width: 300px;');
        $('#frmmergetickets #mergestatus').LSSlimSelect(false, 'width: 300px;');
    });
</script>
");
            frmmergetickets.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && (Request["action"] == "merge" || Request["action"] == "selectticketforevent"))
        {
            // The picker script keeps the current page in popuppage, which starts at 1. Page size
            // is 100. The handlers are removed with off before on, so reopening the popup in the
            // same document does not stack duplicate handlers.
            writer.Write(@"
<style type=""text/css"">
    #mergefrm
    {
        width: 500px;
    }
    #mergefrm ul
    {
        list-style: none;
        padding-left: 0px;
        width: 100%;
        height: 300px;
        overflow-y: auto;
        overflow-x: hidden;
        width: 500px;
    }
    #mergefrm ul li
    {
        padding: 2px;
        width: 100%;
        cursor: pointer;
    }
    .selectedticket
    {
        background-color: #3399FF;
        color: white;
    }

    #mergefrm .prevbtn, #mergefrm .nextbtn
    {
        color: #0084B4;
    }
    #mergefrm .disabled
    {
        color: #808080;
    }
</style>
<script type=""text/javascript"">
    var popuppage = 1;

    $(document).ready(function () {
        getTickets();
        ");
            // The OK button starts disabled until at least one ticket is selected.
            WriteDialogOkState(writer, true);
            writer.Write(@"
    });

    $(document).off('click', '#mergefrm ul li');
    $(document).on('click', '#mergefrm ul li', function () {
        ");
            // For "selectticketforevent", every selection is cleared before the toggle, so only
            // one ticket stays selected. Clicking the already selected item therefore leaves it
            // selected. For "merge", items toggle on their own, which allows multiple selection.
            if (Request["action"] != "merge")
            {
                writer.Write(@"
        $('.selectedticket').removeClass();
        ");
            }
            // setTicketIds drops parent options whose ticket is no longer selected and adds
            // options for new selections. Titles are cut to 45 characters with no ellipsis. It
            // then sorts the options by numeric value so "-1" stays first, restores the previous
            // choice and writes the ids joined by "|" to the hidden input. For example, selecting
            // 12 and then 7 gives "12|7".
            writer.Write(@"
        if ($(this).hasClass('selectedticket')) $(this).removeClass();  
        else $(this).addClass('selectedticket');
        
        
        setTicketIds();
    });

    function setTicketIds() {
        var ids = '';
        $('#mergeparent option[value!=""-1""]').each(function () {
            if (!$('#mergefrm ul li[data-id=""' + $(this).attr('value') + '""]').hasClass('selectedticket')) {
                $(this).remove();
            }
        });
        $('#mergefrm ul li.selectedticket').each(function () {
            if (ids != '') ids += '|';
            ids += $(this).data('id');
            if ($('#mergeparent option[value=""' + $(this).data('id') + '""]').length == 0) $('#mergeparent').append('<option value=""' + $(this).data('id') + '"" title=""' + $(this).html() + '"">' + $(this).html().substring(0, 45) + '</option>');
        });

        var mergelist = $('#mergeparent option');
        var mergeselected = $('#mergeparent').val();
        mergelist.sort(function(a,b){
            a = a.value;
            b = b.value;
            return a-b;
        });
        $('#mergeparent').html(mergelist);
        $('#mergeparent').val(mergeselected);

        $('#ids').val(ids);
        if (ids === '') {
            ");
            // An empty selection disables OK, and any selection enables it.
            WriteDialogOkState(writer, true);
            writer.Write(@"
        }
        else {
            ");
            WriteDialogOkState(writer, false);
            writer.Write(@"
        }
    }

    function getTickets() {
        ");
            // OK is disabled while the list reloads, because the reload also clears the parent
            // choices built from the old selection.
            WriteDialogOkState(writer, true);
            writer.Write(@"
        $('#mergeselectloading').show();
        $.post('");
            // The path prefix is put before the relative action URL so the request resolves under
            // the application's root path.
            writer.Write(LS.General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=selectmergeable&page=' + popuppage, { filter: $('#mergefilter').val(), tid: '");
            // The current ticket id is sent as "tid" and is also compared in script to skip that
            // ticket in the results. The response is read as Error/Emsg/AddedRows, with Emsg used
            // as the total row count when Error is false.
            writer.Write(HttpUtility.HtmlEncode(Request["id"]));
            writer.Write(@"' }, function (data) {
            data = JSON.parse(data);
            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            else {
                var lis = '';
                for (var i = 0; i < data.AddedRows.length; i++) {
                    if ('");
            writer.Write(HttpUtility.HtmlEncode(Request["id"]));
            // The subject is escaped through a detached div's text-to-html round trip before it
            // goes into the list markup. Each row's first column is the ticket id.
            writer.Write(@"' != data.AddedRows[i][0]) lis += '<li class=""popup"" rel=""hdi||' + data.AddedRows[i][0] + '"" data-id=""' + data.AddedRows[i][0] + '"">#' + data.AddedRows[i][0] + ': ' + $('<div/>').text(data.AddedRows[i][1]).html() + '</li>';
                }
                $('#mergefrm ul').html(lis);

                if (popuppage > 1) $('#mergefrm .prevbtn').removeClass('disabled');
                else $('#mergefrm .prevbtn').addClass('disabled');

                if (popuppage * 100 < data.Emsg) $('#mergefrm .nextbtn').removeClass('disabled');
                else $('#mergefrm .nextbtn').addClass('disabled');

                $('#mergefrm div span').html(((popuppage - 1) * 100) + ' - ' + ((popuppage * 100) > data.Emsg ? data.Emsg : (popuppage * 100)) + ' / ' + data.Emsg);
                $('#mergeselectloading').hide();

                $('#mergeparent option[value!=""-1""]').remove();
            }
        });
    }

    $(document).off('keyup', '#mergefilter');
    $(document).on('keyup', '#mergefilter', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { popuppage = 1; getTickets(); }, 500);
    });

    $(document).off('click', '#mergefrm .prevbtn');
    $(document).on('click', '#mergefrm .prevbtn', function () {
        if (!$(this).hasClass('disabled')) {
            popuppage--;
            getTickets();
        }
    });

    $(document).off('click', '#mergefrm .nextbtn');
    $(document).on('click', '#mergefrm .nextbtn', function () {
        if (!$(this).hasClass('disabled')) {
            popuppage++;
            getTickets();
        }
    });
</script>
");
            // The form markup comes after the script, and its ready handler calls getTickets only
            // once the list and controls exist in the document.
            mergefrm.RenderControl(writer);
            writer.Write("\n");
        }
    }

    /// <summary>
    /// Writes two script lines that set the dialog OK button's disabled look (the ui-state-disabled
    /// class) and its disabled property. The "merge" dialog uses the #dialogOK id inside
    /// #DialogLoader's parent, while "selectticketforevent" uses the .dialogOK class inside
    /// .appendDialog's parent. Any other action writes nothing, so the calls in RenderPage add no
    /// script for it.
    /// </summary>
    private void WriteDialogOkState(HtmlTextWriter writer, bool disabled)
    {
        string classMethod = disabled ? "addClass" : "removeClass";
        string state = disabled ? "true" : "false";

        if (Request["action"] == "merge")
        {
            writer.Write("\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\")." + classMethod + "(\"ui-state-disabled\");");
            writer.Write("\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", " + state + ");\n        ");
        }
        else if (Request["action"] == "selectticketforevent")
        {
            writer.Write("\n            $(\".appendDialog\").parent().find(\".dialogOK\")." + classMethod + "(\"ui-state-disabled\");");
            writer.Write("\n            $(\".appendDialog\").parent().find(\".dialogOK\").prop(\"disabled\", " + state + ");\n        ");
        }
    }

    private void RenderCustomTicketsFilterForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        // Only the current user's filters are loaded, through a bound parameter, and they are
        // sorted by title so the dropdown is alphabetical.
        var dt = LS.DB.ExecuteDataset("SELECT filterid, title FROM htblcustomticketfilters WHERE userid = @userId ORDER BY title", LS.DB.NewDBParameter("@userId", LS.User.Current().UserId));
        writer.Write(@"
        <table>
            <tr>
                <td>
                    <label for=""title"">
                        ");
        writer.Write(LS.Tr.Do("Overwrite existing filter"));
        writer.Write(@":</label>
                </td>
                <td>
                    <select id=""overwritefilter"" name=""overwritefilter"">
                        <option value=""0"">
                            ");
        // Value "0" stands for "do not overwrite". The client script clears the title when this
        // option is chosen and copies the option text into the title otherwise.
        writer.Write(LS.Tr.Do("None"));
        writer.Write("</option>\n                        ");
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write("\n                        <option value=\"");
            // The filter id is written as the option value without encoding. The title is trimmed
            // and HTML-encoded because it is user text.
            writer.Write(dr["filterid"]);
            writer.Write("\">");
            writer.Write(HttpUtility.HtmlEncode(dr["title"].ToString().Trim()));
            writer.Write("</option>\n                        ");
        }
        writer.Write(@"
                    </select>
                </td>
            </tr>
            <tr>
                <td>
                    <label for=""title"">
                        ");
        writer.Write(LS.Tr.Do("Title"));
        writer.Write(@":</label>
                </td>
                <td>
                    <input type=""text"" name=""title"" id=""title"" data-testid=""input-title"" class=""required"" style=""width: 309px;"" />
                </td>
            </tr>
        </table>
    ");
    }

    private void RenderMergeTicketsForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n");
        string where = "";
        // The request must contain "ids". Each dash-separated part must parse as an integer, or
        // int.Parse throws, and empty parts such as in "3--7" throw as well. For "3-7-12" the loop
        // builds "ticketid = 3 OR ticketid = 7 OR ticketid = 12". Only parsed integers go into the
        // SQL text.
        string[] ids = Request["ids"].Split('-');
        foreach (string id in ids)
        {
            if (where != "") where += " OR ";
            where += "ticketid = " + int.Parse(id);
        }

        // The rows are ordered by id, so the lowest selected ticket is the first option and the
        // default parent.
        DataTable idtble = LS.DB.ExecuteDataset("SELECT ticketid, subject FROM htblticket WHERE " + where + " ORDER BY ticketid");
        writer.Write(@"
<table cellpadding=""2"" style=""font-family: Arial, Helvetica, sans-serif; font-size: 12px"">
    <tr>
        <td>
            ");
        writer.Write(LS.Tr.Do("Select parent ticket"));
        writer.Write(@":
        </td>
        <td>
            <select id=""parentid"" name=""parentid"" style=""width: 300px;"">
                ");
        // Ids and subjects are HTML-encoded both in the tooltip and in the visible text.
        foreach (DataRow dr in idtble.Rows)
        {
            writer.Write("\n                    <option value=\"");
            writer.Write(HttpUtility.HtmlEncode(dr["ticketid"]));
            writer.Write("\" title=\"#");
            writer.Write(HttpUtility.HtmlEncode(dr["ticketid"]));
            writer.Write(" ");
            writer.Write(HttpUtility.HtmlEncode(dr["subject"]));
            writer.Write("\">#");
            writer.Write(HttpUtility.HtmlEncode(dr["ticketid"]));
            writer.Write(" ");
            writer.Write(HttpUtility.HtmlEncode(dr["subject"]));
            writer.Write("</option>\n                ");
        }
        writer.Write(@"
            </select>
        </td>
    </tr>
    ");
        // The state selector appears only for users with the ModifyTicket permission. Without it
        // no "mergestatus" field is posted.
        if (LS.User.Current().IsInRole(LS.Enums.Permission.ModifyTicket))
        {
            writer.Write(@"
        <tr>
            <td>
                ");
            writer.Write(LS.Tr.Do("New state"));
            writer.Write(@":
            </td>
            <td>
                <select id=""mergestatus"" name=""mergestatus"" style=""width: 300px;"">
                    <option value=""-1"">");
            writer.Write(LS.Tr.Do("Don't change"));
            writer.Write(" ...</option>\n                    ");
            Dictionary<int, State> states = LS.Controllers.Helpdesk.StateController.GetCachedStates();
            foreach (var state in states)
            {
                writer.Write("\n                        <option value=\"");
                writer.Write(state.Key);
                writer.Write("\" style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(state.Value.Color));
                writer.Write(";\">");
                writer.Write(HttpUtility.HtmlEncode(state.Value.GetNameTranslation()));
                writer.Write("</option>\n                    ");
            }
            writer.Write(@"
                </select>
            </td>
        </tr>
    ");
        }
        writer.Write(@"
</table>
<table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 5px;"">
    <tr>
        <td valign=""top""><img alt="""" src=""");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"images/p2.gif"" align=""absbottom"" width=""16"" height=""16"" style=""padding-top: 2px;""/></td>
        <td valign=""top""><p style=""width: 430px; margin: 0px 0px 0px 5px;"">");
        // Warns that every ticket except the chosen parent is deleted by the merge.
        writer.Write(LS.Tr.Do("All other selected tickets will be deleted and merged into the parent ticket"));
        writer.Write(@".</p></td>
    </tr>
</table>
");
    }

    /// <summary>
    /// Builds the markup for both "merge" and "selectticketforevent". The heading, the parent
    /// selector and the state selector are written only for "merge". The list and the paging
    /// controls are filled later by the client script from RenderPage.
    /// </summary>
    private void RenderMergeForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n");
        string subj = "";
        var dt = new DataTable();
        if (Request["action"] == "merge")
        {
            // The ticket named by "id" must exist. If the query returns no row, dt.Rows[0] throws
            // before anything is written for this form.
            dt = LS.DB.ExecuteDataset("SELECT ticketid, subject, agentid FROM htblticket WHERE ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
            // subj is taken from the database ticket id, while heading uses the raw request id.
            // Both are HTML-encoded where they are written.
            subj = "#" + dt.Rows[0]["ticketid"] + ": " + dt.Rows[0]["subject"];
            string heading = HttpUtility.HtmlEncode("#" + Request["id"] + ": " + dt.Rows[0]["subject"]);

            writer.Write("\n    <div style=\"margin-bottom: 10px; margin-left: 3px; height: 36px;\">");
            writer.Write(LS.Tr.Do("Choose the tickets which you want to merge with"));
            writer.Write("\n        <strong title=\"");
            writer.Write(heading);
            writer.Write("\">");
            writer.Write(heading);
            writer.Write("</strong>.\n    </div>\n ");
        }
        writer.Write(@"
<input type=""text"" autocomplete=""off"" id=""mergefilter"" style=""width: 488px; margin-left: 3px; float: none"" />
<div style=""margin-top: 10px;"">
    <a class=""prevbtn disabled"" style=""margin-left: 5px;"">
        <img alt="""" width=""12"" align=""middle"" height=""12"" src=""");
        writer.Write(LS.General.PathPrefix());
        writer.Write("css/images/back_enabled.png\"style=\"margin-left: -1px; margin-right: 5px;\"/>&nbsp;");
        writer.Write(LS.Tr.Do("Previous"));
        writer.Write(@"</a>
    <span style=""margin-left: 100px;""></span><a class=""nextbtn"" style=""float: right;margin-right: 5px;"">
        ");
        writer.Write(LS.Tr.Do("Next"));
        writer.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"css/images/forward_enabled.png""style=""margin-left: -1px; margin-right: 5px;""/></a>
    <div id=""mergeselectloading"" style=""position: absolute; left: 20px; height: 300px; ");
        // The loading overlay is placed lower in "merge" mode. The 46px gap (134 minus 88) equals
        // the 36px height plus the 10px bottom margin of the heading div, which is rendered only
        // in that mode.
        writer.Write(Request["action"] == "merge" ? "top: 134px;" : "top: 88px;");
        writer.Write(" width: 500px; background-color: white;\">\n        <img alt=\"\" src=\"");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"images/loading.gif"" style=""float: left; margin-left: 242px; margin-top: 100px;"" />
    </div>
</div>
<ul style=""border-top: solid 1px #999999; width: 100%; border-bottom: solid 1px #999999;margin-bottom: 0"">
</ul>
");
        if (Request["action"] == "merge")
        {
            writer.Write(@"
    <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 7px;"">
        <tr>
            <td valign=""top""><img alt="""" src=""");
            writer.Write(LS.General.PathPrefix());
            writer.Write(@"images/p2.gif"" align=""absbottom"" width=""16"" height=""16"" style=""padding-top: 2px;""/></td>
            <td valign=""top""><p style=""width: 425px; margin: 0px 0px 0px 5px;"">");
            writer.Write(LS.Tr.Do("All tickets will be deleted and merged into the parent ticket"));
            writer.Write(@".</p></td>
        </tr>
    </table>
    <table>            
        <tr>
            <td style=""padding-left: 7px"">
                ");
            writer.Write(LS.Tr.Do("Parent Ticket"));
            writer.Write(@":
            </td>
            <td>
                <select id=""mergeparent"" name=""mergeparent"" style=""width: 300px;"">
                    <option value=""-1"" title=""");
            writer.Write(HttpUtility.HtmlEncode(subj));
            writer.Write("\">\n                        ");
            // The visible text is cut to 45 characters plus "..." while the tooltip keeps the full
            // subject. For example, a 60-character subj shows its first 45 characters followed by
            // "...".
            writer.Write(HttpUtility.HtmlEncode(subj.Length > 45 ? subj.Substring(0, 45) + "..." : subj));
            writer.Write(@"</option>
                </select>
            </td>
        </tr>
        ");
            if (LS.User.Current().IsInRole(LS.Enums.Permission.ModifyTicket))
            {
                writer.Write(@"
            <tr>
                <td style=""padding-left: 7px"">
                    ");
                writer.Write(LS.Tr.Do("New state"));
                writer.Write(@":
                </td>
                <td>
                    <select id=""Select1"" name=""mergestatus"" style=""width: 300px;"">
                        <option value=""-1"">");
                writer.Write(LS.Tr.Do("Don't change"));
                writer.Write(" ...</option>\n                        ");
                Dictionary<int, State> states = LS.Controllers.Helpdesk.StateController.GetCachedStates();
                foreach (var state in states)
                {
                    writer.Write("\n                            <option value=\"");
                    writer.Write(HttpUtility.HtmlEncode(state.Key));
                    writer.Write("\" style=\"color: ");
                    writer.Write(state.Value.Color);
                    writer.Write(";\">");
                    writer.Write(HttpUtility.HtmlEncode(state.Value.GetNameTranslation()));
                    writer.Write("</option>\n                        ");
                }
                writer.Write(@"
                    </select>
                </td>
            </tr>
        ");
            }
            writer.Write("\n    </table>\n");
        }
        // "ids" is filled by setTicketIds with "|"-separated ticket ids. The second hidden input
        // posts the current ticket id as "parentid".
        writer.Write("\n<input type=\"hidden\" id=\"ids\" name=\"ids\" />\n<input type=\"hidden\" id=\"Hidden1\" name=\"parentid\" value=\"");
        writer.Write(HttpUtility.HtmlEncode(Request["id"]));
        writer.Write("\" />\n");
    }
}

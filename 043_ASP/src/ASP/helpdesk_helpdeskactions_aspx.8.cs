/*
 * Renders the body of one helpdesk popup dialog per request, chosen by the action query-string
 * value. A single render method walks a chain of checks on action. In each branch whose conditions
 * hold, it writes a style block and a jQuery script to the HtmlTextWriter, renders the child of
 * parameterContainer at that branch's fixed index, and stops, so a request gets one dialog's
 * output. Most branches run only on a first request, not a postback; getcustfields and userconfig
 * build their content directly in code, and importAlert writes nothing. The emitted scripts share
 * page-global state such as window.timeout, window.popuppage and the #agentid field, and they
 * enable the first button of the surrounding jQuery UI dialog only once a valid choice exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Models.Helpdesk;

namespace ASP
{
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Renders the dialog body into __w. Each branch picks its child of parameterContainer by
        /// fixed position, from 0 for assigning tickets up to 32 for editing a template, so the
        /// child at the index a taken branch reads must exist; ControlCollection throws for an
        /// index out of range. Branches are tested in order, and each branch that produces output
        /// leaves the method right after. An action that no branch accepts, or a postback for most
        /// actions, therefore gets only the response headers set below.
        /// </summary>
        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            // The getattachement action keeps whatever response settings it already has. Every
            // other action gets buffered output that browsers and proxies must not cache, so
            // reopening a dialog always fetches fresh content.
            if (Request["action"] != "getattachement")
            {
                // Holds the whole dialog in the buffer until the request finishes, instead of
                // sending it piece by piece.
                Response.BufferOutput = true;
                Response.CacheControl = "no-cache";
                // Expires counts minutes; -1 marks the content as already expired, which together
                // with the no-cache header stops an old copy from being reused.
                Response.Expires = -1;
            }

            // The assign-ticket check sits inside this test. A postback of assigntickets or
            // assignnewticket therefore matches nothing here and falls through to the later
            // checks, which either also require a first request or test other action values.
            if (!Page.IsPostBack)
            {
                // Both actions share one script and child control 0; the script writes the chosen
                // agent into the #agentid field.
                if (Request["action"] == "assigntickets" || Request["action"] == "assignnewticket")
                {
                    #region assign tickets

                    // Opens the style block for the two agent lists, #selectagent and
                    // #selectagent2, and starts the document-ready function. What runs inside
                    // ready depends on the me and id parameters tested next.
                    __w.Write(@"
<style type=""text/css"">
    #selectagent, #selectagent2
    {
        width: 450px;
        float: left;
        height: 315px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
    }
    #selectagent li, #selectagent2 li
    {
        margin: 1px 3px 0px 3px;
        cursor: pointer;
        padding: 2px;
        background-color: #f5f5f5;
    }
    #selectagent li.selectedagent, #selectagent2 li.selectedagent
    {
        background-color: #3399FF;
        color: #ffffff;
    }
    #usersearch, #usersearch2
    {
        float: left;
        max-height: 160px;
        width: 450px;
        border-bottom: 1px solid #a5a5a5;
    }
    
    #usertxt, #usertxt2
    {
        float: left;
        max-height: 160px;
        width: 98%;
        margin: 5px;
    }
    
    .subscriptionitempop, .subscriptionitempop2
    {
        cursor: pointer;
        border-radius: 2px;
    }
    
    #frmAssignTicket .menubar a
    {
        text-decoration: none;
    }

    #SelectServerTab {
        margin-left: 0;
        float: none;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        ");

                    // Without me=1 the dialog opens with its first button disabled. The list-item
                    // click handler enables it, so the button can only be pressed once an agent is
                    // chosen.
                    if (Request["me"] == null || Request["me"] != "1")
                    {
                        __w.Write(@"
            $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        ");
                    }
                    else if (Request["id"] != null && Request["id"] != "" && Request["me"] == "1")
                    {
                        // Looks up the agent of ticket id, passing id as parameter @p1 rather than
                        // splicing it into the SQL. The value becomes a string so it can be
                        // compared with the current user's AgentId as text.
                        string ticketagentid = (LS.DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]))).ToString();

                        // When the ticket already belongs to the current agent, the script tears
                        // the dialog down and shows an info alert. Example: me=1, id=15, ticket
                        // agent 7 and current agent 7 closes the dialog. With current agent 9
                        // nothing is written here, and the first button stays enabled, because the
                        // disabling lines are only emitted in the branch above.
                        if (ticketagentid == LS.User.Current().AgentId.ToString())
                        {
                            // The message passes through LS.Tr.Do on the server and through
                            // htmlEncode on the client before the alert shows it.
                            __w.Write(@"
        $(""#DialogLoader"").dialog(""destroy"");
        $(""#DialogLoader"").remove();
        CustomAlert(htmlEncode('" + LS.Tr.Do("You are already assigned to this ticket", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"!'), 'Info', 'info');
        ");
                        }
                    }


                    // Closes ready and emits the shared picker logic. A case-insensitive :Contains
                    // selector upper-cases both sides, so 'sup' matches 'Support'. Clicking an
                    // item in either list puts its data-aid into #agentid, marks only that item
                    // and enables the button. Typing restarts the single window.timeout timer, so
                    // the refill runs 500 ms after the last keystroke. A refill hides non-matching
                    // items and disables the button again. Switching tab swaps agentslist1 and
                    // agentslist2, clears the marked item and #agentid, and disables the button.
                    __w.Write(@"
    });
    
    jQuery.expr[':'].Contains = function (a, i, m) {
        return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
    };

    $(document).off('click', '#selectagent li');
    $(document).on('click', '#selectagent li', function () {
        $('#agentid').val($(this).data('aid'));
        $('#selectagent li').removeClass('selectedagent');
        $(this).addClass('selectedagent');
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });

    $(document).on('keyup', '#usertxt', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    function refillAgentlist() {
        var search = $('#usertxt').val();
        if (search == '') $(""#selectagent li"").show();
        else {
            $(""#selectagent li"").hide();
            $(""#selectagent li:Contains('"" + search + ""')"").show();
        }
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    $(document).off('click', '#selectagent2 li');
    $(document).on('click', '#selectagent2 li', function () {
        $('#agentid').val($(this).data('aid'));
        $('#selectagent2 li').removeClass('selectedagent');
        $(this).addClass('selectedagent');
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });

    $(document).on('keyup', '#usertxt2', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist2(); }, 500);
    });

    function refillAgentlist2() {
        var search = $('#usertxt2').val();
        if (search == '') $(""#selectagent2 li"").show();
        else {
            $(""#selectagent2 li"").hide();
            $(""#selectagent2 li:Contains('"" + search + ""')"").show();
        }
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    $(document).off('click', '.subscriptionitempop');
    $(document).on('click', '.subscriptionitempop', function () {
        $('#frmAssignTicket #subscr').val($(this).attr('data-type'));
        $(this).parent().parent().find('.subscriptionitempop').css({ 'color' : '#000000', 'background-color': '#ffffff;' });
        $(this).css({ 'color' : '#ffffff', 'background-color': '#39f'});
    });

    $(document).off('click', '.subscriptionitempop2');
    $(document).on('click', '.subscriptionitempop2', function () {
        $('#frmAssignTicket #subscr2').val($(this).attr('data-type'));
        $(this).parent().parent().find('.subscriptionitempop2').css({ 'color': '#000000', 'background-color': '#ffffff;' });
        $(this).css({ 'color': '#ffffff', 'background-color': '#39f' });
    });

    $(document).on('click', '#frmAssignTicket .selectedtab', function (e) {
        e.preventDefault();
    });

    $(document).on('click', '#frmAssignTicket .unselectedtab', function (e) {
        e.preventDefault();

        $('#frmAssignTicket .selectedtab div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
        $('#frmAssignTicket .selectedtab div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabback.png)', 'border-bottom': '1px solid #cccccc' });
        $('#frmAssignTicket .selectedtab div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
        $('#frmAssignTicket .selectedtab').attr('class', 'unselectedtab');

        $(this).find('div:first-child img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
        $(this).find('div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)', 'border-bottom': '1px solid #ffffff' });
        $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
        $(this).attr('class', 'selectedtab');

        if ($(this).attr('id') == 'teamagents') {
            $('#agentslist2').hide();
            $('#agentslist1').show();
        } else {
            $('#agentslist1').hide();
            $('#agentslist2').show();
        }

        $('#frmAssignTicket .selectedagent').removeClass().find('input').prop('checked', false);
        $('#agentid').val('');
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmAssignTicket').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
</script>
");
                    #endregion

                    // Child 0 follows the script. The handlers above are delegated from document,
                    // so they act on matching elements whenever these appear. The
                    // .subscriptionitempop items write their data-type into #subscr, and the ...2
                    // items into #subscr2, highlighting only the clicked one in its group.
                    parameterContainer.Controls[0].RenderControl(__w);
                    __w.Write(@"
");

                    // Stops here so no later branch adds markup to the assign dialog.
                    return;
                }
            }

            // Type picker. The button starts disabled, and a click on a #ttype dd copies its
            // data-tid into #typeid, marks only that entry and enables the button. Ticking
            // #recalculatesla shows the parent of #nowdate; unticking hides it. Each handler is
            // removed with off before on, so reopening the dialog does not stack a second copy on
            // document.
            if (!Page.IsPostBack && Request["action"] == "changetypes")
            {
                #region change ticket type

                __w.Write(@"
<style type=""text/css"">
    .selectedteam
    {
        background-color: #3399FF;
        color: #ffffff;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    $(document).off('click', '#ttype dd');
    $(document).on('click', '#ttype dd', function () {
        $('#typeid').val($(this).data('tid'));
        $('#ttype dd').removeClass('selectedteam');
        $(this).addClass('selectedteam');
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });

    $(document).off('change', '#recalculatesla');
    $(document).on('change', '#recalculatesla', function () {
        if ($(this).prop('checked')) $('#nowdate').parent().show();
        else $('#nowdate').parent().hide();
    });
</script>
");

                // Child 1 follows the script, whose delegated handlers need no ready wait to reach
                // its #ttype entries.
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Priority picker, built like the type picker. It writes data-tid into #priority and
            // toggles the grandparent of #nowdate rather than its parent, so it expects #nowdate
            // one level deeper.
            if (!Page.IsPostBack && Request["action"] == "changepriorities")
            {
                #region change priorities

                __w.Write(@"
<style type=""text/css"">
    .selectedteam
    {
        background-color: #39F;
    }
    .selectedteam span
    {
        color: #ffffff;
    }
    #ttype dd
    {
        padding: 3px 3px 3px 18px;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    $(document).off('click', '#ttype dd');
    $(document).on('click', '#ttype dd', function () {
        $('#priority').val($(this).data('tid'));
        $('#ttype dd').removeClass('selectedteam');
        $(this).addClass('selectedteam');
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });

    $(document).off('change', '#recalculatesla');
    $(document).on('change', '#recalculatesla', function () {
        if ($(this).prop('checked')) $('#nowdate').parent().parent().show();
        else $('#nowdate').parent().parent().hide();
    });
</script>
");
                // Child 2 follows the script for the priority entries.
                parameterContainer.Controls[2].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Renames the first dialog button to the translated word Save once the document is
            // ready; this dialog needs no selection logic.
            if (!Page.IsPostBack && Request["action"] == "renamefiler")
            {
                #region rename filer

                __w.Write(@"
<script type=""text/javascript"">
    $(document).ready(function() {
        $('#DialogLoader').parent().find("".ui-dialog-buttonset"").children().first().find("".ui-button-text"").html(""" + LS.Tr.Do("Save", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @""");
    });
</script>
");
                // Child 3 follows the relabelling script.
                parameterContainer.Controls[3].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Asset picker for an existing ticket. tid must be an integer string: int.Parse on it
            // runs while this script is being built and throws for a missing or non-numeric value,
            // before any of this script is written.
            if (!Page.IsPostBack && Request["action"] == "addasset")
            {
                #region add asset

                // window.popuppage starts at 1, and refillAgentlist runs at once, before ready,
                // fetching up to 100 assets of that page from getassets with the #assetfilter
                // text. Emsg holds the total. Next gets the disabled class when total <= page*100:
                // with 250 assets, page 2 (200) keeps next enabled and page 3 (300) disables it.
                // Prev is disabled on page 1, and both click handlers ignore a disabled link. The
                // totals line reads (page-1)*100 - page*100 / total, e.g. 200 - 300 / 250. Row
                // columns 0, 1, 4 and 5 give id, domain, name and icon file.
                __w.Write(@"
<style type=""text/css"">
    #DialogLoader
    {
        padding: 0;
    }
    #selectagent, #selectuserasset, #selectloggedon
    {
        width: 100%;
        float: left;
        height: 370px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
        border-top: 1px solid #999999;
        margin-top: 4px;
    }
    #selectagent dt, #selectuserasset dt, #selectloggedon dt
    {
        margin: 5px 0px 5px 0px;
        font-weight: bold;
        cursor: pointer;
    }
    #selectagent dd, #selectuserasset dd, #selectloggedon dd
    {
        margin: 3px 0px 3px 0px;
        cursor: pointer;
        padding: 2px;
    }
    .selectedagent
    {
        background-color: #3399FF;
        color: white;
    }
    #usersearch
    {
        float: left;
        max-height: 160px;
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
    }
    #usertxt
    {
        float: left;
        max-height: 160px;
        width: 98%;
    }
    #addassetfrm .menubar a 
    {
        text-decoration: none;
    }
</style>
<script type=""text/javascript"">
    window.popuppage = 1;
    refillAgentlist();      

    $(document).ready(function() {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    $(document).off('click', '#selectagent dd');
    $(document).off('click', '#selectuserasset dd');
    $(document).off('click', '#selectloggedon dd');
    $(document).on('click', '#selectagent dd', function () {
        selectticketasset($(this));
    });
    $(document).on('click', '#selectuserasset dd', function () {
        selectticketasset($(this));
    });
    $(document).on('click', '#selectloggedon dd', function () {
        selectticketasset($(this));
    });

    function selectticketasset(item) {
        if(item.hasClass('selectedagent')) {
            item.removeClass('selectedagent');
        }
        else {
            item.addClass('selectedagent');
        }
        var assetids = new Array();
        $('#selectagent dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });
        $('#selectuserasset dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });
        $('#selectloggedon dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });

        $('#agentid').val(JSON.stringify(assetids));
          
        if(assetids.length > 0) {
            $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
        else {
            $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
    }

    $(document).off('click', '#prevpa');
    $(document).on('click', '#prevpa', function(event) {
        event.preventDefault();
        if(!$(this).hasClass('disabled')) {
            window.popuppage--;
            refillAgentlist();
        }
    });
    $(document).off('click', '#nextpa');
    $(document).on('click', '#nextpa', function(event) {
        event.preventDefault();
        if(!$(this).hasClass('disabled')) {
            window.popuppage++;
            refillAgentlist();
        }
    });

    $(document).off('keyup', '#assetfilter');
    $(document).on('keyup', '#assetfilter', function () {
        window.popuppage = 1;
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    $(document).off('keyup', '#userassetfilter');
    $(document).on('keyup', '#userassetfilter', function () {
        var srch = $('#userassetfilter').val();
        if (srch == '') $(""#selectuserasset dd"").show();
        else {
            $(""#selectuserasset dd"").hide();
            $(""#selectuserasset dd:Contains('"" + srch + ""')"").show(); 
        }
    });
    
    $(document).off('keyup', '#loggedonassetfilter');
    $(document).on('keyup', '#loggedonassetfilter', function () {
        var srch = $('#loggedonassetfilter').val();
        if (srch == '') $(""#selectloggedon dd"").show();
        else {
            $(""#selectloggedon dd"").hide();
            $(""#selectloggedon dd:Contains('"" + srch + ""')"").show();
        }
    });

    function refillAgentlist() {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        var search = $('#assetfilter').val();
        var page = window.popuppage;
          
        if(page == 1)$(""#prevpa"").addClass('disabled');
        else $(""#prevpa"").removeClass('disabled');
          
        $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
          
        $.getJSON(""HelpdeskActions.aspx?action=getassets&tid=" + int.Parse(Request["tid"]) + @"&length=100&page=""+page +""&s=""+search,function(data) {

            if (!data.Error) {
                if(parseInt(data.Emsg) <= (page*100)) $(""#nextpa"").addClass('disabled');
                else $(""#nextpa"").removeClass('disabled');

                //AssetID, Domain, IPAddress, Assettype, AssetName, AssetTypeIcon10
                var buffer = """";
                for (var i = 0; i < data.AddedRows.length; i++) {

                    buffer += ""<dd "";
                    " + (LS.User.Current().IsInRole(Permission.SHOW_AGENT_INFO_F1) ? @"
                    buffer += ""class=\""popup\"" rel=\"""" + data.AddedRows[i][0] + ""\"" "";
                    " : "") + @"
                    buffer += ""data-aid=\"""" + data.AddedRows[i][0] + ""\"">"" +
                        ""<img src=\""" + LS.General.PathPrefix() + @"images/"" + data.AddedRows[i][5] + ""\"" alt=\""\"" class=\""picbox\"" width=\""10\"" height=\""10\""/>&nbsp;"" +
                        ""<span style=\""margin-top: 15px;\"">"" + data.AddedRows[i][4] + ""</span><span style=\""margin-top: 15px; color: grey;\"">"" +
                        ""(""+data.AddedRows[i][1]+"")</span></dd>"";
                }
                $(""#selectagent dd"").remove();
                $(""#selectagent"").append(buffer);
                $('#assetfrmtotals').html((page - 1) * 100 + ' - ' + page * 100 + ' / ' + data.Emsg);

            } else {
                //TODO: show error
                CustomAlert(data.Emsg, ""Error during retrieving asset list..."", ""error"");
            }


        });
    }
    
    $(document).off('click', '#addassetfrm .scanningblock .unselectedtab');
    $(document).on('click', '#addassetfrm .scanningblock .unselectedtab', function(e) {
        e.preventDefault();
        
        $('.selectedtab div:first-child img').css('border-bottom','1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
        $('.selectedtab div:nth-child(2)').css({'background-image':'url(" + LS.General.PathPrefix() + @"images/tabback.png)','border-bottom':'1px solid #cccccc'});
        $('.selectedtab div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
        $('.selectedtab').attr('class', 'unselectedtab');
        
        $(this).find('div:first-child img').css('border-bottom','1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
        $(this).find('div:nth-child(2)').css({'background-image':'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)','border-bottom':'1px solid #ffffff'});
        $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
        $(this).attr('class', 'selectedtab');
        
        if ($(this).attr('id') == 'allassets') {
            $('#alluserassets').hide();
            $('#allloggedonassets').hide();
            $('#allpossibleassets').show();
        } else if ($(this).attr('id') == 'loggedonassets') {
            $('#allpossibleassets').hide();
            $('#alluserassets').hide();
            $('#allloggedonassets').show();
        }
        else {
            $('#allpossibleassets').hide();
            $('#alluserassets').show();
            $('#allloggedonassets').hide();
        }

        $('.selectedagent').removeClass();
        $('#agentid').val('');
        $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#addassetfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    $(document).on('click', '#addassetfrm .scanningblock .selectedtab', function(e) {
        e.preventDefault();
    });

</script>
");
                // Child 4 follows the script. Clicking an entry in any of the three asset lists
                // toggles it. Every selected data-aid across all three lists is then gathered into
                // a JSON array string in #agentid, e.g. ["12","40"], and the button is enabled
                // only while that array is non-empty. Typing in #assetfilter resets to page 1 and
                // refetches after 500 ms, while the user-asset and logged-on filters only hide and
                // show local entries. Users with SHOW_AGENT_INFO_F1 get class popup and a rel id
                // on each fetched entry.
                parameterContainer.Controls[4].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Edit-ticket form. The id parameter must be an integer string: it is parsed twice
            // while the scripts are built, for the setCustomFields calls fired when the ticket
            // type changes.
            if (!Page.IsPostBack && Request["action"] == "savefrmticket")
            {
                #region basic setup

                // Only agents may edit here. Anyone else gets a script that shows an info alert
                // and closes and removes #DialogLoader, and no form is rendered.
                if (!LS.User.Current().IsAgent())
                {
                    __w.Write(@"
        <script type=""text/javascript"">
            $(document).ready(function() {
                CustomAlert('" + LS.Tr.Do("Agent needs to perform some actions first", LS.Tr.TranslationEncoding.IGNORE) + @".', 'Info', 'info');
                $(""#DialogLoader"").dialog('close');
                $(""#DialogLoader"").remove();
            });
        </script>
    ");
                    return;
                }

                // First handler set. setEditFrmSubscribers joins every subscriber row without a
                // select as aid|type: rows 4 (type 1) and 9 (type 2) give 4|1,9|2 in
                // #editfrmsubscribers. Removing a row appends its aid to the comma list in
                // #editfrmsubscribersremove, and re-adding that agent drops it again, so 3,8
                // becomes 3 when agent 8 returns. An agent already in the table only raises an
                // alert. Changing type, state or priority ticks #recalculatesla and fires its
                // change so #nowdate's row shows. A state value of 1 outlines empty
                // .requiredOnClosing fields and writes Required beside them.
                __w.Write(@" 
        <style type=""text/css"">
            #newtickettable2 .infoImageBalloon
            {
                display: none;
            }
            #edittickfrm select
            {
                width: 220px;
            }
            #edittickfrm label
            {
                white-space: nowrap;
            }
            fieldset
            {
                border: 1px solid #bbb;
                box-shadow: 2px 2px 3px #ddd;
            }
            .editfrmsubscriptionitem
            {
                cursor: pointer;
            }
    
            .remeditfrmsubscriber
            {
                cursor: pointer;        
            }
    
            #edittickfrm fieldset div .selectp
            {
                float: left;
            }
            
            #edittickfrm .btn {
                color: #333333;
            }
            
            #edittickfrm #agentselectdiv a {
                margin-right: 3px;
                float: left;
                margin-top: 5px;
            }
            
            #agentselectdiv {
                margin-left: -3px;
                max-width: 290px;
            }

            #newtickettable #whiterow td {
                height: 10px;
            }
        </style>
        <script type=""text/javascript"">
            $(document).ready(function () {
                setEditFrmSubscribers();

                $('fieldset .selectp').each(function () {
                    $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 252px;'); 
                });
                $('fieldset .selectp2').each(function () {
                    $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 80px;');
                });

                setTimeout(function() {$('#edittickfrm').css('height', $('#edittickfrm').parent().height() + 'px');}, 1000);
            });

            $("".timepicker"").LSTimePicker();

            $(document).off('change', '#edittickfrm #ttype');
            $(document).on('change', '#edittickfrm #ttype', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');
        
                setCustomFields('" + int.Parse(Request["id"]) + @"', undefined, $(this).val());
            });

            $(document).off('change', '#edittickfrm #state');
            $(document).on('change', '#edittickfrm #state', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');

                if ($(this).val() == 1) {

                    $.each($("".requiredOnClosing""), function () {
                        var dit = $(this);

                        if (dit.val() == """" || dit.val() == undefined) {
                            if (dit.is(""select"")) {
                                dit.parent().next().css(""border"", ""1px solid tomato"");
                            } else {
                                dit.css(""border"", ""1px solid tomato"");
                            }
                            dit.parents(""td"").siblings("".validation"").html(""Required"");
                        }
                    });
                }
            });

            $(document).off('change', '#edittickfrm #priority');
            $(document).on('change', '#edittickfrm #priority', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');
            });

            $(document).off('change', '#recalculatesla');
            $(document).on('change', '#recalculatesla', function () {
                if ($(this).prop('checked')) $('#nowdate').parent().parent().show();
                else $('#nowdate').parent().parent().hide();
            });

            $(document).on('click', '.remeditfrmsubscriber', function (e) {
                var currentremove = $('#editfrmsubscribersremove').val();
                if (currentremove != '') currentremove += ',';
                currentremove += $(this).closest('tr').attr('data-aid');
                $('#editfrmsubscribersremove').val(currentremove);
                $(this).parent().remove();
                setEditFrmSubscribers();
            });


            $(document).off('click', '#addeditfrmsubscriber');
            $(document).on('click', '#addeditfrmsubscriber', function (e) {
                e.preventDefault();
                StandardAppendDialog('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=selectsubscribers&id=" + HttpUtility.HtmlEncode(Request["id"]) + @"&Type=1', '" + LS.Tr.Do("Select agent", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        $.each(data.AddedRows, function() {
                            if($('#editfrmsubscriberstable tbody tr[data-aid=""' + this[0] + '""]').length > 0) CustomAlert('" + LS.Tr.Do("This agent has already been added", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @".');
                            else
                            {
                                var newrow = $('#addsubscriptiontr').clone();
                                newrow.attr('id', '');
                                newrow.attr('data-aid', this[0]);
                                newrow.find('td:first-child').html(this[1]);
                                newrow.show();
                                $('#editfrmsubscriberstable tbody').append(newrow);
                                $('#DialogLoader').scrollTop($('#DialogLoader').scrollTop() + 50);
                                var currentremove = $('#editfrmsubscribersremove').val().split(',');
                                var newcurrentremove = '';
                                for (var i = 0; i < currentremove.length; i++) {
                                    if (currentremove[i] != this[0]) {
                                        if (newcurrentremove != '') newcurrentremove += ',';
                                        newcurrentremove += currentremove[i];
                                    }
                                }
                                $('#editfrmsubscribersremove').val(newcurrentremove);

                                setEditFrmSubscribers();
                            }
                        });
                        
                    }
                }, '" + LS.Tr.Do("Select subscriber", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"');

            });

            $(document).off('click', '.editfrmsubscriptionitem');
            $(document).on('click', '.editfrmsubscriptionitem', function () {
                $(this).parent().find('.editfrmsubscriptionitem').css({ 'opacity': '0.25', 'filter': 'alpha(opacity=25)' });
                $(this).css({ 'opacity': '1', 'filter': 'alpha(opacity=100)' });
                $(this).parent().attr('data-type', $(this).attr('data-type'));
                setEditFrmSubscribers();
            });
            function setEditFrmSubscribers() {
                var subss = '';
                $('#editfrmsubscriberstable tbody tr').each(function () {
                    if ($(this).find('select').length == 0) {
                        if (subss != '') subss += ',';
                        subss += $(this).attr('data-aid') + '|' + $(this).attr('data-type');
                    }
                });
                $('#editfrmsubscribers').val(subss);
            }

            $(document).on('click', 'label', function() {
                if (!$(this).attr('for') && $(this).prev().is('input')) $(this).prev().trigger('click');
            });

    $(document).off('click', '#edittickfrm #assigntoselfeddit');
    $(document).on('click', '#edittickfrm #assigntoselfeddit', function(e) {
        e.preventDefault();
        $('#edittickfrm #agent').val('" + LS.User.Current().AgentId + @"');
        ");
                LS.Models.Helpdesk.Client c = LS.Controllers.Helpdesk.ClientController.GetCachedClient(LS.User.Current().UserId);
                // Clearing the assignment sets #agent to -1 and swaps the links back. The agent
                // button opens the assignnewticket dialog and takes row 0: column 0 goes into
                // #agent and column 1 is shown as the name. The assign-to-self link hides when
                // that id equals the current AgentId compared as strings. Of changeslatime,
                // removeticketsla and customticketsla, ticking one unticks the other two, while
                // unticking leaves the rest alone, so clicks never leave two of them ticked.
                __w.Write(@"
        $('#edittickfrm #agentselecteddiv').html('<span>" + HttpUtility.HtmlEncode(c.Name.Replace("\\", "\\\\")) + @"');
        $('#edittickfrm #assigntoselfeddit').hide();
        $('#edittickfrm .delassigned').show();
    });

    $(document).off('click', '#edittickfrm .delassigned');
    $(document).on('click', '#edittickfrm .delassigned', function(e) {
        e.preventDefault();
        $('#edittickfrm #agent').val('-1');
        $('#edittickfrm #agentselecteddiv').html('');
        $('#edittickfrm .delassigned').hide();
        $('#edittickfrm #assigntoselfeddit').show();
    });

    $(document).off('click', '#edittickfrm #agentassignbtn');
    $(document).on('click', '#edittickfrm #agentassignbtn', function(e) {
         e.preventDefault();
         StandardAppendDialog('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=assignnewticket', '" + LS.Tr.Do("Select agent", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"', function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else {
                $('#edittickfrm #agent').val(data.AddedRows[0][0]);
                $('#edittickfrm #agentselecteddiv').html('<span>' + data.AddedRows[0][1] + '</span>');

                if(data.AddedRows[0][0] === '" + LS.User.Current().AgentId + @"') $('#edittickfrm #assigntoselfeddit').hide();
                else $('#edittickfrm #assigntoselfeddit').show();
                $('#edittickfrm .delassigned').show();
            }
         }, '" + LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"');

    });

    $(document).off('change', '#changeslatime, #removeticketsla, #customticketsla');
    $(document).on('change', '#changeslatime, #removeticketsla, #customticketsla', function() {
        if($(this).prop('checked')) {
            if($(this).attr('id') === 'changeslatime') {
                $('#removeticketsla').prop('checked', false);
                $('#customticketsla').prop('checked', false);
            }
            else if($(this).attr('id') === 'removeticketsla') {
                $('#changeslatime').prop('checked', false);
                $('#customticketsla').prop('checked', false);
            }
            else if($(this).attr('id') === 'customticketsla') {
                $('#changeslatime').prop('checked', false);
                $('#removeticketsla').prop('checked', false);
            }
        }
    });
        </script>
        ");

                #endregion

                // Rendered between the two scripts because the second one calls datetimepicker on
                // #deadline directly, without waiting for ready, so it only finds a #deadline
                // written before it. Each binding in the second script is preceded by off for the
                // same event and selector, so it replaces the one the first script bound for that
                // pair.
                parameterContainer.Controls[5].RenderControl(__w);

                // The date picker takes the user's JDateFormat and first day of week, plus the
                // culture's short time pattern with its first tt changed to TT, so h:mm tt becomes
                // h:mm TT. With closing=1 the three check functions run at once and closing is set
                // true; any other value sets closing false.
                __w.Write(@"
        <script type=""text/javascript"">


            $('#deadline').datetimepicker({
                dateFormat: '" + LS.User.Current().JDateFormat + @"',
                timeFormat: '" + HttpUtility.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern) + @"'.replace('tt', 'TT'),
                firstDay: '" + LS.User.Current().Firstdayofweek + @"'
            });
            $("".timepicker"").LSTimePicker();

            $(document).off('change', '#edittickfrm #ttype');
            $(document).on('change', '#edittickfrm #ttype', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');
                setCustomFields('" + int.Parse(Request["id"]) + @"', undefined, $(this).val());
            });

            $(document).off('change', '#edittickfrm #state');
            $(document).on('change', '#edittickfrm #state', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');
            });

            $(document).off('change', '#edittickfrm #priority');
            $(document).on('change', '#edittickfrm #priority', function () {
                $('#edittickfrm #recalculatesla').prop('checked', true);
                $('#edittickfrm #recalculatesla').trigger('change');
            });

            $(document).off('change', '#recalculatesla');
            $(document).on('change', '#recalculatesla', function () {
                if ($(this).prop('checked')) $('#nowdate').parent().parent().show();
                else $('#nowdate').parent().parent().hide();
            });

            $(document).off('click', '.editfrmsubscriptionitem');
            $(document).on('click', '.editfrmsubscriptionitem', function () {
                $(this).parent().find('.editfrmsubscriptionitem').css({ 'opacity': '0.25', 'filter': 'alpha(opacity=25)' });
                $(this).css({ 'opacity': '1', 'filter': 'alpha(opacity=100)' });
                $(this).parent().attr('data-type', $(this).attr('data-type'));
                setEditFrmSubscribers();
            });

            " + (Request["closing"] != null && Request["closing"] == "1" ? @"
                checkRequiredFields();
                checkRequiredOnClosingFields();
                checkValidity();
                closing = true;
            " : @"
            closing = false;
            ") + @" 
        </script>
    ");
                return;
            }

            // Knowledge-base picker with the button disabled at first. If the page has no category
            // lists, a note says nothing is visible to normal users. If the server's cached
            // article list is empty, a second note is added and the first dialog button is
            // removed. Clicking an article stores its data-kbid in #kbid and enables the button.
            // Filtering, or choosing another category in #selectkbcat, clears the choice and
            // disables the button; a category change shows only the list whose data-catlistid
            // equals the chosen value.
            if (!Page.IsPostBack && Request["action"] == "selectknowledge")
            {
                #region select knowledge

                __w.Write(@"
<style type=""text/css"">
    #allcatslist ul
    {
        list-style: none;
    }
    #allcatslist ul li
    {
        padding: 5px 5px 5px 25px;
        cursor: pointer;
        background: url(""/images/file.gif"") no-repeat scroll 3px 5px #ffffff;
    }
    #allcatslist ul li:hover
    {
        background: url(""/images/file.gif"") no-repeat scroll 3px 5px whitesmoke;
    }
    #allcatslist ul li.selectedknowledge:hover
    {
        background: url(""/images/file.gif"") no-repeat scroll 3px 5px #777777;
    }
    #allcatslist ul li.selectedknowledge
    {
        color: white;
        background: url(""/images/file.gif"") no-repeat scroll 3px 5px #777777;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        if($('#allcatslist ul').length == 0) if($('#allcatslist ul').length == 0) $('#selectknowledgefrm').append('<p>" + LS.Tr.Do("There are no knowledgebase articles visible to normal users", LS.Tr.TranslationEncoding.IGNORE) + @".</p>');
        " + (LS.Controllers.Helpdesk.KBArticleController.GetClonedCachedArticles().Count == 0
                        ? "$('#selectknowledgefrm').append('<p>" + LS.Tr.Do("There are no knowledgebase articles yet", LS.Tr.TranslationEncoding.IGNORE) + @".</p>'); $('#DialogLoader').next().find('.ui-dialog-buttonset .ui-button:first-child').remove();"
                        : "") + @"

        $('#selectkbcat').LSSlimSelect(false, 'width: 252px;');
    });
    $(document).off('click', '#selectknowledgefrm #allcatslist ul li');
    $(document).on('click', '#selectknowledgefrm #allcatslist ul li', function () {
        $('#selectknowledgefrm ul li').removeClass();
        $(this).addClass('selectedknowledge');
        $('#kbid').val($(this).attr('data-kbid'));
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });
    $(document).off('keyup', '#kbfilter');
    $(document).on('keyup', '#kbfilter', function () {
        var search = $(this).val();
        if (search == '') $(""#selectknowledgefrm ul li"").show();
        else {
            $(""#selectknowledgefrm ul li"").hide();
            $(""#selectknowledgefrm ul li:Contains('"" + search + ""')"").show();
        }

        $visible = $('#selectknowledgefrm ul li').filter(function () {
            return $(this).css('display') != 'none';
        });
        $('#selectknowledgefrm ul li').removeClass();

        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    
    $(document).on('change', '#selectkbcat', function() {
        $('#selectknowledgefrm ul li').removeClass();
        $('#allcatslist ul').hide();
        $('#allcatslist ul[data-catlistid=""' + $(this).val() + '""]').show();
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#selectknowledgefrm').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
</script>
");
                // Child 6 follows the script; its lists are the ones the category and filter
                // handlers show and hide.
                parameterContainer.Controls[6].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Note editor. createCLeditor builds an editor on the text field, 890 wide and 170
            // less than the window height, e.g. 630 for an 800-pixel window. The z-index rules
            // keep the editor popups above the drop zone.
            if (!Page.IsPostBack && Request["action"] == "editnote")
            {
                #region edit note

                __w.Write(@"
<style type=""text/css"">
    .cleditorPopup 
    {
        z-index: 101;   
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        createCLeditor('text', '', '', 890, parseInt($(window).height()) - 170);
        $('#dropzonetext').css('z-index', '1');
    });
</script>
");
                // Child 7 follows the editor script.
                parameterContainer.Controls[7].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // User editor opened from a ticket. Fields of #edituseradtable are disabled, and the
            // form widens to 840 px when #addata exists. Typing in an input or textarea of the
            // form's tables ticks that row's checkbox, and clicking a table image ticks the
            // checkbox right before it. The picture delete link sets #delimg to 1 and shows
            // data-oldsrc again. The upload link targets uploadhduserimage with the HTML-encoded
            // id.
            if (!Page.IsPostBack && Request["action"] == "edittickclient")
            {
                #region edit tickclient

                __w.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#edituseradtable input, #edituseradtable textarea').attr('disabled', 'disabled');
        if ($('#addata').length != 0) $('#frmedittickclient').css('width', '840px');
        $('#frmedittickclient').find('input, textarea').addClass('stylish');
    });
    $(document).off('click', '#newuserpic');
    $(document).on('click', '#newuserpic', function (e) {
        e.preventDefault();
        initFileUpload('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage&id=" + HttpUtility.HtmlEncode(Request["id"]) + @"');
        openFileUploadDialog();

    });

    $(document).off('click', '#frmedittickclient table img');
    $(document).on('click', '#frmedittickclient table img', function () {
        if ($(this).prev().is('input:checkbox')) $(this).prev().trigger('click');
    });
    $(document).off('keyup', '#frmedittickclient table input, #frmedittickclient table textarea');
    $(document).on('keyup', '#frmedittickclient table input, #frmedittickclient table textarea', function () {
        $(this).closest('tr').find('input:checkbox').prop('checked', true);
    });

    $(document).on('click', '#frmedittickclient #imgInfo #imgDel', function (e) {
        e.preventDefault();
        $('#frmedittickclient #delimg').val('1');
        $('#frmedittickclient #picture').attr('src', $('#frmedittickclient #picture').attr('data-oldsrc'));
        $('#frmedittickclient #imgInfo').hide();
    });
</script>
");
                // Child 8 follows the script whose handlers fill #delimg and the row checkboxes.
                parameterContainer.Controls[8].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }
            else if (Request["action"] == "editnotehistory" || Request["action"] == "editdescriptionhistory")
            {
                #region edit note history / edit description history

                // Unlike the neighbouring branches, the postback test is inside here, so a
                // postback of these two actions continues to the checks below. Cancel is hidden
                // and OK is relabelled with the translated Close, leaving a single button.
                if (!Page.IsPostBack)
                {
                    __w.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $(""#dialogCancel"").hide();
        $(""#dialogOK"").find("".ui-button-text"").text('" + LS.Tr.Do("Close", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"');
    });
</script>
<style type=""text/css"">
    #DialogLoader form {
        overflow: auto;
    }
</style>
");
                    // Child 9 follows; the form inside #DialogLoader scrolls when the history is
                    // long.
                    parameterContainer.Controls[9].RenderControl(__w);
                    __w.Write(@"

");

                    return;
                }
                #endregion
            }

            // SLA change form. When a #missingsla element exists, the first dialog button is
            // removed at ready, and every .selectp gets a 50 px slim select.
            if (Request["action"] == "changesla" && !Page.IsPostBack)
            {
                #region change sla

                __w.Write(@"
<style type=""text/css"">
    #changeslafrm .slashuve select
    {
        float: left;
        font-size: 11px;
        margin-right: 2px;
        width: auto;
    }
    
    #changeslafrm label
    {
        font-weight: bold;
    }
    #changeslafrm td
    {
        vertical-align: top;
    }

    #DialogLoader
    {
        overflow: visible !important;
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        if ($('#missingsla').length > 0) $('#DialogLoader').parent().find("".ui-dialog-buttonset"").children().first().remove();
        $('#changeslafrm .selectp').each(function () {
            $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 50px;');
        });
    });
</script>
");
                // Child 10 follows the SLA script.
                parameterContainer.Controls[10].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Custom SLA form. #hours gets a 198 px slim select, and every other .selectp with a
            // non-empty id gets a 50 px one; elements without an id are skipped because the
            // selector is built from the id.
            if (Request["action"] == "customsla" && !Page.IsPostBack)
            {
                #region custom sla

                __w.Write(@"
<style type=""text/css"">
    #customslafrm .slashuve select
    {
        float: left;
        font-size: 11px;
        margin-right: 2px;
        width: auto;
    }

    #customslafrm label
    {
        font-weight: bold;
    }
    #customslafrm td
    {
        vertical-align: top;
    }

    #DialogLoader
    {
        overflow: visible !important;
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#customslafrm #hours').LSSlimSelect(false, 'width: 198px;');
        $('#customslafrm .selectp:not(#hours)').each(function () {
            if ($(this).attr('id') !== undefined && $(this).attr('id') !== '') {
                $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 50px;');
            }
        });
    });
</script>
");
                // Child 11 follows the custom SLA script.
                parameterContainer.Controls[11].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Field picker for a report. Clicking an entry marks only it and copies its data-aid
            // into #fieldid; this script never disables the dialog button.
            if (Request["action"] == "addcustom" && !Page.IsPostBack)
            {
                #region custom selector in report

                __w.Write(@"
<style type=""text/css"">
    #customfieldselect dd
    {
        margin: 0px;
        padding-left: 2px;
    }
    #customfieldselect dd:hover
    {
        background-color: Highlight;
        color: HighlightText;
        cursor: pointer;
    }
    #customfieldselect dd.selected
    {
        background-color: Highlight;
        color: HighlightText;
    }
    #customfieldselect dd.selected *
    {
        color: HighlightText;
    }
    #customfieldselect dd:hover *
    {
        color: HighlightText;
    }
    #DialogLoader
    {
        padding: 0px;
    }
</style>
<script type=""text/javascript"">
    $(document).off('click', '#customfieldselect dd');
    $(document).on('click', '#customfieldselect dd', function (event) {
        $(""#customfieldselect dd"").removeClass(""selected"");
        $(this).addClass(""selected"");

        $(""#customfieldselect input#fieldid"").val($(this).attr(""data-aid""));


    });
</script>
");
                // Child 12 follows the field picker script.
                parameterContainer.Controls[12].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Duplicate-ticket form. At ready the slim selects, an editor on duplicatedescription
            // (1000x380) and both hidden lists are set up. The change-user link opens selectclient
            // with single=1, stores row 0 column 0 in #clientforcopydata, and shows column 1 with
            // column 2 in brackets. The select-all link checks every box and switches its own id
            // to the unselect id, so the next click lands in the other handler; unselect clears
            // the boxes and the hidden list. setdupattach joins data-id of checked boxes, e.g.
            // 5,7; setdupccusers does the same with data-uid into #dupccusers.
            if (Request["action"] == "duplicateticket" && !Page.IsPostBack)
            {
                #region duplicate ticket

                __w.Write(@"
<style type=""text/css"">
    #duplicateticketfrm select 
    {
        width: 220px;   
    }
        
    #duplicateticketfrm label 
    {
        display: block;
    }
    #duplicateticketfrm table tr td:first-child {
        white-space: nowrap;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('.selectp').each(function () {
            $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 252px;');
        });
        $(window).trigger('resize');
        createCLeditor('duplicatedescription', undefined, undefined, 1000, 380);
        setdupattach();
        setdupccusers();

        $('#dropzoneduplicatedescription').css('z-index', '1');
    });
    $(document).off('click', '#changeclientforcopy');
    $(document).on('click', '#changeclientforcopy', function (e) {
        e.preventDefault();
        StandardAppendDialog('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=selectclient&single=1', '" + LS.Tr.Do("Select user", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"', function (data) {
            data = $.parseJSON(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else {
                $('#clientforcopydata').val(data.AddedRows[0][0]);
                $('#clientforcopy').html(data.AddedRows[0][1] + '<span style=""font-size: 11px; margin-left: 3px;"">(' + data.AddedRows[0][2] + ')</span>');
            }
        });
    });
    $(document).off('click', '#unselectdupattach');
    $(document).on('click', '#unselectdupattach', function (e) {
        e.preventDefault();
        $(this).parent().find('input').prop('checked', false);
        $(this).attr('id', 'selectdupattach');
        $(this).html('" + LS.Tr.Do("Select all", LS.Tr.TranslationEncoding.IGNORE) + @"');
        $('#dupattach').val('');
    });
    $(document).off('click', '#selectdupattach');
    $(document).on('click', '#selectdupattach', function (e) {
        e.preventDefault();
        $(this).parent().find('input').prop('checked', true);
        $(this).attr('id', 'unselectdupattach');
        $(this).html('" + LS.Tr.Do("Unselect all", LS.Tr.TranslationEncoding.IGNORE) + @"');
        setdupattach();
    });
    function setdupattach() {
        var checkeddupattach = '';
        $('#dupattachtbl input:checked').each(function () {
            if (checkeddupattach != '') checkeddupattach += ',';
            checkeddupattach += $(this).attr('data-id');
        });
        $('#dupattach').val(checkeddupattach);
    }
    $(document).off('change', '#dupattachtbl input');
    $(document).on('change', '#dupattachtbl input', function () {
        setdupattach();
    });

    $(""#followupdate"").datepicker({
        buttonImage: '" + LS.General.PathPrefix() + @"images/cal.png',
        buttonImageOnly: true,
        showOn: 'both',
        buttonText: htmlEncode('" + LS.Tr.Do("Select a date...", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"'),
        onSelect: function (dateText, inst) {
            var date = $(this).datepicker('getDate');
            var today = new Date();
            $('#custfol').val(Math.ceil((date - today) / (1000 * 60 * 60 * 24)));
        },
        firstDay: '" + LS.User.Current().Firstdayofweek + @"'
    });

    $(document).on('change', '#followuptype', function() {
        if ($(this).val() === '-2') $('#followuptable').show();
        else $('#followuptable').hide();
    });

    $(document).off('click', '#unselectdupccusers');
    $(document).on('click', '#unselectdupccusers', function (e) {
        e.preventDefault();
        $(this).parent().find('input').prop('checked', false);
        $(this).attr('id', 'selectdupccusers');
        $(this).html('" + LS.Tr.Do("Select all", LS.Tr.TranslationEncoding.IGNORE) + @"');
        $('#dupccusers').val('');
    });
    $(document).off('click', '#selectdupccusers');
    $(document).on('click', '#selectdupccusers', function (e) {
        e.preventDefault();
        $(this).parent().find('input').prop('checked', true);
        $(this).attr('id', 'unselectdupccusers');
        $(this).html('" + LS.Tr.Do("Unselect all", LS.Tr.TranslationEncoding.IGNORE) + @"');
        setdupccusers();
    });
    function setdupccusers() {
        var checkeddupattach = '';
        $('#dupccuserslist input:checked').each(function () {
            if (checkeddupattach != '') checkeddupattach += ',';
            checkeddupattach += $(this).attr('data-uid');
        });
        $('#dupccusers').val(checkeddupattach);
    }
    $(document).off('change', '#dupccuserslist input');
    $(document).on('change', '#dupccuserslist input', function () {
        setdupccusers();
    });
</script>
");
                // Child 13 follows the script. Its follow-up picker writes the days from now to
                // the start of the picked date into #custfol, rounded up: picking tomorrow at
                // 15:00 gives 9 hours, 0.375 days, so 1. A #followuptype value of -2 shows
                // #followuptable; any other value hides it.
                parameterContainer.Controls[13].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // CC picker for an incoming ticket. At ready and on every checkbox change, setCCToAdd
            // joins the data-uid of the checked boxes with commas into #cctoadd, so the field is
            // empty when nothing is checked.
            if (Request["action"] == "addfromoutside" && !Page.IsPostBack)
            {
                #region add from outside (cc for incoming ticket)

                __w.Write(@"
<style type=""text/css"">
    #addfromoutsidefrm span {
        max-width: 450px;
        word-break: break-all;
        word-wrap: break-word;
    }
    .appendDialog {
        overflow-x:hidden; 
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        setCCToAdd();
    });
    function setCCToAdd() {
        var cctoadd = '';
        $('#addfromoutsidefrm table input:checked').each(function () {
            if (cctoadd != '') cctoadd += ',';
            cctoadd += $(this).attr('data-uid');
        });
        $('#cctoadd').val(cctoadd);
    }
    $(document).off('change', '#addfromoutsidefrm input');
    $(document).on('change', '#addfromoutsidefrm input', function () {
        setCCToAdd();
    });
</script>
");
                // Child 14 follows the CC script.
                parameterContainer.Controls[14].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Asset picker for a new ticket. Unlike addasset, a missing tid becomes -1 instead of
            // reaching int.Parse as null. The first fetch waits for ready, prev and next are
            // hidden rather than marked disabled, each refill empties #agentid, and the getassets
            // URL carries PathPrefix. Next hides when the total in Emsg is at most page*100, as in
            // addasset.
            if (!Page.IsPostBack && Request["action"] == "addassetnewticket")
            {
                #region add asset for new ticket

                __w.Write(@"
<style type=""text/css"">
    #DialogLoader
    {
        padding: 0;
    }
    #selectagent, #selectuserasset, #selectloggedon
    {
        width: 440px;
        float: left;
        height: 375px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
        border-top: 1px solid #999999;
        margin-top: 4px;
    }
    #selectagent dt, #selectuserasset dt, #selectloggedon dt
    {
        margin: 5px 0px 5px 0px;
        font-weight: bold;
        cursor: pointer;
    }
    #selectagent dd, #selectuserasset dd, #selectloggedon dd
    {
        margin: 3px 0px 3px 0px;
        cursor: pointer;
        padding: 2px;
    }
    .selectedagent
    {
        background-color: #3399FF;
        color: #ffffff;
    }
    #usersearch
    {
        float: left;
        max-height: 160px;
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
    }
    #usertxt
    {
        float: left;
        max-height: 160px;
        width: 98%;
    }
    .frmConfigPopup a
    {
        text-decoration: none;
    }
</style>
<script type=""text/javascript"">
    window.popuppage = 1;

    $(document).ready(function() {
        $(""#prevpa"").hide();
        refillAgentlist();
        if($('#hdtitle').length > 0) $('#addassetnewticketfrm .menubar').css('padding-top', '0px');
    });

    $(document).off('click', '#selectagent dd');
    $(document).off('click', ' #selectuserasset dd');
    $(document).off('click', '#selectloggedon dd');
    $(document).on('click', '#selectagent dd', function() {
        assetnewticketselection($(this));
    });
    $(document).on('click', ' #selectuserasset dd', function() {
        assetnewticketselection($(this));
    });
    $(document).on('click', '#selectloggedon dd', function() {
        assetnewticketselection($(this));
    });
    
    function assetnewticketselection(item) {
        if(item.hasClass('selectedagent')) {
            item.removeClass('selectedagent');
        }
        else {
            item.addClass('selectedagent');
        }
        var assetids = new Array();
        $('#selectagent dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });
        $('#selectuserasset dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });
        $('#selectloggedon dd.selectedagent').each(function() {
            assetids.push($(this).attr('data-aid'));
        });
        $('#agentid').val(JSON.stringify(assetids));
          
        if(assetids.length > 0) {
            $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
        else {
            $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
    }


    $(document).off('click', '#prevpa');
    $(document).on('click', '#prevpa', function(event) {
        event.preventDefault();
        window.popuppage--;
        refillAgentlist();
    });
    $(document).off('click', '#nextpa');
    $(document).on('click', '#nextpa', function(event) {
        event.preventDefault();
        window.popuppage++;
        refillAgentlist();
    });

    $(document).off('keyup', '#assetfilter');
    $(document).on('keyup', '#assetfilter', function () {
        window.popuppage = 1;
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    $(document).off('keyup', '#userassetfilter');
    $(document).on('keyup', '#userassetfilter', function () {
        var srch = $('#userassetfilter').val();
        if (srch == '') $(""#selectuserasset dd"").show();
        else {
            $(""#selectuserasset dd"").hide();
            $(""#selectuserasset dd:Contains('"" + srch + ""')"").show(); 
        }
    });
    
    $(document).off('keyup', '#loggedonassetfilter');
    $(document).on('keyup', '#loggedonassetfilter', function () {
        var srch = $('#loggedonassetfilter').val();
        if (srch == '') $(""#selectloggedon dd"").show();
        else {
            $(""#selectloggedon dd"").hide();
            $(""#selectloggedon dd:Contains('"" + srch + ""')"").show();
        }
    });

    function refillAgentlist() {
        var search = $('#assetfilter').val();
        var page = window.popuppage;
          
        if(page == 1)$(""#prevpa"").hide();
        else $(""#prevpa"").show();

        $('#agentid').val('');
        $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
          
        $.getJSON(""" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=getassets&tid=" + int.Parse(Request["tid"] == null ? "-1" : Request["tid"].ToString()) + @"&length=100&page=""+page +""&s=""+search,function(data) {

            if (!data.Error) {
                if(parseInt(data.Emsg) <= (page*100)) $(""#nextpa"").hide();
                else $(""#nextpa"").show();

                //AssetID, Domain, IPAddress, Assettype, AssetName, AssetTypeIcon10
                var buffer = """";
                for (var i = 0; i < data.AddedRows.length; i++) {

                    buffer += ""<dd "";
                    " + (LS.User.Current().IsInRole(Permission.SHOW_AGENT_INFO_F1) ? @"
                    buffer += ""class=\""popup\"" rel=\"""" + data.AddedRows[i][0] + ""\"" "";
                    " : "") + @"
                    buffer += ""data-aid=\"""" + data.AddedRows[i][0] + ""\"">"" +
                        ""<img src=\""" + LS.General.PathPrefix() + @"images/"" + data.AddedRows[i][5] + ""\"" alt=\""\"" class=\""picbox\"" width=\""10\"" height=\""10\""/>&nbsp;"" +
                        ""<span style=\""margin-top: 15px;\"">"" + data.AddedRows[i][4] + ""</span><span style=\""margin-top: 15px; color: grey;\"">"" +
                        ""(""+data.AddedRows[i][1]+"")</span></dd>"";
                }
                $(""#selectagent dd"").remove();
                $(""#selectagent"").append(buffer);
                $('#assetfrmtotals').html((page - 1) * 100 + ' - ' + page * 100 + ' / ' + data.Emsg);

            } else {
                //TODO: show error
                CustomAlert(data.Emsg, ""Error during retrieving asset list..."", ""error"");
            }
        });        
    }

    $(document).off('click', '#addassetnewticketfrm .scanningblock .unselectedtab');
    $(document).on('click', '#addassetnewticketfrm .scanningblock .unselectedtab', function(e) {
        e.preventDefault();
        
        /*if($(this).next().hasClass('selectedtab')) $(this).before($('#addassetnewticketfrm .scanningblock .selectedtab'));
        else $(this).after($('#addassetnewticketfrm .scanningblock .selectedtab'));
        
        var temp = $(this).find('a').html();
        $(this).find('a').html($('#addassetnewticketfrm .scanningblock .selectedtab a').html());
        $('#addassetnewticketfrm .scanningblock .selectedtab a').html(temp);

        temp = $(this).attr('id');
        $(this).attr('id', $('#addassetnewticketfrm .scanningblock .selectedtab').attr('id'));
        $('#addassetnewticketfrm .scanningblock .selectedtab').attr('id', temp);*/
        
        $('.selectedtab div:first-child img').css('border-bottom','1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
        $('.selectedtab div:nth-child(2)').css({'background-image':'url(" + LS.General.PathPrefix() + @"images/tabback.png)','border-bottom':'1px solid #cccccc'});
        $('.selectedtab div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
        $('.selectedtab').attr('class', 'unselectedtab');
        
        $(this).find('div:first-child img').css('border-bottom','1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
        $(this).find('div:nth-child(2)').css({'background-image':'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)','border-bottom':'1px solid #ffffff'});
        $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
        $(this).attr('class', 'selectedtab');
        
        if ($(this).attr('id') == 'allassets') {
            $('#alluserassets').hide();
            $('#allloggedonassets').hide();
            $('#allpossibleassets').show();
        } else if ($(this).attr('id') == 'loggedonassets') {
            $('#allpossibleassets').hide();
            $('#alluserassets').hide();
            $('#allloggedonassets').show();
        }
        else {
            $('#allpossibleassets').hide();
            $('#alluserassets').show();
            $('#allloggedonassets').hide();
        }

        $('.selectedagent').removeClass();
        $('#agentid').val('');
        $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#addassetnewticketfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
    $(document).on('click', '#addassetnewticketfrm .scanningblock .selectedtab', function(e) {
        e.preventDefault();
    });

</script>
");
                // Child 15 follows the script. The selection across the three lists again becomes
                // a JSON array of data-aid strings in #agentid, and the first button of the dialog
                // three levels above #addassetnewticketfrm is enabled only while that array is
                // non-empty.
                parameterContainer.Controls[15].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Groups the client-picker actions so their shared script is built only on a first
            // request.
            if (!Page.IsPostBack)
            {
                // Four actions share the client picker and child 16. They differ only in the query
                // sent to getclients.
                if (Request["action"] == "selectclient" || Request["action"] == "addccclient" || Request["action"] == "mergewithaduser" || Request["action"] == "transferfromuser")
                {
                    #region select client

                    // With single=1 a click marks just that entry; otherwise it toggles.
                    // refillClientlist runs at once for page 1. hdusersonly is 1 for
                    // transferfromuser and mergewithaduser, domonly is 1 only for mergewithaduser,
                    // addccclient adds ccuserstid from tid, and excluded is URL-encoded. The
                    // filter text goes as the s field of the data object, which jQuery encodes.
                    // The shown name is column 2; when that is empty and columns 3 and 4 are both
                    // set, it is those two joined by a backslash; otherwise it is empty. Column 6
                    // equal to 1 tints the row.
                    __w.Write(@"
<style type=""text/css"">
    #DialogLoader {
        padding: 7px;
        overflow-x: hidden;
    }
    #selectthclient, #selectulclient {
        width: 485px;
    }
    #selectthclient dd, #selectulclient li
    {
        margin: 3px 0px 3px 0px;
        cursor: pointer;
        padding: 2px;
        width: 100%;
        border-bottom: 1px solid #E7E7E7;
    }
    .selectclientemail 
    {
        color: #888;   
    }
    #selectthclient dd.selectedclient .selectclientemail, #selectulclient li.selectedclient .selectclientemail
    {
        color: #dddddd;
    }
    #selectthclient dd.selectedclient, #selectulclient li.selectedclient
    {
        background-color: #39f !important;   
        color: #ffffff;  
    }
    #usersearch {    
        max-height: 160px;        
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
    }
    #usertxt 
    {       
        max-height: 160px;        
        width: 98%;
    }
    .frmConfigPopup a{
        color: #0084B4;
    }
    .clientticknrs 
    {
        background-color: #AAAAAA;
        border-radius: 5px;
        box-shadow: 1px 3px 4px #777777;
        color: #FFFFFF;
        font-size: 12px;
        padding: 2px;
        margin-right: 7px;
        float: right;
    }
    #selectclientfrm span {
        word-break: break-all;
        word-wrap: break-word;
        max-width: 455px;
    }
</style>
<script type=""text/javascript"">
    window.popuppage = 1;
    $(""#prevpa"").hide();
    refillClientlist();

    $(document).ready(function() {
        setClientIDs();
    });
      
    $(document).off('click', '#selectthclient dd, #selectulclient li');
    $(document).on('click', '#selectthclient dd, #selectulclient li', function () {
        " + (Request["single"] != null && Request["single"] == "1" ?
                        @"
            $('#selectthclient dd, #selectulclient li').removeClass('selectedclient');
            $(this).addClass('selectedclient');
        " : @"
            if($(this).hasClass('selectedclient')) $(this).removeClass('selectedclient');
            else $(this).addClass('selectedclient');
        ") + @"
        setClientIDs();
    });


    $(document).off('click', '#prevpa');
    $(document).on('click', '#prevpa', function(event) {
        event.preventDefault();
        window.popuppage--;
        refillClientlist();
    });
    $(document).off('click', '#nextpa');
    $(document).on('click', '#nextpa', function(event) {
        event.preventDefault();
        window.popuppage++;
        refillClientlist();
    });

    $(document).off('keyup', '#clientfilter');
    $(document).on('keyup', '#clientfilter', function () {
        window.popuppage = 1;
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillClientlist(); }, 500);
    });

    function refillClientlist() {
        var search = $('#clientfilter').val();
        var page = window.popuppage;
          
        if(page == 1)$(""#prevpa"").hide();
        else $(""#prevpa"").show();
          
        $('#selectthclient dd').removeClass('selectedclient');
        setClientIDs();
        $.getJSON(""" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=getclients&length=100&page=""+page +""&hdusersonly=" + HttpUtility.HtmlEncode((Request["action"] == "transferfromuser" || Request["action"] == "mergewithaduser" ? "1" : "0")) + @"""+""&domonly=" + HttpUtility.HtmlEncode((Request["action"] == "mergewithaduser" ? "1" : "0")) + (Request["action"] == "addccclient" ? "&ccuserstid=" + HttpUtility.UrlEncode(Request["tid"]) : "") + @"&excluded=" + HttpUtility.UrlEncode(Request["excluded"]) + @""",{ s: search }, function(data) {

            if (!data.Error) {
                if(parseInt(data.Emsg) <= (page*100)) $(""#nextpa"").hide();
                else $(""#nextpa"").show();
                  
                //AssetID, Domain, IPAddress, Assettype, AssetName, AssetTypeIcon10
                var buffer = """";
                for (var i = 0; i < data.AddedRows.length; i++) {
                    var displayName = """";
                    if (data.AddedRows[i][2] != """") {
                        displayName = data.AddedRows[i][2];
                    }else if (data.AddedRows[i][3] != """" && data.AddedRows[i][4] != """") {
                        displayName = data.AddedRows[i][3] + ""\\"" + data.AddedRows[i][4];
                    }
                    buffer += ""<dd class=\""popup\"" rel=\""hdu||"" + data.AddedRows[i][0] + ""\"" data-cid=\"""" + data.AddedRows[i][0] + ""\"" data-adcid=\"""" + data.AddedRows[i][1] + ""\"" style=\""position: relative; margin:0;""+ (data.AddedRows[i][6] == 1 ? ""background:#F6F9FF;"" : """") +""\""><span style=\""margin-top: 15px;display:block\"">"" + displayName + "" "" + (data.AddedRows[i][3] == """" ? """" : (""<span style=\""font-size: 11px;color: #0089FF;\""> "" + data.AddedRows[i][3] + ""\\"" + data.AddedRows[i][4]+ ""</span>"")) + ""</span><span style='display:block' class=\""selectclientemail\"">"" + data.AddedRows[i][5] + "" </span></dd>"";
                }
                $(""#selectthclient dd"").remove();
                $(""#selectthclient"").append(buffer);

            } else {
                //TODO: show error
                CustomAlert(data.Emsg, ""Error during retrieving user list..."", ""error"");
            }
        });
    }

    $(document).off('click', '#addclient');
    $(document).on('click', '#addclient', function(e) {
        e.preventDefault();
        StandardAppendDialog($(this).attr('href'), '" + LS.Tr.Do("Add user", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"', function (data) {
            data = JSON.parse(data);
            if(data.Error) {
                var width = Math.round($('#DialogLoaderAppend' + window.numberOfAppendDialogs).next().width() - 155);
                $('#DialogLoaderAppend' + window.numberOfAppendDialogs).next().find('.verror').remove();
                $('#DialogLoaderAppend' + window.numberOfAppendDialogs).next().prepend(""<div style='float: left;width: "" + width + ""px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> "" +  data.Emsg + ""</span><br/></div>"");
                return false;
            }
            else {
                $('#selectthclient').prepend(""<dd class=\""popup\"" data-cid=\"""" + data.AddedRows[0][0] + ""\"" rel=\""hdu||"" + data.AddedRows[0][0] + ""\"" style=\""position: relative; \""><span style=\""margin-top: 15px;display:block\"">"" + data.AddedRows[0][1] + ""</span><span style='display:block' class=\""selectclientemail\"">"" + data.AddedRows[0][2] + "" </span></dd>"");
                $('#selectthclient dd:first-child').trigger('click');
            }
        });
    });
      
    function setClientIDs() {
        var cids = '';
        var adcids = '';
        $('#selectthclient dd.selectedclient').each(function() {
            var cid = $(this).attr('data-cid');
            if(cid != """") {
                if(cids != '') cids += ',';
                cids += cid;
            }else {
                var adcid = $(this).attr('data-adcid');
                if(adcids != '') adcids += ',';
                adcids += adcid;
            }
        });

        $('#selectulclient li.selectedclient').each(function() {
            var cid = $(this).attr('data-cid');
            if(cid != """") {
                if(cids != '') cids += ',';
                cids += cid;
            }else {
                var adcid = $(this).attr('data-adcid');
                if(adcids != '') adcids += ',';
                adcids += adcid;
            }
        });

        $('#clientid').val(cids);
        $('#adclientid').val(adcids);
        if(cids == '' && adcids == '') {
            $('#selectthclient').parent().parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#selectthclient').parent().parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $('#selectthclient').parent().parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#selectthclient').parent().parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    }
</script>
");
                    // Child 16 follows the script. setClientIDs splits the marked entries: a
                    // non-empty data-cid goes to #clientid, otherwise data-adcid goes to
                    // #adclientid. Entry cid 4 plus an entry with only adcid 77 gives 4 and 77.
                    // The button is enabled when either list is non-empty. A user added through
                    // #addclient is prepended and clicked, so it becomes selected and both lists
                    // are rebuilt. On error the message goes into the added dialog and the
                    // callback returns false.
                    parameterContainer.Controls[16].RenderControl(__w);
                    __w.Write(@"
");
                    // Ends the client picker; later checks never see these four actions on a first
                    // request.
                    return;
                    #endregion
                }
            }

            // CC removal list. Clicking toggles an entry, the data-id of all toggled entries is
            // joined into #clients, and the button is enabled only while that list is non-empty.
            // At ready, a form with no entries is torn down and an info alert says the ticket has
            // no CC users, its first letter upper-cased by UCaseFirst.
            if (!Page.IsPostBack && Request["action"] == "removeccclient")
            {
                #region remove cc client

                __w.Write(@"
<style type=""text/css"">
    #removeccclientfrm ul
    {
        padding: 0px;
        list-style: none;
    }
    #removeccclientfrm ul li
    {
        background-color: #f5f5f5;
        cursor: pointer;
        float: left;
        margin: 3px 0;
        padding: 2px;
        width: 100%;
    }
    #removeccclientfrm ul li.selectedcc
    {
        background-color: #3399ff;
        color: #ffffff;
    }
    .clientemail
    {
        color: #888;
    }
    #removeccclientfrm ul li.selectedcc .clientemail
    {
        color: #ccc;
    }
</style>
<script type=""text/javascript"">
    $(document).off('click', '#removeccclientfrm ul li');
    $(document).on('click', '#removeccclientfrm ul li', function (e) {
        if ($(this).hasClass('selectedcc')) $(this).removeClass('selectedcc');
        else $(this).addClass('selectedcc');
        var clients = '';
        $('#removeccclientfrm ul li.selectedcc').each(function () {
            if (clients != '') clients += ',';
            clients += $(this).attr('data-id');
        });
        $('#removeccclientfrm #clients').val(clients);

        if(clients == '') {
            $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    });
    $(document).ready(function () {
        if($('#removeccclientfrm li').length == 0) {
            $(""#DialogLoader"").dialog(""destroy"");
            $(""#DialogLoader"").remove();
            CustomAlert('" + LS.Strings.UCaseFirst(LS.Tr.Do("This ticket has no CC users", LS.Tr.TranslationEncoding.DYNAMIC_VALUE)) + @"!', 'Info', 'info');
        }
        $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#removeccclientfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
</script>
");
                // Child 17 follows the removal script.
                parameterContainer.Controls[17].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Subscriber picker with two lists. Clicking an entry toggles its highlight and
            // checkbox together. multipleSubscribers, or multipleSubscribers2 for the second list,
            // joins the data-aid of highlighted entries into #agentid and enables the button only
            // when that is non-empty. A debounced search first clears that list's choices, then
            // filters with :Contains and disables the button. Switching between myteamstab and the
            // other tab swaps #myteamsselect and #allagentsselect and clears every choice.
            if (!Page.IsPostBack && Request["action"] == "selectsubscriber")
            {
                #region select subscriber

                __w.Write(@"
<style type=""text/css"">
    #DialogLoader
    {
        padding: 0;
    }
    #selectsub, #selectsub2
    {
        width: 100%;
        float: left;
        max-height: 380px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
    }
    #selectsub dt, #selectsub2 dt
    {
        margin: 5px 0px 5px 0px;
        font-weight: bold;
        cursor: pointer;
    }
    
    #selectsub dd, #selectsub2 dd
    {
        margin: 1px 3px 0px 3px;
        cursor: pointer;
        padding: 2px;
        background-color: #f5f5f5;
    }
    #selectsub dd.selectedagent, #selectsub2 dd.selectedagent
    {
        background-color: #3399FF;
        color: #ffffff;
    }
    #usersearch, #usersearch2
    {
        float: left;
        max-height: 160px;
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
    }
    #usertxt, #usertxt2
    {
        float: left;
        max-height: 160px;
        width: 98%;
        margin: 5px;
    }
    .subscriptionitempop, .subscriptionitempop2
    {
        cursor: pointer;
        border-radius: 2px;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });

    jQuery.expr[':'].Contains = function (a, i, m) {
        return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
    };

    $(document).off('click', '#selectsub dd');
    $(document).on('click', '#selectsub dd', function () {
        if ($(this).hasClass('selectedagent')) {
            $(this).removeClass('selectedagent');
            $(this).find('input').prop('checked', false);
        }
        else {
            $(this).addClass('selectedagent');
            $(this).find('input').prop('checked', true);
        }
        multipleSubscribers();
    });

    $(document).on('keyup', '#usertxt', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    function refillAgentlist() {
        var search = $('#usertxt').val();
        $(""#selectsub dd"").removeClass('selectedagent').find('input').prop('checked', false);
        setSubscribers();
        if (search == '') $(""#selectsub dd"").show();
        else {
            $(""#selectsub dd"").hide();
            $(""#selectsub dd:Contains('"" + search + ""')"").show();
        }
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    $(document).off('click', '.subscriptionitempop');
    $(document).on('click', '.subscriptionitempop', function () {
        $('#frmSelectSubscriber #subscr').val($(this).attr('data-type'));
        $(this).parent().parent().find('.subscriptionitempop').css({ 'color': '#000000', 'background-color': '#ffffff' });
        $(this).css({ 'color': '#ffffff', 'background-color': '#39f'});
    });

    function multipleSubscribers() {
        var subscr = '';
        $('#selectsub .selectedagent').each(function () {
            if (subscr != '') subscr += ',';
            subscr += $(this).data('aid');
        });
        $('#agentid').val(subscr);
        if (subscr == '') {
            $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    }

    $(document).off('click', '#selectsub2 dd');
    $(document).on('click', '#selectsub2 dd', function () {
        if ($(this).hasClass('selectedagent')) {
            $(this).removeClass('selectedagent');
            $(this).find('input').prop('checked', false);
        }
        else {
            $(this).addClass('selectedagent');
            $(this).find('input').prop('checked', true);
        }
        multipleSubscribers2();
    });

    $(document).on('keyup', '#usertxt2', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist2(); }, 500);
    });

    function refillAgentlist2() {
        var search = $('#usertxt2').val();
        $(""#selectsub2 dd"").removeClass('selectedagent').find('input').prop('checked', false);
        setSubscribers();
        if (search == '') $(""#selectsub2 dd"").show();
        else {
            $(""#selectsub2 dd"").hide();
            $(""#selectsub2 dd:Contains('"" + search + ""')"").show();
        }
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    function multipleSubscribers2() {
        var subscr = '';
        $('#selectsub2 .selectedagent').each(function () {
            if (subscr != '') subscr += ',';
            subscr += $(this).data('aid');
        });
        $('#agentid').val(subscr);
        if (subscr == '') {
            $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    }

    $(document).on('click', '#frmSelectSubscriber .selectedtab', function (e) {
        e.preventDefault();
    });

    $(document).on('click', '#frmSelectSubscriber .unselectedtab', function (e) {
        e.preventDefault();

        $('#frmSelectSubscriber .selectedtab div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
        $('#frmSelectSubscriber .selectedtab div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabback.png)', 'border-bottom': '1px solid #cccccc' });
        $('#frmSelectSubscriber .selectedtab div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
        $('#frmSelectSubscriber .selectedtab').attr('class', 'unselectedtab');

        $(this).find('div:first-child img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
        $(this).find('div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)', 'border-bottom': '1px solid #ffffff' });
        $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
        $(this).attr('class', 'selectedtab');

        if ($(this).attr('id') == 'myteamstab') {
            $('#allagentsselect').hide();
            $('#myteamsselect').show();
        } else {
            $('#myteamsselect').hide();
            $('#allagentsselect').show();
        }

        $('#frmSelectSubscriber .selectedagent').removeClass().find('input').prop('checked', false);
        $('#agentid').val('');
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmSelectSubscriber').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });
</script>
");
                // Child 18 follows the subscriber script.
                parameterContainer.Controls[18].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // E-mail prompt that the user cannot close with Escape, the close cross or Cancel,
            // since all three are disabled or hidden at ready. Users with CustomAuth also get a
            // Log out button, placed after Cancel, that sends the browser to login.aspx.
            if (!Page.IsPostBack && Request["action"] == "submitemail")
            {
                #region submit email

                __w.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $(""#DialogLoader"").dialog(""option"", ""closeOnEscape"", false);
        $("".ui-dialog-titlebar-close"").hide();
        " + (LS.User.Current().CustomAuth ?
                            @"
        $(""span:Contains('Cancel')"").parent().after('<button id=""logoutbtn"" class=""ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only"" type=""button"" role=""button"" aria-disabled=""false""><span class=""ui-button-text"">Log out</span></button>');
        $(document).on('click', '#logoutbtn', function() {
            window.location = '" + LS.General.PathPrefix() + @"login.aspx';
        });
        " : "") + @"
        $(""span:Contains('Cancel')"").parent().hide();
        
    });
</script>
");
                // Child 19 follows the prompt script.
                parameterContainer.Controls[19].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Renders child 20 with no script or styles of its own.
            if (Request["action"] == "jumptoticket" && !Page.IsPostBack)
            {
                parameterContainer.Controls[20].RenderControl(__w);
                __w.Write(@"
");

                return;
            }

            // Template picker. At ready only templates whose class is selectatemplate plus the
            // current #templatecategoryselect value are shown. A click marks one and stores
            // data-templateid in #templateid; a double click does the same and presses the first
            // button. causeTemplateFiltering clears the choice, disables the button and reshows
            // the category's templates, narrowed by :Contains when #templatefilter has text. A
            // category change also posts the id to templatecategorytosession. A template added
            // through addnewtemplate is appended hidden and, when its category (row column 2) is
            // the current one, scrolled to and clicked.
            if (!Page.IsPostBack && Request["action"] == "selecttemplate")
            {
                #region select template

                __w.Write(@"
<style type=""text/css"">
    #selecttemplatelist
    {
        list-style: none;
    }
    #selecttemplatelist li
    {
        padding: 5px;
        cursor: pointer;
        padding-left: 20px;
        background: url('" + LS.General.PathPrefix() + @"images/card-export.png') left 5px no-repeat;
        float: left;
        width: 455px;
    }
    #selecttemplatelist li:hover
    {
        background-color: whitesmoke;
    }
    #selecttemplatelist li.selectedtemplate:hover
    {
        background-color: #777777;
    }
    #selecttemplatelist li.selectedtemplate
    {
        color: white;
        background: url('" + LS.General.PathPrefix() + @"images/card-export.png') left 5px no-repeat;
        background-color: #777777;
    }
    #selecttemplatelist li > span {
        width: 385px;
        text-overflow: ellipsis;
        overflow: hidden;
        float: left;
        white-space: nowrap;
    }
    #selecttemplatelist li a {
        float: right;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        $('.selectatemplate' + $('#templatecategoryselect').val()).show();
        $('#templatecategoryselect').LSSlimSelect(false, 'width: 252px;');
    });

    $(document).on('click', '#selecttemplatelist li', function () {
        $('#selecttemplatelist li').removeClass('selectedtemplate');
        $(this).addClass('selectedtemplate');
        $('#templateid').val($(this).attr('data-templateid'));
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });
    $(document).on('dblclick', '#selecttemplatelist li', function () {
        $('#selecttemplatelist li').removeClass('selectedtemplate');
        $(this).addClass('selectedtemplate');
        $('#templateid').val($(this).attr('data-templateid'));
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        $("".ui-dialog-buttonset button:first-child"").trigger('click');
    });
    $(document).off('keyup', '#templatefilter');
    $(document).on('keyup', '#templatefilter', function () {
        causeTemplateFiltering();
    });

    $(document).off('click', '#newticktemplate');
    $(document).on('click', '#newticktemplate', function (e) {
        e.preventDefault();
        StandardAppendDialog('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=addnewtemplate', '" + LS.Tr.Do("Add new template", LS.Tr.TranslationEncoding.IGNORE) + @"', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                $('.verror').html('');
                if ($('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + data.Emsg + '</span>');
                else $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;"" data-cy=""errormessage""><span class=""rred"">' + data.Emsg + '</span><br></div>');
                return false;
            } else {
                $('#templatefilter').val('');
                $('#templatefilter').trigger('keyup');

                var li = '<li style=""display: none;"" data-templateid=""' + data.AddedRows[0][0] + '"" class=""selectatemplate' + data.AddedRows[0][2] + '"">';
                li += '<span title=""' + data.AddedRows[0][1] + '"">' + data.AddedRows[0][1] + '</span>';
                " + (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(Permission.HELPDESKTEMPLATES_A31) ||
                    LS.User.Current().IsInRole(Permission.ADMIN_A5)
                    ? @"
                    li += '<a class=""deletetemplate"" data-id=""' + data.AddedRows[0][0] + '"" href=""#""><img width=""16"" height=""16"" src=""" + LS.General.PathPrefix() + @"images/delete16.png""></a>';
                    li += '<a style=""margin-right: 5px;"" class=""altertextlanguages"" data-id=""' + data.AddedRows[0][0] + '"" data-type=""template"" href=""#""><img width=""16"" height=""16"" src=""" + LS.General.PathPrefix() + @"images/translate.png"" alt=""lang""></a>';
                    li += '<a style=""margin-right: 5px;"" class=""edittemplate"" data-id=""' + data.AddedRows[0][0] + '""><img alt="""" width=""16"" height=""16"" align=""absbottom"" src=""" + LS.General.PathPrefix() + @"images/edit.png"" /></a>';
                " : "") + @"
                $('#selecttemplatelist').append(li + '</li>');
                
                causeTemplateFiltering();
                if ($('#templatecategoryselect').val() == data.AddedRows[0][2]) {
                    $('#selecttemplatelist').scrollTop($('#selecttemplatefrm ul')[0].scrollHeight);
                    $('#selecttemplatelist li:last-child').trigger('click');
                }
            }
        });
    });

    $(document).off('change', '#templatecategoryselect');
    $(document).on('change', '#templatecategoryselect', function () {
        causeTemplateFiltering();
        $.post('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions2.aspx?action=templatecategorytosession&cid=' + $(this).val());
    });

    function causeTemplateFiltering() {
        $('#selecttemplatelist li').removeClass('selectedtemplate');
        $(""#selecttemplatelist li"").hide();
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        var search = $('#templatefilter').val();
        if (search == '') $(""#selecttemplatelist li.selectatemplate"" + $('#templatecategoryselect').val()).show();
        else {
            $(""#selecttemplatelist li.selectatemplate"" + $('#templatecategoryselect').val() + "":Contains('"" + search + ""')"").show();
        }
    }

    $(document).off('click', '.altertextlanguages');
    $(document).on('click', '.altertextlanguages', function (e) {
        e.preventDefault();
        var element = $(this);
        StandardAppendDialog('" + LS.General.PathPrefix() + @"configuration/HdConfigActions.aspx?action=' + $(this).attr('class') + '&type=' + $(this).attr('data-type') + '&id=' + $(this).attr('data-id'), 'Alter language data', function (data) {
            var data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> "" + data.Emsg + ""</span><br></div>"");

                    return false;
                }
            else {
                element.prev().prev().html(data.AddedRows[0][0]);
            }
        });
    });

    $(document).off('click', '#selecttemplatefrm .edittemplate');
    $(document).on('click', '#selecttemplatefrm .edittemplate', function (e) {
        e.preventDefault();
        var element = $(this);
        StandardAppendDialog('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=edittemplate&id=' + element.attr('data-id'), '" + LS.Tr.Do("Edit template", LS.Tr.TranslationEncoding.IGNORE) + @"', function (data) {
            data = JSON.parse(data);
            if(data.Error){
                $('.verror').html('');
                if ($('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + data.Emsg + '</span>');
                else $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;"" data-cy=""errormessage""><span class=""rred"">' + data.Emsg + '</span><br></div>');
                return false;
            }else {
                " + (LS.User.Current().Lang == Language.English ? "element.prev().prev().prev().html(data.AddedRows[0][0]);" : "") + @"
            }
        });
    });
    
    $(document).off('click', '#selecttemplatefrm .deletetemplate');
    $(document).on('click', '#selecttemplatefrm .deletetemplate', function (e) {
        e.preventDefault();
        var element = $(this);
        CustomConfirmdialog('" + LS.Tr.Do("Are you sure you want to delete this template", LS.Tr.TranslationEncoding.IGNORE) + @"?', function (cont) {
            if (cont) {
                $.post('" + LS.General.PathPrefix() + @"helpdesk/HelpdeskActions.aspx?action=deltemplate&tempid=' + element.attr('data-id'), function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        element.parent().remove();
                        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
                        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
                    }
                });
            }
            else return false;
        });
        
    });
</script>
");
                // Child 21 follows the script. The edit, translate and delete links on a new
                // template appear only for agents with HELPDESKTEMPLATES_A31 or for anyone with
                // ADMIN_A5, because && binds before ||. In each item the span comes first, then
                // the delete, translate and edit links, so the edit callback reaches the span with
                // three prev() calls and the translate callback with two. The edit callback
                // rewrites the title only for English users. Delete asks first, posts deltemplate
                // and removes the item.
                parameterContainer.Controls[21].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Footer editor. The editor stylesheet and scripts load with the HTML-encoded web
            // version as query string, so the script URL changes with the version. createCLeditor
            // then builds an 890x350 editor on footertext.
            if (!Page.IsPostBack && Request["action"] == "changefooter")
            {
                #region change footer

                __w.Write(@"
<link rel=""stylesheet"" type=""text/css"" href=""" + LS.General.PathPrefix() + @"cleditor/jquery.cleditor.css"" />
<script type=""text/javascript"" src=""" + LS.General.PathPrefix() + @"cleditor/jquery.cleditor.min.js.aspx?" + HttpUtility.HtmlEncode(LS.General.GetWebversion(false)) + @"""></script>
<script src=""" + LS.General.PathPrefix() + @"js/DragUpload.js"" type=""text/javascript""></script>
<style type=""text/css"">
    .cleditorPopup
    {
        z-index: 101;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        createCLeditor('footertext', null, null, 890, 350);
        $('#dropzonefootertext').css('z-index', '1');
    });
</script>
");
                // Child 22 follows the footer editor script.
                parameterContainer.Controls[22].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Read-only profile view built entirely in code; no child control is rendered. The
            // script removes the first dialog button and relabels the remaining button to Ok.
            if (!Page.IsPostBack && Request["action"] == "userconfig")
            {
                #region userconfig

                __w.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#DialogLoader').parent().find('.ui-dialog-buttonpane div button:first-child').remove();
        $('#DialogLoader').parent().find('.ui-dialog-buttonpane div button span').html('" + LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.IGNORE) + @"');
    });
      
</script>
<style type=""text/css"">
    #userconfigtbl dl dt
    {
        font-weight: bold;
        font-size: 14px;
    }
    #userconfigtbl dl dd
    {
        margin-bottom: 7px;
        margin-left: 10px;
    }
    #userconfigtbl table tr td:first-child
    {
        font-weight: bold;
        width: 135px;
    }
    #permissionsul, #webrolesul
    {
        list-style: none;
        padding: 0px;
    }
    #permissionsul li, #webrolesul li
    {
        margin-top: 5px;
        white-space: nowrap;
    }
</style>
    ");
                // Fetches one row for the current user, with agent, agent settings and directory
                // data joined. The left outer joins keep the row when any of these is absent,
                // leaving those columns null. Rows[0] expects the user row to exist and throws
                // otherwise. isaduser is 1 only when the matching directory row has a non-empty
                // domain.
                DataRow dr = LS.DB.ExecuteDataset(@"SELECT htblagents.active, htblusers.email, htblusers.img, htblusers.name, htblusers.department, htblagentconfig.emailonassigned, 
                        htblagentconfig.emailonagentupdate, htblagentconfig.emailonclientupdate, htblagentconfig.emailonstatechange, htblusers.email, htblusers.img, htblusers.upn, 
                        htblusers.username, tblADusers.Displayname, htblusers.userdomain, htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, 
                        htblusers.mobile, htblusers.fax, htblusers.company, tblADusers.OU, htblusers.info, htblusers.department, htblusers.info, CASE WHEN tblADusers.Userdomain <> '' AND tblADusers.Userdomain IS NOT NULL THEN 1 ELSE 0 END AS isaduser
                        FROM htblusers LEFT OUTER JOIN htblagents ON htblusers.userid = htblagents.userid LEFT OUTER JOIN
                        htblagentconfig ON htblagentconfig.agentid = htblagents.agentid LEFT OUTER JOIN
                        tblADusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.Username
                        WHERE htblusers.userid = @userId", LS.DB.NewDBParameter("@userId", LS.User.Current().UserId)).Rows[0];

                // OR list of permission ids taken from the user's WebRoles; it is read only when
                // the user has mapped Windows groups.
                String permissionstextextra = "";

                foreach (LS.Enums.Permission pp in LS.User.Current().WebRoles)
                {
                    // Separators go between entries only, so roles 3 and 9 give '
                    // tsyspermissions.permissionid = 3 OR tsyspermissions.permissionid = 9'. The
                    // ids are enum values cast to int, so only numbers enter the text.
                    if (permissionstextextra != "")
                    {
                        permissionstextextra += " OR";
                    }
                    permissionstextextra += " tsyspermissions.permissionid = " + (int)pp;
                }

                // Chooses the permission rows in one of three ways. The built-in account (domain
                // .. and name Unauthenticated) gets every permission. A user without mapped groups
                // gets those of the role on the user record. A user with mapped groups gets the
                // ids in the OR list. @userId is passed to the second query even when its
                // mapped-group text does not use it.
                DataTable dsPermissions = LS.User.Current().UserDomain == ".." && LS.User.Current().UserName == "Unauthenticated"
                    ? LS.DB.ExecuteDataset("SELECT * FROM tsyspermissions")
                    : LS.DB.ExecuteDataset(@"SELECT tsyspermissions.* FROM tsyspermissions " +
                        (LS.User.Current().MappedWindowsGroups.Count == 0
                        ? @"JOIN tsysrolepermissions ON tsysrolepermissions.permissionid = tsyspermissions.permissionid
                                                JOIN tsysroles ON tsysroles.roleid = tsysrolepermissions.roleid
                                                JOIN htblusers ON htblusers.roleid = tsysroles.roleid
                                                WHERE htblusers.userid = @userId"
                        : " WHERE " + permissionstextextra)
                        , LS.DB.NewDBParameter("@userId", LS.User.Current().UserId));

                // Join text for the role query. It is empty for the built-in account and for users
                // with mapped groups, which are the same cases in which the role query below is
                // skipped.
                String rolestextextra = (LS.User.Current().UserDomain == ".." && LS.User.Current().UserName == "Unauthenticated") || LS.User.Current().MappedWindowsGroups.Count != 0 ? "" : @" JOIN htblusers ON htblusers.roleid = tsysroles.roleid
                                                WHERE htblusers.userid = @userId";

                // The built-in account and users with mapped groups get an empty table instead of
                // a query.
                DataTable dsWebRoles = LS.User.Current().UserDomain == ".." && LS.User.Current().UserName == "Unauthenticated" || LS.User.Current().MappedWindowsGroups.Count > 0
                    ? new DataTable()
                    : LS.DB.ExecuteDataset(@"SELECT tsysroles.* FROM tsysroles
                                                " + rolestextextra
                        , LS.DB.NewDBParameter("@userId", LS.User.Current().UserId));


                // Writes the whole profile table in one expression. The permission header appears
                // when a role was found, for the built-in account, or with mapped groups;
                // otherwise it reads No role assigned. Its label is the built-in text, the role
                // name, or the mapped-groups text. The role-name case runs only when the account
                // is not built-in and has no groups, so the outer test held through dsWebRoles
                // having a row, and Rows[0] exists.
                __w.Write(@"
<table id=""userconfigtbl"" class=""testing"">
    <tr>
        <td valign=""top"" style=""padding-right: 15px;"">
            <dl>
                " + (dsWebRoles.Rows.Count != 0 || LS.User.Current().UserDomain == ".." && LS.User.Current().UserName == "Unauthenticated" || LS.User.Current().MappedWindowsGroups.Count > 0 ? @"
                <dt>
                    " + (LS.User.Current().UserDomain == ".." && LS.User.Current().UserName == "Unauthenticated" ?
                                LS.Tr.Do("Permissions ", LS.Tr.TranslationEncoding.IGNORE) + ": (" + LS.Tr.Do("Built-in admin has all permissions", LS.Tr.TranslationEncoding.IGNORE) + ")"
                        : (LS.User.Current().MappedWindowsGroups.Count == 0 ?
                                LS.Tr.Do("Permissions ", LS.Tr.TranslationEncoding.IGNORE) + ": (" + HttpUtility.HtmlEncode(dsWebRoles.Rows[0]["name"]) + ")"
                        : LS.Tr.Do("Permissions ", LS.Tr.TranslationEncoding.IGNORE) + ": (" + LS.Tr.Do("Mapped Windows groups", LS.Tr.TranslationEncoding.IGNORE) + ")  ")) + @"
                </dt>
                <dd>
                    <ul id=""permissionsul"">
                        " + (dsPermissions.Rows.Count != 0 ? @"
                        " + new Func<string>(() =>
                            {
                                // Builds the list items inside an immediately invoked lambda, so
                                // the loop can sit within the surrounding string expression.
                                StringBuilder stringBuilder = new StringBuilder();
                                #region change permissions order

                                // Adds a numeric sort key so chosen permissions can sit between
                                // others through fractional values.
                                dsPermissions.Columns.Add("order", typeof(double));

                                // Fills the key for every row before sorting; the captions below
                                // rely on it.
                                foreach (DataRow dr2 in dsPermissions.Rows)
                                {
                                    // Most permissions sort by their own id, while the listed ones
                                    // get a fixed key. HELPDESK_A9 gets 37.5, so it sorts after id
                                    // 37 and before id 38; ASSETS_A15 at 15.5 falls between ids 15
                                    // and 16.
                                    dr2["order"] = new Func<double>(() =>
                                    {
                                        // PermissionID must hold an int; the cast throws for any
                                        // other stored type.
                                        switch ((int)dr2["PermissionID"])
                                        {
                                            // The keys from 17.3 to 17.85 stay at or below 18, so
                                            // these rows list before the helpdesk caption below.
                                            case (int)LS.Enums.Permission.ADMIN_A5: return 17.3;
                                            case (int)LS.Enums.Permission.PERSONAL_SETTINGS_A6: return 17.5;
                                            case (int)LS.Enums.Permission.HIDE_PERMISSION_AUTOFILL_A7: return 14.7;
                                            case (int)LS.Enums.Permission.PERSONAL_SETTINGS_A6_USE_USERTIME_I13: return 14;
                                            case (int)LS.Enums.Permission.STATISTICS_PERIOD_USERTIMESHIFT_I12: return 14.3;
                                            case (int)LS.Enums.Permission.CHANGE_OTHER_USER_INFO_F29: return 14.5;
                                            case (int)LS.Enums.Permission.ASSETS_A15: return 15.5;
                                            // At 47, above 46.7, this row lists after the Helpdesk
                                            // Agent Access caption, while the 46.5 entry two lines
                                            // down lists before it.
                                            case (int)LS.Enums.Permission.HIDE_DEFAULT_FIELD_GROUP_13: return 47;
                                            case (int)LS.Enums.Permission.MANAGE_UNKNOWN_OXIDS: return 17.6;
                                            case (int)LS.Enums.Permission.ESET_SETTINGS_CONFIGURE: return 46.5;
                                            case (int)LS.Enums.Permission.HELPDESKTEMPLATES_A31: return 28.5;
                                            case (int)LS.Enums.Permission.HELPDESK_A9: return 37.5;
                                            case (int)LS.Enums.Permission.LICENSE_DETAILS_A55: return 17.5;
                                            case (int)LS.Enums.Permission.LICENSING_A56: return 17.7;
                                            case (int)LS.Enums.Permission.LAPS_ENABLE: return 17.55;
                                            case (int)LS.Enums.Permission.LAPS_VIEW_PASSWORDS: return 17.8;
                                            case (int)LS.Enums.Permission.RISK_INSIGHTS_DASHBOARD: return 17.85;
                                            // Default key is the id itself, so id 20 sorts as
                                            // 20.0.
                                            default: return (int)dr2["PermissionID"];
                                        }
                                    })();

                                }
                                // A view over the table supplies sorting that DataTable rows lack
                                // on their own.
                                DataView dv = new DataView(dsPermissions);
                                // Ascending by the new key, so the captions below can be inserted
                                // in one pass over the rows.
                                dv.Sort = "order ASC";
                                // ToTable(true) keeps only distinct rows, comparing all columns,
                                // and returns them in the view's sort order, including the added
                                // key column.
                                dsPermissions = dv.ToTable(true);

                                // Each caption is written at most once, at the first row that
                                // crosses its threshold.
                                bool helpdeskpermissionsmessageshown = false;
                                bool hagentpermissionsmessageshown = false;

                                // Walks the rows in key order; the captions depend on this order.
                                foreach (DataRow dr2 in dsPermissions.Rows)
                                {
                                    // Read once here for the toggle checks; the later checks cast
                                    // the column again.
                                    int permissionid = (int)dr2["PermissionID"];

                                    // LAPS_VIEW_PASSWORDS is listed only when both LAPS toggles of
                                    // the feature-toggle provider are on. The check runs before
                                    // the caption checks, so a skipped row never writes a caption.
                                    bool isHiddenWithoutLapsEnabled = (!Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLapsEnabled
                                                                       || !Ralvorix.FeatureToggles.FeatureTogglesProvider.IsViewLapsEnabled)
                                                                       && permissionid == (int)LS.Enums.Permission.LAPS_VIEW_PASSWORDS;

                                    if (isHiddenWithoutLapsEnabled)
                                        continue;

                                    // RISK_INSIGHTS_DASHBOARD is skipped while its dashboard
                                    // toggle is off, again before any caption is written.
                                    bool isHiddenWithRiskDashboardDisabled =
                                        !Ralvorix.FeatureToggles.FeatureTogglesProvider.IsRiskInsightsDashboardEnabled
                                        && permissionid == (int)Permission.RISK_INSIGHTS_DASHBOARD;

                                    if (isHiddenWithRiskDashboardDisabled)
                                        continue;

                                    // A General caption is written right before the
                                    // SHOW_AGENT_INFO_F1 row each time that row is met.
                                    if ((int)dr2["PermissionID"] == (int)LS.Enums.Permission.SHOW_AGENT_INFO_F1)
                                    {
                                        stringBuilder.Append("<li style=\"color: #6b6b6b; margin-bottom: 5px; margin-top: 15px;\">" + LS.Tr.Do("General", LS.Tr.TranslationEncoding.IGNORE) + "</li>");
                                    }
                                    // The first row with a key above 18 gets the helpdesk caption,
                                    // whether that is id 19 or HELPDESKTEMPLATES_A31 at 28.5,
                                    // whichever sorts first.
                                    if (!helpdeskpermissionsmessageshown && (double)dr2["order"] > 18)
                                    {
                                        stringBuilder.Append("<li style=\"color: #6b6b6b; margin-bottom: 5px; margin-top: 15px;\">" + LS.Tr.Do("Helpdesk permissions", LS.Tr.TranslationEncoding.IGNORE) + " (" + LS.Tr.Do("agents only", LS.Tr.TranslationEncoding.IGNORE) + ")</li>");
                                        helpdeskpermissionsmessageshown = true;
                                    }

                                    // The first row with a key above 46.7 gets the agent-access
                                    // caption. If no shown key falls between 18 and 46.7, both
                                    // captions come before the same row, helpdesk first.
                                    if (!hagentpermissionsmessageshown && (double)dr2["order"] > 46.7)
                                    {
                                        stringBuilder.Append("<li style=\"color: #6b6b6b; margin-bottom: 5px; margin-top: 15px;\">" + LS.Tr.Do("Helpdesk Agent Access", LS.Tr.TranslationEncoding.IGNORE) + "</li>");
                                        hagentpermissionsmessageshown = true;
                                    }

                                    // Ids in the first array are indented 20 px and those in the
                                    // second 40 px; all others get no indent. The icon file and
                                    // the translated name come from the row, and
                                    // LAPS_VIEW_PASSWORDS gets a title tooltip around its name.
                                    stringBuilder.Append(@"
                                <li " + (new int[] { 2, 3, 4, 5, 7, 8, 9, 10, 11, 12, 13, 15, 16, 17, 20, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 53, 55, (int)LS.Enums.Permission.LICENSING_A56, 
                                                (int)LS.Enums.Permission.LAPS_ENABLE, (int)LS.Enums.Permission.LAPS_VIEW_PASSWORDS,
                                                (int)LS.Enums.Permission.RISK_INSIGHTS_DASHBOARD }.Contains((int)dr2["PermissionID"])
                                            ? "style=\"margin-left: 20px;\""
                                            : (new int[] { 6, 14, (int)LS.Enums.Permission.STATISTICS_PERIOD_USERTIMESHIFT_I12 }.Contains((int)dr2["PermissionID"]) ? "style=\"margin-left: 40px;\"" : "")) + @">
                                    <img width=""16"" height=""16"" align=""absbottom"" src=""" + LS.General.PathPrefix() + "images/" + dr2["icon"] + @""" alt=""""/>&nbsp;
                                    " + ((int)LS.Enums.Permission.LAPS_VIEW_PASSWORDS == (int)dr2["PermissionID"] ? @"
                                        <span title=""" + "Local Administrator Password Solution" + @""">" + LS.Tr.Do(dr2["name"].ToString(), LS.Tr.TranslationEncoding.IGNORE) + @"</span>
                                    " : LS.Tr.Do(dr2["name"].ToString(), LS.Tr.TranslationEncoding.IGNORE) + @"
                                    ") + @"
                                </li>
                            ");
                                }
                                #endregion

                                // Returns the items. An empty permission table skips the lambda
                                // and writes a single None item instead.
                                return stringBuilder.ToString();
                            })()
                            + @"
                        " : @"
                            <li>None</li>
                        ") + @"
                    </ul>
                </dd>
                " : @"
                    <dt style=""margin-bottom: 5px;"">" + LS.Tr.Do("No role assigned", LS.Tr.TranslationEncoding.IGNORE) + @"</dt>
                ") + @"                                                               
            </dl>
        </td>
        <td valign=""top"" style=""border-left: 1px solid #cccccc; padding-left: 15px;"">
        <dl>
                <dt>
                    " + LS.Tr.Do("User info", LS.Tr.TranslationEncoding.IGNORE) + @":</dt>
                <dd>
                    <table>
                        <tr>
                            <td>
                                " + LS.Tr.Do("Name", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["name"]) + @"
                            </td>
                        </tr>
                        " + (dr["username"].ToString() != "" && dr["userdomain"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + (dr["isaduser"].ToString() == "1" ? LS.Tr.Do("AD user", LS.Tr.TranslationEncoding.IGNORE) : LS.Tr.Do("Workgroup user", LS.Tr.TranslationEncoding.IGNORE)) + @":
                            </td>
                            <td>
                                " + (LS.User.Current().IsInRole(LS.Enums.Permission.SHOW_AGENT_INFO_F1) && (dr["userdomain"].ToString() != ".." || dr["username"].ToString() != "Unauthenticated") ? @"<a style=""color: #0084B4;""
                                    class=""popup"" rel=""u||" + dr["userdomain"] + @"||" + dr["username"] + @""" href=""" + LS.General.PathPrefix() + @"user.aspx?username=" + dr["username"] + @"&userdomain=" + dr["userdomain"] + @""">" + dr["Displayname"] + " (" + dr["userdomain"] + @"\" + dr["username"] + @")</a>"
                            : HttpUtility.HtmlEncode(dr["Displayname"]) + " (" + HttpUtility.HtmlEncode(dr["userdomain"]) + @"\" + HttpUtility.HtmlEncode(dr["username"]) + @")") + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["email"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("E-mail", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["email"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["description"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Description", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["description"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["address"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Address", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["address"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["telephone"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Telephone", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["telephone"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["mobile"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Mobile", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["mobile"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["fax"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Fax", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["fax"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["company"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Company", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["company"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["department"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Department", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["department"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                        " + (dr["info"].ToString() != "" ? @"
                        <tr>
                            <td>
                                " + LS.Tr.Do("Info", LS.Tr.TranslationEncoding.IGNORE) + @":
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(dr["info"]) + @"
                            </td>
                        </tr>
                        " : @"") + @"
                    </table>
                </dd>
                " + (LS.User.Current().MappedWindowsGroups.Count > 0 ? @"
                    <dt>
                        " + LS.Tr.Do("Mapped Windows groups", LS.Tr.TranslationEncoding.IGNORE) + @"
                    </dt>
                    <dd>
                        <ul style=""list-style: none; padding: 0px;margin-top: 5px;"">
                            " + new Func<string>(() =>
                            {
                                // Runs only when mapped groups exist, because the condition around
                                // it chooses an empty string otherwise.
                                StringBuilder sb = new StringBuilder();
                                foreach (string group in LS.User.Current().MappedWindowsGroups)
                                {
                                    // Each group is cut to one line at 325 px with an ellipsis,
                                    // and the full name is shown as the tooltip.
                                    sb.Append(@"
                                <li title=""" + group + @""" style=""width: 325px; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; word-wrap: break-word; word-break: break-all;"">" + group + @"</li>
                            ");
                                }
                                return sb.ToString();
                            })() + @"
                        </ul>
                    </dd>
                " : "") + @"
                " + (LS.User.Current().IsAgent() ? new Func<string>(() =>
                               {
                                   // Agent-only section, built in its own lambda so its database
                                   // reads run only for agents.
                                   StringBuilder sb = new StringBuilder();

                                   // Row 0 of the helpdesk setup table in application state
                                   // supplies the autoassign, assigntocreator, assigntoeditor and
                                   // assigntype values used below; the cast expects a DataTable
                                   // there.
                                   DataRow drsetup = ((DataTable)Application["hdsetup"]).Rows[0];
                                   // Active shows one icon for true and another for false, read
                                   // from htblagents.active through dr; the bool cast expects a
                                   // non-null value.
                                   sb.Append(@"
                    <dt>
                        " + LS.Tr.Do("Agent info", LS.Tr.TranslationEncoding.IGNORE) + @":</dt>
                    <dd>
                        <table>
                            <tr>
                                <td>
                                    " + LS.Tr.Do("Active", LS.Tr.TranslationEncoding.IGNORE) + @":
                                </td>
                                <td>
                                    " + ((bool)dr["active"] ?
                                       "<img alt=\"yes\" src=\"" + LS.General.PathPrefix() + @"images/online.png""
                                        width=""16"" height=""16"">"
                                       : "<img alt=\"no\" src=\"" + LS.General.PathPrefix() + "images/bugsmall.png\" width=\"16\" height=\"16\"/>") + @"
                                </td>
                            </tr>
                        </table>
                    </dd>
                    <dt>
                        " + LS.Tr.Do("Agent teams", LS.Tr.TranslationEncoding.IGNORE) + @":</dt>
                    <dd>
                        <table style=""padding: 0px;"">
                            ");

                                   // One row per team of the agent. MAX(webroleid) collapses
                                   // several role rows for the same team into one.
                                   DataTable dt = LS.DB.ExecuteDataset(@"SELECT htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.color, htblteams.teamname
                                                        FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                                        WHERE (htblagentteam.agentid = @agentId) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid", LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId));

                                   foreach (DataRow dr2 in dt.Rows)
                                   {
                                       // A maximum webroleid of 2 puts a crown before the team
                                       // name. The team colour from the row becomes the span's
                                       // text colour.
                                       sb.Append(@"
                            <tr>
                                <td style=""width: 20px;"">
                                    " + (dr2["WRI"].ToString() == "2" ? "<img style=\"float: left;\" src=\"" + LS.General.PathPrefix() + @"images/crown.png""
                                        alt="""" align=""absbottom"" width=""16"" height=""16"" />&nbsp;" : "") + @"
                                </td>
                                <td>
                                    <span style=""color: " + dr2["color"] + @";"">
                                        " + dr2["teamname"] + @"</span>
                                </td>
                            </tr>
                            ");
                                   }

                                   // An agent with an htblassignexclusions row of type 1 for its
                                   // id sees only the exclusion note. Otherwise the setup flags
                                   // are shown as yes or no icons.
                                   sb.Append(@"
                        </table>
                    </dd>
                    <dt>
                        " + LS.Tr.Do("Auto-assign configuration", LS.Tr.TranslationEncoding.IGNORE) + @":</dt>
                    <dd>
                        " + (LS.DB.ExecuteDataset("SELECT * FROM htblassignexclusions WHERE type = 1 AND typeid = @agentId", LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId)).Rows.Count > 0
                                 ? @"
                            <span style=""margin-left: 3px;"">" + LS.Tr.Do("Excluded from auto-assignment", LS.Tr.TranslationEncoding.IGNORE) + @"</span>
                        " : @"
                            <table>
                                <tr>
                                    <td>
                                        " + LS.Tr.Do("Auto-assign enabled", LS.Tr.TranslationEncoding.IGNORE) + @":
                                    </td>
                                    <td>
                                        " + ((bool)drsetup["autoassign"] ?
                                           "<img alt=\"yes\" src=\"" + LS.General.PathPrefix() + @"images/online.png""
                                            width=""16"" height=""16"" />"
                                           : "<img alt=\"no\" src=\"" + LS.General.PathPrefix() + "images/bugsmall.png\" width=\"16\" height=\"16\" />") + @"
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        " + LS.Tr.Do("Assign to owner", LS.Tr.TranslationEncoding.IGNORE) + @":
                                    </td>
                                    <td>
                                        " + ((bool)drsetup["assigntocreator"] ?
                                           "<img alt=\"yes\" src=\"" + LS.General.PathPrefix() + @"images/online.png""
                                            width=""16"" height=""16"" />"
                                           : "<img alt=\"no\" src=\"" + LS.General.PathPrefix() + "images/bugsmall.png\"/>") + @"
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        " + LS.Tr.Do("Assign to editor", LS.Tr.TranslationEncoding.IGNORE) + @":
                                    </td>
                                    <td>
                                        " + ((bool)drsetup["assigntoeditor"] ?
                                           "<img alt=\"yes\" src=\"" + LS.General.PathPrefix() + @"images/online.png""
                                            width=""16"" height=""16"" />"
                                           : "<img alt=\"no\" src=\"" + LS.General.PathPrefix() + "images/bugsmall.png\" width=\"16\" height=\"16\" />") + @"
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        " + LS.Tr.Do("Assign type", LS.Tr.TranslationEncoding.IGNORE) + @":
                                    </td>
                                    <td>
                                        " + (new Func<string>(() =>
                                     {
                                         StringBuilder sbc = new StringBuilder();
                                         // Compares the setup value as text, so it works whatever
                                         // numeric type the column holds.
                                         switch (drsetup["assigntype"].ToString())
                                         {
                                             // Values 1 to 4 map to Manual, Default agent, Round
                                             // robin and Load balancing; any other value leaves
                                             // the cell empty because the switch has no default.
                                             case "1":
                                                 sbc.Append(LS.Tr.Do("Manual", LS.Tr.TranslationEncoding.IGNORE));
                                                 break;
                                             case "2":
                                                 sbc.Append(LS.Tr.Do("Default agent", LS.Tr.TranslationEncoding.IGNORE));
                                                 break;
                                             case "3":
                                                 sbc.Append(LS.Tr.Do("Round robin", LS.Tr.TranslationEncoding.IGNORE));
                                                 break;
                                             case "4":
                                                 sbc.Append(LS.Tr.Do("Load balancing", LS.Tr.TranslationEncoding.IGNORE));
                                                 break;
                                         }
                                         // Returns the single translated label, or an empty string
                                         // for an unknown value.
                                         return sbc.ToString();
                                     })()) + @"
                                    </td>
                                </tr>
                            </table>
                        ") + @"
                    </dd>
                    ");

                                   // Ticket types whose default agent is this agent.
                                   DataTable dsTypes = LS.DB.ExecuteDataset(@"SELECT tickettypeid, typename, icon, agentid FROM htbltickettypes WHERE (agentid = @agentId)", LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId));

                                   // The section is written only when at least one such type
                                   // exists, so agents with none see no empty heading.
                                   if (dsTypes.Rows.Count > 0)
                                   {
                                       sb.Append(@"
                        <dt>
                            " + LS.Tr.Do("Default agent for types", LS.Tr.TranslationEncoding.IGNORE) + @":</dt>
                        <dd>
                            <table>
                                " + new Func<string>(() =>
                                   {
                                       StringBuilder sb2 = new StringBuilder();
                                       foreach (DataRow dr2 in dsTypes.Rows)
                                       {
                                           // Each type shows its icon from helpdesk/icons with its
                                           // name beside it.
                                           sb2.Append(@"
                                <tr>
                                    <td style=""width: 20px;"">
                                        <img style=""float: left;"" src=""" + LS.General.PathPrefix() + @"helpdesk/icons/" + dr2["icon"] + @"""
                                            alt="""" align=""absbottom"" width=""16"" height=""16"" />
                                    </td>
                                    <td>
                                        " + dr2["typename"] + @"
                                    </td>
                                </tr>
                                ");
                                       }
                                       return sb2.ToString();
                                   })() + @"
                            </table>
                        </dd>
                    ");
                                   }
                                   // Returns the agent markup, which the outer expression inserts;
                                   // non-agents get an empty string there.
                                   return sb.ToString();
                               })() : "") + @"
            </dl>
        </td>
    </tr>
</table>
");

                #endregion

                // Ends after the profile table.
                return;
            }

            // importAlert stops rendering at once on a first request, so this method writes
            // nothing for it.
            if (!Page.IsPostBack && Request["action"] == "importAlert")
            {
                #region import alert

                return;

                #endregion
            }

            // Three subscription actions share child 23. The postback test is nested, so their
            // postbacks continue to the checks below.
            if (Request["action"] == "addsubscription" || Request["action"] == "addmultiplesubscription" || Request["action"] == "selectsubscribers")
            {
                if (!Page.IsPostBack)
                {
                    #region add subscription

                    // Agent picker with team and all-agents lists. Items toggle their highlight
                    // and checkbox. setMultipleSubscribers, or the 2 variant for #selectagent2,
                    // joins the highlighted data-aid values with commas into #agentid, e.g. 3,11,
                    // and enables the button only when that is non-empty. A debounced search
                    // clears the list's choices before filtering. Switching tab clears both lists
                    // and #agentid, then recomputes with one of the two functions, chosen by
                    // whether #allagents still has unselectedtab. With nothing selected, either
                    // function yields an empty value and disables the button.
                    __w.Write(@"
<style type=""text/css"">
    #selectagent, #selectagent2
    {
        width: 100%;
        float: left;
        height: 420px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
        min-width: 450px;
    }
    #selectagent dt, #selectagent2 dt
    {
        margin: 5px 0px 5px 0px;
        font-weight: bold;
        cursor: pointer;
    }
    
    #selectagent dd, #selectagent2 dd
    {
        margin: 1px 3px 0px 3px;
        cursor: pointer;
        padding-top: 3px;
        padding-bottom: 3px;
        background-color: #f5f5f5;
    }
    #selectagent dd.selectedagent, #selectagent2 dd.selectedagent
    {
        background-color: #3399FF;
        color: #ffffff;
    }
    #usersearch, #usersearch2
    {
        float: left;
        max-height: 160px;
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
    }
    #usertxt, #usertxt2
    {
        float: left;
        max-height: 160px;
        width: 98%;
        margin: 5px;
    }
    
    #frmAddSubscription .menubar a 
    {
        text-decoration: none;
    }
    
    #frmAddSubscription .menubar
    {
        position: static !important;
    }

    .selectedtab, .unselectedtab {
        margin-bottom: -1px;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });

    jQuery.expr[':'].Contains = function (a, i, m) {
        return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
    };

    $(document).off('click', '#selectagent dd');
    $(document).on('click', '#selectagent dd', function () {
        if ($(this).hasClass('selectedagent')) {
            $(this).removeClass('selectedagent');
            $(this).find('input').prop('checked', false);
        }
        else {
            $(this).addClass('selectedagent');
            $(this).find('input').prop('checked', true);
        }
        setMultipleSubscribers();
    });

    $(document).off('keyup', '#usertxt');
    $(document).on('keyup', '#usertxt', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    function refillAgentlist() {
        var search = $('#usertxt').val();
        $('#selectagent dd').removeClass('selectedagent');
        $('#selectagent dd input').prop('checked', false);
        if (search == '') $(""#selectagent dd"").show();
        else {
            $(""#selectagent dd"").hide();
            $(""#selectagent dd:Contains('"" + search + ""')"").show();
        }
        setMultipleSubscribers();
    }

    function setMultipleSubscribers() {
        var subscr = '';
        $('#selectagent .selectedagent').each(function () {
            if (subscr != '') subscr += ',';
            subscr += $(this).data('aid');
        });
        $('#agentid').val(subscr);
        if (subscr == '') {
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    }

    $(document).off('click', '#selectagent2 dd');
    $(document).on('click', '#selectagent2 dd', function () {
        if ($(this).hasClass('selectedagent')) {
            $(this).removeClass('selectedagent');
            $(this).find('input').prop('checked', false);
        }
        else {
            $(this).addClass('selectedagent');
            $(this).find('input').prop('checked', true);
        }
        setMultipleSubscribers2();
    });

    $(document).off('keyup', '#usertxt2');
    $(document).on('keyup', '#usertxt2', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist2(); }, 500);
    });

    function refillAgentlist2() {
        var search = $('#usertxt2').val();
        $('#selectagent2 dd').removeClass('selectedagent');
        $('#selectagent2 dd input').prop('checked', false);
        if (search == '') $(""#selectagent2 dd"").show();
        else {
            $(""#selectagent2 dd"").hide();
            $(""#selectagent2 dd:Contains('"" + search + ""')"").show();
        }
        setMultipleSubscribers2();
    }

    function setMultipleSubscribers2() {
        var subscr = '';
        $('#selectagent2 .selectedagent').each(function () {
            if (subscr != '') subscr += ',';
            subscr += $(this).data('aid');
        });
        $('#agentid').val(subscr);
        if (subscr == '') {
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
        else {
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
            $('#frmAddSubscription').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
        }
    }

    $(document).off('click', '#frmAddSubscription .selectedtab');
    $(document).on('click', '#frmAddSubscription .selectedtab', function (e) {
        e.preventDefault();
    });

    $(document).off('click', '#frmAddSubscription .unselectedtab');
    $(document).on('click', '#frmAddSubscription .unselectedtab', function (e) {
        e.preventDefault();

        $('#frmAddSubscription .selectedtab div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
        $('#frmAddSubscription .selectedtab div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabback.png)', 'border-bottom': '1px solid #cccccc' });
        $('#frmAddSubscription .selectedtab div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
        $('#frmAddSubscription .selectedtab').attr('class', 'unselectedtab');

        $(this).find('div:first-child img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
        $(this).find('div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)', 'border-bottom': '1px solid #ffffff' });
        $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
        $(this).attr('class', 'selectedtab');

        if ($(this).attr('id') == 'teamagents') {
            $('#agentslist2').hide();
            $('#agentslist1').show();
        } else {
            $('#agentslist1').hide();
            $('#agentslist2').show();
        }

        $('#selectagent2 dd').removeClass('selectedagent');
        $('#selectagent2 dd input').prop('checked', false);
        $('#selectagent dd').removeClass('selectedagent');
        $('#selectagent dd input').prop('checked', false);

        $('#agentid').val('');
        if ($('#allagents').hasClass('unselectedtab')) setMultipleSubscribers2();
        else setMultipleSubscribers();
    });
</script>
");
                    // Child 23 follows the script for all three subscription actions.
                    parameterContainer.Controls[23].RenderControl(__w);
                    __w.Write(@"
");

                    return;

                    #endregion
                }
            }

            // Both follow-up actions share child 24, with the postback test nested.
            if (Request["action"] == "addcustomfollowup" || Request["action"] == "addmulticustomfollowup")
            {
                if (!Page.IsPostBack)
                {
                    #region add custom followup

                    // The date picker turns the picked date into whole days ahead in #custfol,
                    // rounded up, in the same way as the duplicate-ticket form.
                    __w.Write(@"
<script type=""text/javascript"">
    $(""#followupdate"").datepicker({
        buttonImage: '" + LS.General.PathPrefix() + @"images/cal.png',
        buttonImageOnly: true,
        showOn: 'both',
        buttonText: htmlEncode('" + LS.Tr.Do("Select a date...", LS.Tr.TranslationEncoding.DYNAMIC_VALUE) + @"'),
        onSelect: function (dateText, inst) {
            var date = $(this).datepicker('getDate');
            var today = new Date();
            $('#custfol').val(Math.ceil((date - today) / (1000 * 60 * 60 * 24)));
        },
        firstDay: '" + LS.User.Current().Firstdayofweek + @"'
    });
</script>
<style type=""text/css"">
    .ui-datepicker-trigger
    {
        cursor: pointer;
    }
</style>
");
                    // Child 24 follows the date picker script.
                    parameterContainer.Controls[24].RenderControl(__w);
                    __w.Write(@"
");
                    return;
                    #endregion
                }
            }

            // New-template form. It loads the editor assets, resets window.inlineattachmentteller
            // to 0, and links the editor to the attachment list and the inlineattachmentsadded
            // field. Existing files are moved into the MultiFile list. Removing one appends |||
            // and its data-name to #filestodelete, so deleting a.png then b.pdf from an empty
            // field gives |||a.png|||b.pdf, which starts with the separator.
            if (Request["action"] == "addnewtemplate" && !Page.IsPostBack)
            {
                #region add new template

                __w.Write(@"
<link rel=""stylesheet"" type=""text/css"" href=""" + LS.General.PathPrefix() + @"cleditor/jquery.cleditor.css"" />
<script type=""text/javascript"" src=""" + LS.General.PathPrefix() + @"cleditor/jquery.cleditor.min.js.aspx?" + HttpUtility.HtmlEncode(LS.General.GetWebversion(false)) + @"""></script>
<script src=""" + LS.General.PathPrefix() + @"js/DragUpload.js"" type=""text/javascript""></script>
<style type=""text/css"">
    .cleditorPopup
    {
        z-index: 101;
    }
    #addtemplatefrm .MultiFile-remove
    {
        color: #0084B4;
    }
    #addtemplatefrm .MultiFile-remove:hover
    {
        color: #FF6600;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        window.inlineattachmentteller = 0;
        createCLeditor('templatetext', 'templatefiles_wrap_list', 'inlineattachmentsadded', 890, 320);

        $(document).off('click', '#ButtonBrowseOverlap');
        $(document).on('click', '#ButtonBrowseOverlap', function (e) {
            e.preventDefault();
            $(this).parent().find('.MultiFile-wrap input').each(function () {
                if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
            });
        });

        $('#templatefiles').MultiFile();
        $('#currentfiles li').each(function () {
            $('#templatefiles_list').append($(this).find('div'));
        });

        $(document).on('click', '.ExistingFile a', function (e) {
            e.preventDefault();
            $('#filestodelete').val($('#filestodelete').val() + '|||' + $(this).parent().attr('data-name'));
            $(this).parent().remove();
        });

        $("".infoIcon"").tooltip();
    });
</script>
");
                // Child 25 follows the template script.
                parameterContainer.Controls[25].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Only agents with MANAGE_HDUSERS_A37 get the add-user form. For others the action
            // matches no later check, and nothing is written.
            if (Request["action"] == "addclient" && !Page.IsPostBack && LS.User.Current().IsAgent() && LS.User.Current().IsInRole(Permission.MANAGE_HDUSERS_A37))
            {
                #region addclient

                // The picture upload link targets uploadhduserimage with the HTML-encoded id
                // parameter.
                __w.Write(@"
<script type=""text/javascript"">
    $(document).off('click', '#newuserpic');
    $(document).on('click', '#newuserpic', function (e) {
        e.preventDefault();
        initFileUpload('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage&id=" + HttpUtility.HtmlEncode(Request["id"]) + @"');
        openFileUploadDialog();
    });
</script>
");
                // Child 26 follows the upload script.
                parameterContainer.Controls[26].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }
            else if (Request["action"] == "getcustfields")
            {
                // Both dictionaries start empty, so the loops below simply do nothing when no
                // fields are loaded. Independent fields are only loaded for an existing ticket.
                Dictionary<int, HDCustomField> dicCustomFields = new Dictionary<int, HDCustomField>();
                Dictionary<int, HDCustomField> dicIndependantCustomFields = new Dictionary<int, HDCustomField>();

                // 0 stands for no type given, and also triggers the ticket lookup below.
                int typeIdInt = 0;
                int ticketidint = 0;

                if (Request["typeid"] != null)
                {
                    // typeid must be an integer string when present; int.Parse throws otherwise.
                    typeIdInt = int.Parse(Request["typeid"]);
                }

                // A ticketid of 0 takes the same path as no ticketid.
                if (Request["ticketid"] != null && Request["ticketid"] != "0")
                {
                    // ticketid must be an integer string here, or int.Parse throws.
                    ticketidint = int.Parse(Request["ticketid"]);

                    // Only with a ticket but no typeid is the ticket's own type read: ticketid=42
                    // without typeid uses the tickettypeid stored for ticket 42. The cast expects
                    // an int result.
                    if (typeIdInt == 0)
                    {
                        typeIdInt = (int)LS.DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid = @ticketid", LS.DB.NewDBParameter("@ticketid", Request["ticketid"]));
                    }

                    // The ticket's fields for the resolved type, followed by its independent
                    // fields, are loaded by ticket id and type.
                    dicCustomFields = HDCustomFieldController.GetTicketCustomFields(ticketidint, typeIdInt);
                    dicIndependantCustomFields = HDCustomFieldController.GetIndependantCustomFields(ticketidint, typeIdInt);
                }
                else
                {
                    // Without a ticket, only the cached fields of the type are used, which is type
                    // 0 when typeid was absent.
                    dicCustomFields = LS.Controllers.Helpdesk.HDCustomFieldController.GetCachedTypeCustomFields(typeIdInt);
                }

                // fC is passed by reference, so RenderCustomField can change the count that later
                // calls see.
                int fC = 0;
                foreach (HDCustomField hDCustomField in dicCustomFields.Values)
                {
                    // Linked fields are not rendered at this level; the whole dictionary is passed
                    // with every call.
                    if (!hDCustomField.Linked)
                    {
                        LS.Controllers.Helpdesk.HDCustomFieldController.RenderCustomField(hDCustomField, -1, typeIdInt, false, ref fC, dicCustomFields);
                    }
                }

                // Independent fields are rendered only when some exist, and then only those with
                // data.
                if (dicIndependantCustomFields.Values.Count != 0)
                {
                    // Reset so the separator check starts from zero for this group.
                    fC = 0;
                    foreach (HDCustomField independantCustomField in dicIndependantCustomFields.Values)
                    {
                        if (!string.IsNullOrEmpty(independantCustomField.Data))
                        {
                            // The separator row is written whenever fC is still 0, placing it
                            // before the first independent field with data. It is written with
                            // Response.Write rather than __w.
                            if (fC == 0) Response.Write("<tr class='fieldSeparator'><td colspan='5'><div class='lijntje' style='margin: 10px 0px;'></div></td></tr>");
                            LS.Controllers.Helpdesk.HDCustomFieldController.RenderCustomField(independantCustomField, -1, typeIdInt, true, ref fC, dicIndependantCustomFields);
                        }
                    }
                }

                // Script for the rendered fields. Slim selects are created only for .selectp and
                // .selectpdropup elements that have an id and are not already followed by
                // .ss-main, so a repeated load does not wrap them twice. Checkboxes whose next
                // element has no value become indeterminate. Each .editfield that is not a div
                // then seeds alteredCustomfields under the second underscore-separated part of its
                // name (cf_12 gives key 12), only when unset. A checkbox stores '' when
                // indeterminate, else its checked state; a radio stores its group's checked value
                // or ''; a multi-select stores its value split on commas.
                __w.Write(@"
<script type=""text/javascript"" id=""editTicketScript"">
    var customFieldTypes = { Textbox: 0, Textarea: 1, Date: 2, Checkbox: 3, Combobox: 4, Radiobuttons: 5, Hyperlink: 6, Currency: 7, Numeric: 8, Time: 9, ColorCombobox: 10, DateTime: 11, MultiSelect: 12 };
    $(document).ready(function () {
        $(""#subjecttd"").css(""width"", $('#newtickettable tbody tr:first-child td:first-child').css(""width""));
        declareCustomFields();
        $('.selectp').each(function () {
            if (!$(this).next().hasClass('ss-main') && $(this).attr('id') !== undefined && $(this).attr('id') !== '') {
                $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 252px;');
            }
        });
        $('.selectpdropup').each(function () {
            if (!$(this).next().hasClass('ss-main') && $(this).attr('id') !== undefined && $(this).attr('id') !== '') {
                $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 252px;');
            }
        });
        
        $('.customfield input:checkbox').each(function () {
            if ($(this).next().val() == '' || $(this).next().val() == undefined) $(this).prop(""indeterminate"", true);
        });

        setDateTimePickers();
        setDatePickers();
        setTimePickers();
        setMultiSelect();
        $("".numeric"").numeric();

        $("".editfield:not(div)"").each(function () {

            var type = $(this).data(""type"");
            if (alteredCustomfields[$(this).attr(""name"").split(""_"")[1]] == undefined) {
                if (type == customFieldTypes.Checkbox) {
                    alteredCustomfields[$(this).attr(""name"").split(""_"")[1]] = $(this).prop(""indeterminate"") ? """" : $(this).is("":checked"");
                } else if (type == customFieldTypes.Radiobuttons) {
                    var checked = $(this).parents("".customfield, .independantCustomField"").find("".editfield"").filter("":checked"");
                    alteredCustomfields[$(this).attr(""name"").split(""_"")[1]] = checked.length != 0 ? checked.val() : """";
                } else if (type == customFieldTypes.MultiSelect) {
                    alteredCustomfields[$(this).attr(""name"").split(""_"")[1]] = $(this).val() != null ? $(this).val().split(',') : [];
                } else {
                    alteredCustomfields[$(this).attr(""name"").split(""_"")[1]] = $(this).val() != null ? $(this).val() : """";

                }
            }
        });
    });
</script>
<style type=""text/css"">
    #newtickettable td {
        vertical-align: middle;
        height: 21px;
    }

    #newtickettable td textarea {
        box-sizing: initial;
        padding: 5px 10px;
    }

    form.frmConfigPopup input[type=""text""] {
        margin-bottom: 0;
    }

    #newtickettable td input[type=""checkbox""]{
        margin: 2px 0 0 0;
        float: none;
    }

    #newtickettable td input[type=""radio""]{
        margin-left: 0;
    }
</style>
");
                // getcustfields returns here without rendering a child control.
                return;
            }

            // Team picker. A click stores data-tid in #teamid, marks only that team and enables
            // the button, which starts disabled. The subscription items write their data-type into
            // #subscr of #frmChangeteams.
            if (!Page.IsPostBack && Request["action"] == "changeteams")
            {
                #region changeteams

                __w.Write(@"
<style type=""text/css"">

    #selectteam
    {
        max-height: 330px;
        margin: 0;
        padding: 0;
        overflow-x: hidden;
        overflow-y: auto;
        margin-left: 30px;
    }
    #selectteam li
    {
        margin: 3px 3px 3px 3px;
        cursor: pointer;
        padding: 3px 0px 3px 3px;
    }
      
    #selectteam li.selectedteam
    {
        background-color: #39F;
    }
    #selectteam li.selectedteam span
    {
        color: #ffffff;
    }
    .subscriptionitempop
    {
        cursor: pointer;
        border-radius: 2px;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });

    $(document).on('click', '#selectteam li', function () {
        $('#teamid').val($(this).data('tid'));
        $('#selectteam li').removeClass('selectedteam');
        $(this).addClass('selectedteam');
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });

    $(document).off('click', '.subscriptionitempop');
    $(document).on('click', '.subscriptionitempop', function () {
        $('#frmChangeteams #subscr').val($(this).attr('data-type'));
        $(this).parent().parent().find('.subscriptionitempop').css({ 'color': '#000000;', 'background-color': '#ffffff;' });
        $(this).css({ 'color': '#ffffff', 'background-color': '#39F' });
    });

</script>
");
                // Child 27 follows the team script.
                parameterContainer.Controls[27].RenderControl(__w);
                __w.Write(@"
");

                return;
                #endregion
            }

            // Description editor. The dialog is capped at the window height, and the drop zone is
            // placed under the editor popups.
            if (!Page.IsPostBack && Request["action"] == "editdescription")
            {
                #region edit description

                __w.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
    </style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#DialogLoader').parent().css('max-height', $(window).height() + 'px');
        $('#dropzonetext').css('z-index', '1');
    });
</script>
");
                // Child 28 follows the description script.
                parameterContainer.Controls[28].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Renders child 29 with no script of its own.
            if (Request["action"] == "editsubjecthistory" && !Page.IsPostBack)
            {
                parameterContainer.Controls[29].RenderControl(__w);
                __w.Write(@"
");

                return;
            }

            // Choosing the radio value remove1 hides #edittimeworked; any other value shows it.
            if (!Page.IsPostBack && Request["action"] == "settimeworked")
            {
                #region set time worked

                __w.Write(@"
    <script type=""text/javascript"">
        $(document).off('change', '#settimeworkedfrm input:radio[name=remove]');
        $(document).on('change', '#settimeworkedfrm input:radio[name=remove]', function () {
            if (this.value == ""remove1"") $('#settimeworkedfrm #edittimeworked').hide();
            else $('#settimeworkedfrm #edittimeworked').show();
        });
    </script>
    ");
                // Child 30 follows the radio script.
                parameterContainer.Controls[30].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Column chooser. Add moves the selected options of both source lists into
            // #customfieldsshown. Remove sends rel 1 options back to #ticketfieldslist and rel 2
            // to #customfieldslist; if neither rel 1 value 17 nor 24 is still shown, option 24
            // returns to the top, so removing both brings 24 back. Up and down rebuild each
            // selected option one place over, down working from the last, which keeps moved
            // options in order. setSelectedCustomFields joins rel plus value with |: rel 1 value
            // 24 and rel 2 value 5 give 124|25. When asked, it also clears the selection.
            if (!Page.IsPostBack && Request["action"] == "selectcustomfields")
            {
                #region selectcustomfields

                __w.Write(@"
    <style type=""text/css"">
        #selectcustomfieldsfrm select 
        {
            width: 300px;
        }
    </style>
    <script type=""text/javascript"">
        $(""#selectcustomfieldsfrm #addcf"").off(""click"");
        $(""#selectcustomfieldsfrm #addcf"").on(""click"", function (event) {
            event.preventDefault();
            $(""#selectcustomfieldsfrm #ticketfieldslist option:selected"").appendTo(""#customfieldsshown"");
            $(""#selectcustomfieldsfrm #customfieldslist option:selected"").appendTo(""#customfieldsshown"");
            setSelectedCustomFields(true);
        });
        $(""#selectcustomfieldsfrm #remcf"").off(""click"");
        $(""#selectcustomfieldsfrm #remcf"").on(""click"", function (event) {
            event.preventDefault();
            $(""#selectcustomfieldsfrm #customfieldsshown option:selected[rel='1']"").appendTo(""#ticketfieldslist"");
            var noDescr = $(""#selectcustomfieldsfrm #customfieldsshown option[rel='1'][value='17']"").html() === undefined;
            var noTitle = $(""#selectcustomfieldsfrm #customfieldsshown option[rel='1'][value='24']"").html() === undefined;
            if (noDescr && noTitle) $(""#selectcustomfieldsfrm #ticketfieldslist option[value='24']"").prependTo(""#customfieldsshown"");
            $(""#selectcustomfieldsfrm #customfieldsshown option:selected[rel='2']"").appendTo(""#customfieldslist"");
            setSelectedCustomFields(true);
        });

        $(document).off('click', '#selectcustomfieldsfrm #btn-up');
        $(document).on('click', '#selectcustomfieldsfrm #btn-up', function (e) {
            e.preventDefault();
            $('#selectcustomfieldsfrm #customfieldsshown option:selected').each(function () {
                var newPos = $('#selectcustomfieldsfrm #customfieldsshown option').index(this) - 1;
                if (newPos > -1) {
                    $('#selectcustomfieldsfrm #customfieldsshown option').eq(newPos).before(""<option rel='"" + $(this).attr('rel') + ""' value='"" + $(this).val() + ""' selected='selected' title='"" + $(this).attr('title') + ""'>"" + $(this).html() + ""</option>"");
                    $(this).remove();
                }
            });
            setSelectedCustomFields();
        });
        $(document).off('click', '#selectcustomfieldsfrm #btn-down');
        $(document).on('click', '#selectcustomfieldsfrm #btn-down', function (e) {
            e.preventDefault();
            var countOptions = $('#selectcustomfieldsfrm #customfieldsshown option').size();
            $($('#selectcustomfieldsfrm #customfieldsshown option:selected').get().reverse()).each(function () {
                var newPos = $(this).index() + 1;
                if (newPos < countOptions) {
                    $('#selectcustomfieldsfrm #customfieldsshown option').eq(newPos).after(""<option rel='"" + $(this).attr('rel') + ""' value='"" + $(this).val() + ""' selected='selected' title='"" + $(this).attr('title') + ""'>"" + $(this).html() + ""</option>"");
                    $(this).remove();
                }
            });
            setSelectedCustomFields();
        });
        
        function setSelectedCustomFields(clear) {
            var dafields = '';
            $('#customfieldsshown option').each(function () {
                if (dafields != '') dafields += '|';
                dafields += $(this).attr('rel')  + $(this).val();
            });
            $('#selectedcustomfields').val(dafields);

            if (clear) $('#selectcustomfieldsfrm option').prop('selected', false);
        }
    </script>
    ");
                // Child 31 follows the chooser script.
                parameterContainer.Controls[31].RenderControl(__w);
                __w.Write(@"
");
                return;
                #endregion
            }

            // Template editor, like the new-template form, except that the editor's inline
            // attachment field is inlineattachmentste and the dialog scrolls vertically. As the
            // last check, it renders child 32 and the method ends.
            if (!Page.IsPostBack && Request["action"] == "edittemplate")
            {
                #region edit template

                __w.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
        #frmchangetemplatetext .MultiFile-remove, #frmchangetemplatetext .ExistingFile a
        {
            color: #0084B4;
        }
        #frmchangetemplatetext .MultiFile-remove:hover, #frmchangetemplatetext .ExistingFile a:hover
        {
            color: #FF6600;
        }
        #templatefiles_wrap_list 
        {
            margin-top: 5px;
        }
        .MultiFile-label {
            float: left;
            margin-top: 5px;
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        
        #DialogLoader 
        {
            overflow-y: scroll;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            window.inlineattachmentteller = 0;
            createCLeditor('templatetext', 'templatefiles_wrap_list', 'inlineattachmentste', 890, 320);

            $(document).off('click', '#ButtonBrowseOverlap');
            $(document).on('click', '#ButtonBrowseOverlap', function (e) {
                e.preventDefault();
                $(this).parent().find('.MultiFile-wrap input').each(function () {
                    if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
                });
            });

            $('#templatefiles').MultiFile();
            $('#currentfiles li').each(function () {
                $('#templatefiles_list').append($(this).find('div'));
            });

            $(document).on('click', '.ExistingFile a', function (e) {
                e.preventDefault();
                $('#filestodelete').val($('#filestodelete').val() + '|||' + $(this).parent().attr('data-name'));
                $(this).parent().remove();
            });

            $("".infoIcon"").tooltip();
        });

        
    </script>
    ");
                // Child 32 follows the editor script; no later check remains.
                parameterContainer.Controls[32].RenderControl(__w);
                __w.Write(@"
");
                #endregion
            }
        }
    }
}

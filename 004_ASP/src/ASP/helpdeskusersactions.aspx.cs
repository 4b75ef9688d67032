/*
 * Renders one of several dialog bodies, choosing the block by comparing the "action" request value
 * against a fixed list of strings. For the matching action, the render method writes an inline
 * style and jQuery script, then renders one child of the container at a fixed position. The script
 * and that child's markup must therefore agree on element ids. Most scripts bind delegated
 * handlers on document and keep hidden inputs such as #teams, #leaders and #typeids filled with
 * comma-separated id lists. Several call this same page back with other action values through
 * $.get, $.post or nested dialogs. Every branch except oldwebroles writes nothing on a postback.
 */
using System.Data;
using System.Linq;
using System.Web.UI;
using Ralvorix;
using LS;

namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// The branches are tested in order and the action strings are distinct, so at most one
        /// branch runs. Most branches render exactly one child of container, at positions 0 to 15;
        /// inserting, removing or reordering a child shifts every branch that follows it. If
        /// "action" is absent, Request["action"] is null and no branch matches, so nothing is
        /// written. The userinfo branch renders no child at all.
        /// </summary>
        private void __Render__control1(HtmlTextWriter writer, Control container)
        {
            // The !IsPostBack guard limits this output to the initial request that loads the
            // dialog; a form post back to the page skips it.
            if (Request["action"] == "addteam" && !IsPostBack)
            {
                // The color picker is attached to #colorSelect1. Picking a color sets the swatch's
                // background and text to the same hex so it shows as a solid block, and stores
                // '#'+hex in #color. The popup is moved next to the dialog loader and placed 65px
                // below and 7px right of the swatch. setids rebuilds #typeids on any change in a
                // #ttype row: rows with tid 3 and 7 checked give "3,7", and none checked gives "".
                // It only runs on change, so #typeids keeps its rendered value until then.
                writer.Write(
                    @"
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#colorSelect1').each(function () {
            var element = $(this);
            element.ColorPicker({
                color: rgb2hex(element.css('backgroundColor')),
                onShow: function (colpkr) {
                    $(colpkr).show();
                    if (!$(colpkr).parent().hasClass('.ui-dialog')) $(colpkr).appendTo($('#DialogLoader').parent());
                    $(colpkr).css({ 'top': parseInt($('#colorSelect1').position().top) + 65 + 'px', 'left': parseInt($('#colorSelect1').position().left) + 7 + 'px' });
                    return false;
                },
                onHide: function (colpkr) {
                    $(colpkr).fadeOut(500);
                    return false;
                },
                onChange: function (hsb, hex, rgb) {
                    element.css('backgroundColor', '#' + hex);
                    element.css('color', '#' + hex);
                    $('#color').val('#' + hex);
                }
            });
        });
    });

    $(document).off('change', '#ttype tr');
    $(document).on('change', '#ttype tr', function () {
        setids();
    });

    function setids() {
        var ids = '';
        $('#ttype tr').each(function () {
            if ($(this).find('input').prop('checked')) {
                if (ids != '') ids += ',';
                ids += $(this).find('input').data('tid');
            }
        });
        $('#typeids').val(ids);
    }
</script>

<style type=""text/css"">
    .colorpicker {
        z-index: 10000;
        position: absolute;
        left: 100px;
        top: 100px;
    }
</style>

");
                // Child 0 is reached by the script only through ids (#colorSelect1, #ttype,
                // #typeids, #color), so those ids must stay in step with it.
                Control addteamdata = container.Controls[0];
                // RenderControl writes the child's output into the same writer, directly after the
                // script block.
                addteamdata.RenderControl(writer);
                writer.Write("    \n");
            }
            else if (Request["action"] == "addclient" && !IsPostBack)
            {
                // A click on #newuserpic cancels navigation and hands the link's own href to
                // initFileUpload, so the upload target is whatever URL child 1 puts in that href.
                writer.Write(
                    @"
<script type=""text/javascript"">
    $(document).off('click', '#newuserpic');
    $(document).on('click', '#newuserpic', function (e) {
        e.preventDefault();
        initFileUpload($(""#newuserpic"").attr(""href""));
        openFileUploadDialog();
    });
</script>
");
                // Child 1 must contain the #newuserpic link for the handler above to do anything.
                Control addclientdata = container.Controls[1];
                addclientdata.RenderControl(writer);
                writer.Write("    \n");
            }
            else if (Request["action"] == "addadclients" && !IsPostBack)
            {
                // Typing in #usertxt restarts a 1000 ms timer held in window.timeout, so a lookup
                // runs one second after the last keystroke; changing page size or domain reloads
                // at once. showUsers returns immediately while busy is set, which prevents
                // overlapping requests. It disables the inputs and shows #loadingHider until the
                // reply is handled, then requests action=showadusers with the lowercased name, the
                // page (1 when none is given), the page size and the domain, each URL-encoded. The
                // value of LS.General.PathPrefix() is concatenated in front of the page path when
                // this string is built.
                writer.Write(
@"
<style type=""text/css"">
            
    #selectuserfrm a {
        color: #0084B4;
    }
            
</style>
   
<script type=""text/javascript"">

    var busy = false;

    $(document).ready(function () {

        if ($('#selectuserfrm').parent().attr('id') != 'DialogLoaderAppend' + window.numberOfAppendDialogs) $('#DialogLoader' + window.numberOfAppendDialogs).parent().append('<div id=""loadingHider""><span>Loading ...</span></div>');
        else $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().append('<div id=""loadingHider""><span>Loading ...</span></div>');
        $(""#loadingHider"").hide();
        $('#usertxt').focus();
    });

    function disableAll() {
        $('#usertxt').attr('disabled', 'disabled');
        $('#userPageSelect').attr('disabled', 'disabled');
        $('button').attr('disabled', 'disabled');
        $('#displayUsersSelect').attr('disabled', 'disabled');
        $(""#loadingHider"").show();
    }

    function enableAll() {
        $(""#loadingHider"").hide();
        $('#displayUsersSelect').removeAttr('disabled');
        $('#usertxt').removeAttr('disabled');
        $('#userPageSelect').removeAttr('disabled');
        $('button').removeAttr('disabled');
        $('#usertxt').focus();
    }

    $(document).on('keyup', '#usertxt', function (e) {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { showUsers(); }, 1000);
    });

    $(document).on('click', '.changeuserpage', function (e) {
        e.preventDefault();
        showUsers($(this).attr('href'));
    });

    $(document).on('change', '#displayUsersSelect', function () {
        showUsers();
    });

    $(document).on('change', '#domselect', function () {
        showUsers();
    });

    function showUsers(page) {
        if (!busy && $(""#usertxt"").length != 0) {
            busy = true;
            disableAll();
            if (page === undefined) page = 1;
            $.get('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=showadusers&username=' + encodeURIComponent($(""#usertxt"").val().toLowerCase()) + '&page=' + page + '&display=' + encodeURIComponent($('#displayUsersSelect').val()) + '&dom=' + encodeURIComponent($('#domselect').val()), function (data) {
                $('#userSelect').html('');
                $('#userPageSelect').html('');
                var dat = JSON.parse(data);
                var amount = dat.ReturnValues.Amount;
                var displayNumber = dat.ReturnValues.DisplayNumber;
                var values = dat.ReturnValues.Values;
                var pageCount = dat.ReturnValues.PageCount;

                $.each(values, function (index) {
                    var selected = index == 0 ? ""selected"" : """";
                    $('#userSelect').append('<option class=""popup"" value=""' + this[1] + '|||' + this[2] + '""' + selected + ' title=""' + this[4] + ' (' + this[2] + '\\' + this[1] + ')' + '"">' + this[4] + ' (' + this[2] + '\\' + this[1] + ')' + '</option>');
                });

                $('#totalusers').html('(' + ((parseInt(page) - 1) * displayNumber + 1) + '-' + ((parseInt(page)-1) * displayNumber + values.length) + '/' + amount + ')');
                $('#userPages').html((parseInt(page) == 1 ? 'previous' : ('<a class=""changeuserpage"" href=""' + (parseInt(page) - 1) + '"">previous</a>')) + ' - <b>' + parseInt(page) + '/' + pageCount + '</b> - ' + (parseInt(page) < pageCount ? ('<a class=""changeuserpage"" href="" ' + (parseInt(page) + 1) + '"">next page</a>') : 'next page'));

                enableAll();
                busy = false;
            });
        }
    }

    $(document).on('click', '.team', function () {
        if ($(this).prop('checked')) {
            $(this).closest('tr').find('.leaderlbl').css('color', 'inherit');
            $(this).closest('tr').find('.leader').removeAttr('disabled');
        }
        else {
            $(this).closest('tr').find('.leaderlbl').css('color', '#aaa');
            $(this).closest('tr').find('.leader').attr('disabled', 'disabled');
            $(this).closest('tr').find('.leader').attr('checked', false);
            leaderselect();
        }
        teamselect();
    });

    $(document).on('click', '.leader', function () {
        leaderselect();
    });

    function teamselect() {
        var ids = '';
        $('.team:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#teams').val(ids);
    }

    function leaderselect() {
        var ids = '';
        $('.leader:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#leaders').val(ids);
    }

    $(document).on('click', '#selectagentconfig', function (e) {
        e.preventDefault();
        StandardAppendDialog('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=copyfromagent&senddata=1', 'Select agent configuration', function (data) {
            data = JSON.parse(data);
            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            else {
                $('#selectuserfrm .leader').attr('disabled', 'disabled');
                $('#selectuserfrm .leader').parent().css('color', 'grey');
                $('#selectuserfrm input[type=""checkbox""]').prop('checked', false);
                $('#selectpermission').val(data.AddedRows[0][1]);
                $('#active').prop('checked', data.AddedRows[0][0] == '1' ? true : false);
                for (var i = 1; i < data.AddedRows.length; i++) {
                    $('#team' + data.AddedRows[i][0]).prop('checked', true);
                    if (data.AddedRows[i][1] == '2') {
                        $('#teamleader' + data.AddedRows[i][0]).prop('checked', true);
                        $('#teamleader' + data.AddedRows[i][0]).prop('disabled', false);
                        $('#teamleader' + data.AddedRows[i][0]).parent().css('color', 'inherit');
                    }
                }

                teamselect();
                leaderselect();
            }
        });
    });

    $(document).off('click', '#selectallteams');
    $(document).on('click', '#selectallteams', function (e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $(this).attr('data-all', '1');
            $(this).html('Deselect all teams');
        }
        else {
            $('#agentteamstbl .team:checked').trigger('click');
            $(this).attr('data-all', '0');
            $(this).html('Select all teams');
        }
    });
    $(document).off('click', '#selectallleaders');
    $(document).on('click', '#selectallleaders', function(e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $('#agentteamstbl .leader').prop('checked', true);
            $(this).attr('data-all', '1');
            $(this).html('Deselect all leaders');
        }
        else {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $('#agentteamstbl .leader').prop('checked', false);
            $(this).attr('data-all', '0');
            $(this).html('Select all leaders');
        }
    });
</script>

    ");
                // The reply's ReturnValues carries Amount, DisplayNumber, Values and PageCount.
                // Each entry in Values becomes an option whose value is entry[1]+'|||'+entry[2]
                // and whose text is "entry[4] (entry[2]\entry[1])", and the first option is
                // preselected. The range label comes from the page number: page 3, DisplayNumber
                // 25, 10 entries and Amount 60 give "(51-60/60)". "previous" is plain text on page
                // 1, and "next page" is plain text once the page reaches PageCount.
                Control addclientadselect = container.Controls[2];
                // Unchecking a .team box disables and clears the .leader box in the same row.
                // teamselect and leaderselect then rewrite #teams and #leaders as comma lists of
                // checked values; teams 4 and 9 give "4,9". #selectagentconfig opens a nested
                // copyfromagent&senddata=1 dialog. On success, AddedRows[0] is [active flag,
                // permission] and each later row is [team id, role], where role '2' also checks
                // and enables that team's leader box. For example,
                // [["1","5"],["12","2"],["15","1"]] marks the user active, selects permission 5,
                // checks teams 12 and 15, and sets leader 12.
                addclientadselect.RenderControl(writer);
                // #selectallteams flips its data-all attribute between '0' and '1'. With '0' it
                // clicks every unchecked team, otherwise every checked one, so the .team handler
                // runs per row and keeps leader boxes and #teams consistent; the link text is
                // swapped to match.
                writer.Write(@"
    
");
            }
            else if (!IsPostBack && (Request["action"] == "changeteams" || Request["action"] == "selectteams"))
            {
                // On ready, teamselect and leaderselect run once so #teams and #leaders match the
                // boxes the control rendered as checked before any click. Handlers bound on
                // document outlive the dialog, so each one is removed with .off before .on.
                // Otherwise every reopening would add another copy, and one click would run the
                // handler once per earlier load. The DialogLoader style lets the dialog grow to
                // its content and scroll vertically.
                writer.Write(
                    @"
<style type=""text/css"">
    #DialogLoader
    {
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
        overflow-y: auto;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        teamselect();
        leaderselect();
    });

    $(document).off('click', '.team');
    $(document).on('click', '.team', function () {
        if ($(this).prop('checked')) {
            $(this).closest('tr').find('.leaderlbl').css('color', 'inherit');
            $(this).closest('tr').find('.leader').removeAttr('disabled');
        }
        else {
            $(this).closest('tr').find('.leaderlbl').css('color', '#aaa');
            $(this).closest('tr').find('.leader').attr('disabled', 'disabled');
            $(this).closest('tr').find('.leader').attr('checked', false);
            leaderselect();
        }
        teamselect();
    });

    $(document).off('click', '.leader');
    $(document).on('click', '.leader', function () {
        leaderselect();
    });

    function teamselect() {
        var ids = '';
        $('.team:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#teams').val(ids);
    }

    function leaderselect() {
        var ids = '';
        $('.leader:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#leaders').val(ids);
    }

    $(document).off('click', '#selectallteams');
    $(document).on('click', '#selectallteams', function (e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $(this).attr('data-all', '1');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all teams');
        }
        else {
            $('#agentteamstbl .team:checked').trigger('click');
            $('#agentteamstbl .leader:checked').trigger('click');
            $(this).attr('data-all', '0');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" />&nbsp; Select all teams');
            $('#selectallleader').html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" width=""16"" height=""16""/>&nbsp; Select all leaders');
        }
    });

    $(document).off('click', '#selectallleader');
    $(document).on('click', '#selectallleader', function (e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $('#agentteamstbl .leader:unchecked').trigger('click');
            $(this).attr('data-all', '1');
            $('#selectallteams').html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all teams');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all leaders');
        }
        else {
            $('#agentteamstbl .leader:checked').trigger('click');
            $(this).attr('data-all', '0');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" width=""16"" height=""16""/>&nbsp; Select all leaders');
        }
    });
</script>

    ");
                // Deselecting all teams also clicks each checked leader and resets the
                // #selectallleader label, so both toggles return to their "select" state together.
                // Image paths in the labels are built with the LS.General.PathPrefix() value at
                // render time.
                Control seladforteams = container.Controls[3];
                // Child 3 serves both changeteams and selectteams, so the two actions share this
                // markup and script.
                seladforteams.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "addpermission")
            {
                // Each of the parent checkboxes permission_1, _5, _29, _44, _15 and _53 controls
                // the inputs in the table inside its grandparent element. Checking the parent
                // enables and checks them all; unchecking disables and clears them. Disabled
                // inputs are not sent with an HTML form post, so unchecking a parent drops its
                // sub-options from the submission. The nowrap rule keeps each label on one line.
                writer.Write(
                    @"
    <style type=""text/css"">
        #frmaddpermission * {
            white-space: nowrap;
        }
    </style>

    <script type=""text/javascript"">
        $(document).on('change', '#permission_1', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_5', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_29', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_44', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_15', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_53', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });
    </script>
    ");
                // Child 4 must keep each sub-option table inside the grandparent of its parent
                // checkbox, because the handlers find it through parent().parent().
                Control addpermissiondata = container.Controls[4];
                addpermissiondata.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "changepermission")
            {
                // This block carries the same six parent-checkbox handlers as addpermission,
                // differing only in the form id the nowrap style targets. A change to the
                // enable/check rule has to be made in both blocks.
                writer.Write(
                    @"
    <style type=""text/css"">
        #frmchangepermission * {
            white-space: nowrap;
        }
    </style>
    <script type=""text/javascript"">
        $(document).on('change', '#permission_1', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_5', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_29', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_44', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_15', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });

        $(document).on('change', '#permission_53', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().find('table input').removeAttr('disabled');
                $(this).parent().parent().find('table input').prop('checked', true);
            }
            else {
                $(this).parent().parent().find('table input').prop('disabled', true);
                $(this).parent().parent().find('table input').prop('checked', false);
            }
        });
    </script>
    ");
                // Child 5 is the change form and needs the same permission_N ids and nesting as
                // child 4.
                Control changepermissiondata = container.Controls[5];
                changepermissiondata.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "alterteamstypes")
            {
                // Unlike addteam, setids also runs on ready, so #typeids starts with the data-tid
                // values of rows rendered as checked and is recomputed on every change inside
                // #ttypes. Note the plural id, which is distinct from #ttype in addteam.
                writer.Write("\n\n<style type=\"text/css\">\n    .selectedteam\n    {\n        background-color: lightblue;   \n    }\n</style>\n\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n        setids();\n    });\n\n    $(document).off('change', '#ttypes tr');\n    $(document).on('change', '#ttypes tr', function () {\n        setids();\n    });\n\n    function setids() {\n        var ids = '';\n        $('#ttypes tr').each(function () {\n            if ($(this).find('input').prop('checked')) {\n                if (ids != '') ids += ',';\n                ids += $(this).find('input').data('tid');\n            }\n        });\n        $('#typeids').val(ids);\n    }\n</script>\n\n    ");
                // Child 6 supplies the #ttypes rows, whose inputs carry data-tid, and the #typeids
                // field; the .selectedteam style is defined here for its markup.
                Control altertypesteamsdata = container.Controls[6];
                altertypesteamsdata.RenderControl(writer);
                writer.Write("    \n");
            }
            else if (!IsPostBack && Request["action"] == "copyfromagent")
            {
                // The dialog's first button is disabled on load and re-enabled only by a change on
                // #agentselect, so the dialog can't be confirmed without a chosen agent. Typing in
                // #agentsearchtxt waits 500 ms, then refillAgentlist hides all options and shows
                // those whose text contains the search. The custom :Contains selector defined here
                // does this case-insensitively by uppercasing both sides, so "ann" matches
                // "Joanne". Filtering also clears the selection and disables the button again, so
                // a hidden option cannot stay chosen.
                writer.Write(
                    @"
<style type=""text/css"">
      
    #agentsearch {
        float: left;        
        max-height: 160px;        
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
        margin-bottom: 5px;
    }
    #agentsearchtxt 
    {
        float: left;        
        max-height: 160px;        
        width: 98%;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });

    $(document).on('keyup', '#agentsearchtxt', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    jQuery.expr[':'].Contains = function (a, i, m) {
        return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
    };

    function refillAgentlist() {
        var search = $('#agentsearchtxt').val();
        if (search == '') $(""#agentselect option"").show();
        else {
            $(""#agentselect option"").hide();
            $(""#agentselect option:Contains('"" + search + ""')"").show();
        }
        $(""#agentselect option"").removeAttr('selected');
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    $(document).off('change', '#agentselect');
    $(document).on('change', '#agentselect', function () {
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").removeAttr('disabled');
    });
</script>

    ");
                // Child 7 must provide #agentsearchtxt and #agentselect for the filter and button
                // gating above.
                Control copytypesandteamsdata = container.Controls[7];
                copytypesandteamsdata.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "transferfromagent")
            {
                // This block uses the same filter and button gating as copyfromagent with three
                // differences: the button is enabled by a click in #agentselect instead of a
                // change, refillAgentlist leaves the current selection in place and only disables
                // the button, and the dialog loader's padding is removed. Each load redefines
                // jQuery.expr[':'].Contains globally with the same function.
                writer.Write(
                    @"
<style type=""text/css"">
    #DialogLoader {
        padding: 0;
    }
    #agentsearch {
        float: left;        
        max-height: 160px;        
        width: 100%;
        border-bottom: 1px solid #a5a5a5;
        margin-bottom: 5px;
    }
    #agentsearchtxt 
    {
        float: left;        
        max-height: 160px;        
        width: 98%;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    });

    $(document).on('keyup', '#agentsearchtxt', function () {
        clearTimeout(window.timeout);
        window.timeout = setTimeout(function () { refillAgentlist(); }, 500);
    });

    jQuery.expr[':'].Contains = function (a, i, m) {
        return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
    };

    function refillAgentlist() {
        var search = $('#agentsearchtxt').val();
        if (search == '') $(""#agentselect option"").show();
        else {
            $(""#agentselect option"").hide();
            $(""#agentselect option:Contains('"" + search + ""')"").show();
        }
        $("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
    }

    $(document).off('click', '#agentselect');
    $(document).on('click', '#agentselect', function () {
        $("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
    });
</script>

    ");
                // Child 8 holds the agent list for this action under the same ids as child 7.
                Control transfertypesandteamsdata = container.Controls[8];
                transfertypesandteamsdata.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "editclientdata")
            {
                // On load, every input and textarea in #edituseradtable is disabled, so these
                // fields display but are not posted. The form widens to 850px when #addata exists,
                // and #teams and #leaders are seeded from the rendered checks. The upload link
                // targets action=uploadhduserimage with the request's id, passed through
                // Server.HtmlEncode and written into the script string at render time. The team,
                // leader and select-all handlers work as in changeteams.
                writer.Write(
                    @"
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#edituseradtable input, #edituseradtable textarea').attr('disabled', 'disabled');
        if ($('#addata').length != 0) $('#frmeditclientdata').css('width', '850px');

        teamselect();
        leaderselect();
    });
    $(document).off('click', '#newuserpic');
    $(document).on('click', '#newuserpic', function (e) {
        e.preventDefault();
        initFileUpload('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage&id=" + Server.HtmlEncode(Request["id"]) + @"');
        openFileUploadDialog();
    });

    $(document).off('click', '.team');
    $(document).on('click', '.team', function () {
        if ($(this).prop('checked')) {
            $(this).closest('tr').find('.leaderlbl').css('color', 'inherit');
            $(this).closest('tr').find('.leader').removeAttr('disabled');
        }
        else {
            $(this).closest('tr').find('.leaderlbl').css('color', '#aaa');
            $(this).closest('tr').find('.leader').attr('disabled', 'disabled');
            $(this).closest('tr').find('.leader').attr('checked', false);
            leaderselect();
        }
        teamselect();
    });

    $(document).off('click', '.leader');
    $(document).on('click', '.leader', function () {
        leaderselect();
    });

    function teamselect() {
        var ids = '';
        $('.team:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#teams').val(ids);
    }

    function leaderselect() {
        var ids = '';
        $('.leader:checked').each(function () {
            if (ids != '') ids += ',';
            ids += $(this).val();
        });
        $('#leaders').val(ids);
    }

    $(document).off('click', '#selectallteams');
    $(document).on('click', '#selectallteams', function (e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            //            $('#agentteamstbl .leader:unchecked').trigger('click');
            $(this).attr('data-all', '1');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all teams');
        }
        else {
            $('#agentteamstbl .team:checked').trigger('click');
            $('#agentteamstbl .leader:checked').trigger('click');
            $(this).attr('data-all', '0');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" />&nbsp; Select all teams');
            $('#selectallleader').html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" width=""16"" height=""16""/>&nbsp; Select all leaders');
        }
    });

    $(document).off('click', '#selectallleader');
    $(document).on('click', '#selectallleader', function (e) {
        e.preventDefault();
        if ($(this).attr('data-all') == '0') {
            $('#agentteamstbl .team:not(:checked)').trigger('click');
            $('#agentteamstbl .leader:unchecked').trigger('click');
            $(this).attr('data-all', '1');
            $('#selectallteams').html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all teams');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/red_cross.png"" width=""16"" height=""16""/>&nbsp; Deselect all leaders');
        }
        else {
            $('#agentteamstbl .leader:checked').trigger('click');
            $(this).attr('data-all', '0');
            $(this).html('<img src=""" + LS.General.PathPrefix() + @"images/tick.png"" width=""16"" height=""16""/>&nbsp; Select all leaders');
        }
    });

    $(document).off('click', '#frmeditclientdata table img');
    $(document).on('click', '#frmeditclientdata table img', function () {
        if ($(this).prev().is('input:checkbox')) $(this).prev().trigger('click');
    });
    $(document).off('keyup', '#frmeditclientdata table input, #frmeditclientdata table textarea');
    $(document).on('keyup', '#frmeditclientdata table input, #frmeditclientdata table textarea', function () {
        $(this).closest('tr').find('input:checkbox').prop('checked', true);
    });

    $(document).on('click', '#frmeditclientdata #imgInfo #imgDel', function (e) {
        e.preventDefault();
        $('#frmeditclientdata #delimg').val('1');
        $('#frmeditclientdata #picture').attr('src', $('#frmeditclientdata #picture').attr('data-oldsrc'));
        $('#frmeditclientdata #imgInfo').hide();
    });
</script>
    ");
                // A click on an image placed right after a checkbox clicks that checkbox, and a
                // keyup in any input or textarea ticks its row's checkbox, so editing a field also
                // ticks its box. The delete link sets #delimg to "1", restores #picture to its
                // data-oldsrc, and hides #imgInfo. The deletion therefore travels with the form as
                // a field rather than as its own request. Child 9 must provide these ids.
                Control editclientdata = container.Controls[9];
                editclientdata.RenderControl(writer);
                writer.Write("\n");
            }
            else if (!IsPostBack && Request["action"] == "uploadhduserimage")
            {
                // This branch writes no script; child 10 is served as the target of the
                // editclientdata upload link, which calls this page with action=uploadhduserimage.
                Control uploadhduserimage = container.Controls[10];
                uploadhduserimage.RenderControl(writer);
                writer.Write("\n    \n");
            }
            else if (!IsPostBack && Request["action"] == "userinfo")
            {
                DataRow dr = LS.DB.ExecuteDataset(@"SELECT htblusers.email, htblusers.img, htblusers.name, htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, 
                    htblusers.company, htblagents.active, htblagents.footer, tblADusers.Username AS ADusername, tblADusers.Userdomain AS ADuserdomain, htblcustomticketfilters.title,
                    htblusers.userdomain, htblusers.username
                    FROM         htblusers LEFT OUTER JOIN
                    htblagents ON htblusers.userid = htblagents.userid LEFT OUTER JOIN
                    tblADusers ON htblusers.username = tblADusers.Username").Rows[0];
                // This branch writes its heading and table straight to the writer and renders no
                // child control, so it uses none of the container positions.
                writer.Write(@"
    <h2>User data</h2>
    <table style=""font-family:Arial, Helvetica, sans-serif;font-size: 12px;"">
        
        <tr>
            <td></td>
        </tr>
    </table>
");
            }
            else if (Request["action"] == "addlocalclients" && !IsPostBack)
            {
                // Only the link color rule is written, the same one used by addadclients, because
                // child 11 also uses the #selectuserfrm id; no script is emitted.
                writer.Write(
@"
<style type=""text/css"">
            
    #selectuserfrm a {
        color: #0084B4;
    }
            
</style>

    ");
                // Position 11 directly follows 10 because the userinfo branch consumes no child.
                Control addclientmanualselect = container.Controls[11];
                addclientmanualselect.RenderControl(writer);
                writer.Write(@"
    
");
            }
            else if (Request["action"] == "oldwebroles")
            {
                // This is the only branch without the !IsPostBack check, so it renders on
                // postbacks too. On ready it removes the first button of the dialog around
                // #oldwebrolesfrm and sets every remaining button's span text to "Close".
                writer.Write(
@"
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#oldwebrolesfrm').parent().parent().find('.ui-dialog-buttonset button:first-child').remove();
            $('#oldwebrolesfrm').parent().parent().find('.ui-dialog-buttonset button span').html('Close');
        });
    </script>
    ");
                // The script climbs two parents from #oldwebrolesfrm to reach the dialog wrapper,
                // so child 12 must place that form exactly two levels below it.
                Control oldwebroles = container.Controls[12];
                oldwebroles.RenderControl(writer);
                writer.Write("\n");
            }
            else if (Request["action"] == "changemembers" && !IsPostBack)
            {
                // On ready, #dialogOK is removed and #dialogCancel is relabeled Close, because
                // each membership change below is sent by its own request. The role id from
                // Request["id"] is passed through Server.HtmlEncode and written into every URL and
                // post body when the script is built.
                writer.Write(
@"
    <script type=""text/javascript"">
        $(document).ready(function() {
            $('#dialogOK').remove();
            $('#dialogCancel').text('Close');
        });

        $(document).off('click', '#addRoleMembers');
        $(document).on('click', '#addRoleMembers', function (e) {
            e.preventDefault();
            StandardAppendDialog('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addrolemembers&roleid=" + Server.HtmlEncode(Request["id"]) + @"', 'Add Windows Groups to Role', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $("".ui-dialog-buttonpane .verror"").remove();
                    $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>"" + data.Emsg + ""</span><br></div>"");
                    return false;
                }
                else {
                    addRowsToRoleGroupsTable(data.ReturnValues);
                    return true;
                }
            });
        });

        $(document).off('click', '#addCustomRoleMember');
        $(document).on('click', '#addCustomRoleMember', function (e) {
            e.preventDefault();
            StandardAppendDialog('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addcustomrolemember&roleid=" + Server.HtmlEncode(Request["id"]) + @"', 'Add Custom User or Group to this role', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $('.appendDialog').parent().find('.ui-dialog-buttonpane .verror').remove();
                    $('.appendDialog').parent().find('.ui-dialog-buttonpane').prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>"" + data.Emsg + ""</span><br></div>"");
                    return false;
                }
                else {
                    addRowsToRoleGroupsTable(data.ReturnValues);
                    return true;
                }
            });
        });

        $(document).off('click', '#clearRoleMembers');
        $(document).on('click', '#clearRoleMembers', function (e) {
            e.preventDefault();
            CustomConfirmdialog('Are you sure you want to remove all members from this role?', function (data) {
                if (data) {
                    $.post('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=clearrolemembers', { roleid: '" + Server.HtmlEncode(Request["id"]) + @"' }, function (data) {
                        data = JSON.parse(data);
                        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                        else {
                            $('#roleMembersTable tbody tr:not(.dummy)').remove();
                            $('#roleMembersTable').hide();
                            $('#noRoleMembers').show();
                            setRoleGroupsInMainTable('" + Server.HtmlEncode(Request["id"]) + @"');
                        }
                    });
                }
                else return false;
            });
        });

        $(document).off('click', '.deleteRoleMember');
        $(document).on('click', '.deleteRoleMember', function (e) {
            e.preventDefault();
            var roleTr = $(this).closest('tr');
            var memberId = roleTr.attr('data-memberid');
            var memberName = roleTr.find('.roleMemberName').text();
            CustomConfirmdialog('Are you sure you want to remove this group from this role?', function (data) {
                if (data) {
                    $.post('" + LS.General.PathPrefix() + @"configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=deleterolemember', { memberid: memberId, roleid: '" + Server.HtmlEncode(Request["id"]) + @"', membername: memberName }, function (data) {
                        data = JSON.parse(data);
                        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                        else {
                            roleTr.remove();
                            if ($('#roleMembersTable tbody tr:not(.dummy)').length === 0) {
                                $('#roleMembersTable').hide();
                                $('#noRoleMembers').show();
                            }
                            sortMembersTable();
                            setRoleGroupsInMainTable('" + Server.HtmlEncode(Request["id"]) + @"');
                        }
                    });
                }
                else return false;
            });
        });

        function addRowsToRoleGroupsTable(returnValues) {
            $.each(returnValues, function (index, value) {
                var dummyCopy = $('#roleMembersTable .dummy').clone();
                dummyCopy.attr('class', '').attr('style', '').attr('data-memberid', index);
                dummyCopy.find('.roleMemberName').attr('title', value).text(value);
                $('#roleMembersTable tbody').append(dummyCopy);
            });

            $('#roleMembersTable').show();
            $('#noRoleMembers').hide();
            sortMembersTable();
            setRoleGroupsInMainTable('" + Server.HtmlEncode(Request["id"]) + @"');
        }

        function setRoleGroupsInMainTable(roleId) {
            var short = '';
            var long = '';
            var counter = 0;
            $('#roleMembersTable tbody tr:not(.dummy)').each(function () {
                if (counter > 0) {
                    if (counter < 3) {
                        short += ', ';
                    }
                    long += ', ';
                }
                if (counter < 3) short += $(this).text().trim();
                if (counter == 3) {
                    short += '...';
                }
                long += $(this).text().trim();

                counter++;
            });
            $('#tblpermissions ').find('.permissionid').filter(function () {
                return $(this).text() === roleId;
            }).next().text(short).attr('title', long);
        }

        function sortMembersTable() {
            var tbody = $('#roleMembersTable tbody');
             tbody.find('tr').sort(function (a, b) {
                 return $('td.roleMemberName', a).text().localeCompare($('td.roleMemberName', b).text());
             }).appendTo(tbody);
            if (parseInt($('#DialogLoader').height()) + 50 + parseInt($('#DialogLoader').parent().css('top')) > parseInt($(window).height())) {
                $('#DialogLoader').parent().css('top', parseInt($(window).scrollTop()) + 'px');
            }
        }
    </script>
    ");
                // The two add buttons open nested dialogs for addrolemembers and
                // addcustomrolemember. On success, ReturnValues goes to addRowsToRoleGroupsTable,
                // which clones the hidden .dummy row for each key/value pair: the key becomes
                // data-memberid and the value becomes the name and title. Clearing class and style
                // makes the clone visible. Clear posts only roleid and removes every non-dummy
                // row; delete posts memberid, roleid and membername and removes its row, showing
                // #noRoleMembers once none remain. On error, the earlier .verror message is
                // removed before the new one is prepended, so messages don't pile up.
                Control changeadrolemember = container.Controls[13];
                // Every membership change ends with setRoleGroupsInMainTable, which finds the
                // .permissionid cell in #tblpermissions whose text equals the role id. The next
                // cell gets the first three rows' trimmed text plus "..." and a title listing all
                // rows: rows A, B, C, D and E give "A, B, C..." and title "A, B, C, D, E". Three
                // or fewer rows get no ellipsis. sortMembersTable reorders rows by .roleMemberName
                // with localeCompare. It also moves the dialog's top to the scroll position when
                // its height plus 50px plus its top would pass the window height.
                changeadrolemember.RenderControl(writer);
                writer.Write("\n");
            }
            else if (Request["action"] == "addcustomrolemember" && !IsPostBack)
            {
                // Child 14 is the form the #addCustomRoleMember nested dialog loads; its reply
                // must carry Error/Emsg or ReturnValues as the changemembers script expects.
                Control addcustomrolemember = container.Controls[14];
                addcustomrolemember.RenderControl(writer);
                writer.Write("\n");
            }
            else if (Request["action"] == "addrolemembers" && !IsPostBack)
            {
                // Child 15 is the form the #addRoleMembers nested dialog loads, with the roleid
                // passed in that dialog's URL.
                Control addrolemember = container.Controls[15];
                addrolemember.RenderControl(writer);
                writer.Write("\n");
            }
        }
    }
}

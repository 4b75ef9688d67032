<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Configuration_UserPages_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>User Pages | Configuration</title>
    <script type="text/javascript">
        var actions = "<%= LS.General.PathPrefix() %>configuration/UserPages/UserpagesActions.aspx";
        $(document).ready(function () {
            $("#navigationLeft a#userpages").addClass("active");
            window.tables = MakeConfigtablesArray("#editTsysuseractions", actions);
            LoadAdmins('');
        });

        $(document).on('change', '#editTsysuseractions tr td select', function () {
            $(this).closest("tr").find("td:nth-child(1) img").attr("src", "<%= LS.General.PathPrefix() %>actions/" + $(this).val());
        });

        function LoadAdmins(query) {
            $("#allowedadmins").load(actions + "?action=getallowedadmins" + query);
        }

        $(document).on('change', '#allowedadmins .filtercol', function () {
            LoadAdmins('&dom=' + encodeURIComponent($('#domfilter').val()) + '&name=' + encodeURIComponent($('#namefilter').val()));
        });

        $(document).on('click', '#addadmin, .editadmin', function (e) {
            e.preventDefault();
            StandardDialog(actions + "?action=actallowedadminadd&id=" + ($(this).attr('rel') || '0'), 'Allowed administrator', function (data) {
                data = JSON.parse(data);
                if (data.Error) { CustomAlert(data.Emsg, 'Error', 'error'); return false; }
                LoadAdmins('');
            });
        });

        $(document).on('click', '.deladmin', function (e) {
            e.preventDefault();
            var id = $(this).attr('rel');
            CustomConfirmdialog('Are you sure you want to delete this row?', function (ok) {
                if (ok) $.post(actions + "?action=deladmin&id=" + id, function () { LoadAdmins(''); });
            });
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">User Actions</div>
    <div class="content">
        <a href="<%= LS.General.PathPrefix() %>configuration/UserPages/UserpagesActions.aspx?action=adduseraction" title="Add user action" class="btn AddForm" rel="editTsysuseractions"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add User action</a><br /><br />
        <table id="editTsysuseractions" cellspacing="0" cellpadding="0" class="configtable" data-ctsecret="<%: LS.User.Current().ConfigTableSecret %>">
            <thead>
                <tr><th>&nbsp;</th><th class="dummy"></th><th>Description</th><th>Action</th><th>Icon</th><th>Sortorder</th><th>Enabled</th><th>Confirmation</th><th>Advanced</th><th></th></tr>
            </thead>
            <tbody>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>actions/action.gif" width="16" height="16" /></td>
                    <td class="dummy" axis="actionid"></td>
                    <td class="required" axis="Description"></td>
                    <td axis="aAction"></td>
                    <td></td>
                    <td class="required digits" axis="Sortorder"></td>
                    <td></td><td></td><td></td>
                    <td style="text-align: center"><a href="#" rel="deltsysuseractions" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            <% foreach (System.Data.DataRow userAction in Tsysuseractions.Rows) { %>
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>actions/<%: userAction["Icon"] %>" width="16" height="16" /></td>
                    <td class="dummy" axis="actionid"><%: userAction["ActionID"] %></td>
                    <td class="required" axis="Description"><%: userAction["Description"] %></td>
                    <td axis="aAction"><%: userAction["Action"] %></td>
                    <td><select title="Icon" name="Icon" style="font-size:11px;"><% foreach (System.IO.FileInfo icon in Iconlist) { if (icon.Name != "Thumbs.db") { %>
                        <option value="<%: icon.Name %>" <% if (userAction["Icon"].ToString() == icon.Name) { %> selected='selected'<% } %>><%: icon.Name %></option><% } } %></select></td>
                    <td class="required digits" axis="Sortorder"><%: userAction["Sortorder"] %></td>
                    <td style="text-align: center"><input title="Enabled" type="checkbox" <%= ConvertChecked(userAction["Enabled"].ToString()) %> /></td>
                    <td style="text-align: center"><input title="Confirmation" type="checkbox" <%= ConvertChecked(userAction["Confirmation"].ToString()) %> /></td>
                    <td style="text-align: center"><input title="Advanced" type="checkbox" <%= ConvertChecked(userAction["Advanced"].ToString()) %> /></td>
                    <td style="text-align: center"><a href="#" rel="deltsysuseractions" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            <% } %>
            </tbody>
        </table>
    </div>
    <div class="clear"></div>
    <div class="configbar">Allowed Administrators (<%: Tsysadmins.Rows.Count %>)</div>
    <div class="content">
        <a href="#" id="addadmin" class="btn"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add allowed administrator</a><br /><br />
        <div id="allowedadmins"></div>
    </div>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Software_Antivirus_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
    <title>Anti-virus | Software</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#antivirus").addClass("active");
            window.tables = MakeConfigtablesArray("#edittblantivirus", "<%= LS.General.PathPrefix() %>Configuration/Antivirus/AntivirusActions.aspx", undefined, undefined, function (id, method, returnValues, row) {
                if (method == "insert") $(row).attr("id", returnValues[1]);
            }, undefined, { "bUsesStringAsId": true });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Anti-virus</div>
    <div class="content">
        <a href="<%= LS.General.PathPrefix() %>Configuration/Antivirus/AntivirusActions.aspx?action=frmaddantivirus" class="btn AddForm" title="Add anti-virus" rel="edittblantivirus">Add anti-virus</a>
        <br class="clear"/>
        <table id="edittblantivirus" cellspacing="0" cellpadding="0" class="configtable">
            <thead><tr><th width="16">&nbsp;</th><th>Software</th><th width="16"></th></tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow row in Antivirus.Rows) { %>
                <tr id="<%= HttpUtility.HtmlAttributeEncode(row["software"].ToString()) %>">
                    <td><img src="<%= LS.General.PathPrefix() %>images/antivirus.png" width="16" height="16" /></td>
                    <td class="required" axis="software"><%= HttpUtility.HtmlEncode(row["software"].ToString()) %></td>
                    <td style="text-align: center;"><a href="#" rel="deltblantivirus" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/antivirus.png" width="16" height="16" /></td>
                    <td class="required" axis="software"></td>
                    <td style="text-align: center;"><a href="#" rel="deltblantivirus" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            </tbody>
        </table>
    </div>
</asp:Content>

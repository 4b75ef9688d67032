<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Software_ProductKeys_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
    <title>Product keys | Software</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#productkeys").addClass("active");
            window.tables = MakeConfigtablesArray("#edittblserials", "<%= LS.General.PathPrefix() %>Configuration/ProductKeys/ProductKeysActions.aspx", undefined, undefined, function (id, method, returnValues, row) {
                if (method == "insert") $(row).attr("id", returnValues[1]);
            }, undefined, { "bUsesStringAsId": true });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Product keys</div>
    <div class="content">
        The registry values that the computer scan reads product keys from.<br /><br />
        <a href="<%= LS.General.PathPrefix() %>Configuration/ProductKeys/ProductKeysActions.aspx?action=frmaddproductkey" class="btn AddForm" title="Add product key" rel="edittblserials">Add product key</a>
        <br class="clear"/>
        <table id="edittblserials" cellspacing="0" cellpadding="0" class="configtable">
            <thead><tr><th width="16">&nbsp;</th><th>Product</th><th>Registry key</th><th>Value</th><th>Type</th><th>Variations</th><th>Enabled</th><th width="16"></th></tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow row in Productkeys.Rows) { %>
                <tr id="<%= HttpUtility.HtmlAttributeEncode(row["Product"].ToString()) %>">
                    <td><img src="<%= LS.General.PathPrefix() %>images/license_key.png" width="16" height="16" /></td>
                    <td class="required" axis="Product"><%= HttpUtility.HtmlEncode(row["Product"].ToString()) %></td>
                    <td class="required" axis="Regkey"><%= HttpUtility.HtmlEncode(row["Regkey"].ToString()) %></td>
                    <td class="required" axis="Value"><%= HttpUtility.HtmlEncode(row["Value"].ToString()) %></td>
                    <td axis="Type"><%= HttpUtility.HtmlEncode(row["Type"].ToString()) %></td>
                    <td><input type="checkbox" title="Variations" <%= ConvertChecked(row["Variations"].ToString()) %> /></td>
                    <td><input type="checkbox" title="Enabled" <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                    <td style="text-align: center;"><a href="#" rel="deltblserials" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/license_key.png" width="16" height="16" /></td><td class="required" axis="Product"></td><td class="required" axis="Regkey"></td><td class="required" axis="Value"></td><td axis="Type"></td>
                    <td><input type="checkbox" title="Variations" /></td><td><input type="checkbox" title="Enabled" /></td>
                    <td style="text-align: center;"><a href="#" rel="deltblserials" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            </tbody>
        </table>
    </div>
</asp:Content>

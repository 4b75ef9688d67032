<%@ Page Language="C#" MasterPageFile="~/asset.master" EnableViewState="false" %>
<%-- Not in the first commit: an asset's documents (tblAssetDocs, the files under assetdocs/AssetID/) inside asset.master's
     "Docs" tab. Adding one opens AssetActions.aspx's addDoc form; deleting one posts AssetActions.aspx?action=deldoc. --%>
<asp:Content ContentPlaceHolderID="assetdetail" runat="server">
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetsView);
   int assetId; int.TryParse(Request["AssetID"], out assetId);
   bool edit = LS.User.Current().IsInRole(LS.Enums.Permission.assetdocs);
   System.Data.DataTable docs = LS.DB.ExecuteDataset("SELECT DocID, Filename, Displayname FROM tblAssetDocs WHERE AssetID = @assetId ORDER BY Displayname",
       LS.DB.NewDBParameter("@assetId", assetId));
   string prefix = LS.General.PathPrefix(); %>
<script type="text/javascript">
    $(document).ready(function () {
        var docCount = <%= docs.Rows.Count %>;
        $("#addDoc").on("click", function (event) {
            event.preventDefault();
            StandardDialog(this.href, this.title, function (data) {
                var json = $.parseJSON(data);
                if (json.Error) {
                    $(".ui-dialog-buttonpane .verror").remove();
                    $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror'><span class='rred'>Error while saving:<br /> " + json.Emsg + "</span><br></div>");
                    return false;
                }
                location.reload();
            });
        });
        $(document).on("click", "a.deleterow", function (event) {
            event.preventDefault();
            var dit = this;
            CustomConfirmdialog('Are you sure you want to delete this document?', function (data) {
                if (!data) return false;
                $.post(dit.href, '', function (answer) {
                    var json = $.parseJSON(answer);
                    if (json.Error) { CustomAlert(json.Emsg, 'Error', 'error'); return; }
                    $(dit).closest("tr").remove();
                    docCount--;
                    $("#docsTitle").text(docCount == 0 ? "Docs" : "Docs(" + docCount + ")");
                    if (docCount == 0) $("#docstable").hide();
                });
            });
        });
    });
</script>
<% if (edit) { %>
<div style="margin:6px;">
    <a class="btn" id="addDoc" href="<%= prefix %>AssetActions.aspx?action=addDoc&amp;assetid=<%= assetId %>" title="Add document"><img src="<%= prefix %>images/page_attach.png" width="16" height="16" align="absbottom" /> Add document</a>
</div>
<% } %>
<table id="docstable" border="0" cellpadding="2" cellspacing="0" class="sortable"<%= docs.Rows.Count == 0 ? " style=\"display:none\"" : "" %>>
    <tr>
        <td class="tblcell sorttable_nosort"></td>
        <td class="tblcell">Document</td>
        <td class="tblcell">File</td>
        <% if (edit) { %><td class="tblcell sorttable_nosort">&nbsp;</td><% } %>
        <td class="tblcell" width="100%">&nbsp;</td>
    </tr>
    <% int row = 0;
       foreach (System.Data.DataRow doc in docs.Rows) {
           string file = doc["Filename"].ToString(); %>
    <tr valign="top" <%= ++row % 2 == 0 ? "class=\"ne\"" : "" %>>
        <td class="stippel"><img src="<%= prefix %>images/page_attach.png" width="16" height="16" /></td>
        <td class="lef"><a href="<%= prefix %>assetdocs/<%= assetId %>/<%: Uri.EscapeDataString(file) %>" target="_blank"><%: doc["Displayname"] == DBNull.Value ? file : doc["Displayname"] %></a></td>
        <td class="lef"><%: file %></td>
        <% if (edit) { %><td class="lef"><a class="deleterow" href="<%= prefix %>AssetActions.aspx?action=deldoc&amp;docId=<%= doc["DocID"] %>" title="Delete document"><img src="<%= prefix %>images/delete16.png" width="16" height="16" /></a></td><% } %>
        <td class="lef">&nbsp;</td>
    </tr>
    <% } %>
</table>
<% if (docs.Rows.Count == 0) { %><div style="margin:6px;">No documents yet.</div><% } %>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MainPageActions.aspx.cs" Inherits="configuration_MainPage_MainPageActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><% if (Request["action"] == "addnews" && !IsPostBack) { %>
    <style type="text/css">
        .cleditorPopup 
        {
            z-index: 101;   
        }
    </style>
    <script type="text/javascript">

        $(document).ready(function () {
            createCLeditor('addnewstext', null, null, 890, 410);
        });

        $(document).on('change', '#type', function () {
            var icon = "error2.gif";
            switch ($(this).val()) {
                case "1":
                    icon = "bugsmall.gif";
                    break;
                case "4":
                    icon = "evinformation.png";
                    break;
                case "5":
                    icon = "blank.png";
                    break;
            }
            $(this).next().find('img').attr('src', '<%= LS.General.PathPrefix() %>images/' + icon);
        });
    </script>
    <form id="addnewsfrm" runat="server" method="post" class="frmConfigPopup" enctype="multipart/form-data">
        <table>
                <tr>
                    <td valign="top"><label for="enabled">Enabled:</label></td>
                    <td><input type="checkbox" id="enabled" name="enabled" checked/></td>
                </tr>
                <tr>
                    <td><label for="type">Type:</label></td>
                    <td>
                        <select id="type" name="type" title="type">
                            <option value="1">Error</option>
                            <option value="2">Warning</option>
                            <option value="4">Information</option>
                            <option value="5">Other</option>
                        </select>
                        <div style="position: relative; float: left;"><img style="  margin-left: 10px;" alt="" src="<%= LS.General.PathPrefix() %>images/bugsmall.gif" width="16" height="16"/></div>
                    </td>
                </tr>
                <tr>
                    <td><label for="description">Description:</label></td>
                    <td><input name="description" id="description" class="required" type="text" style="width: 890px"/></td>
                </tr>
                <tr>
                    <td valign="top"><label for="addnewstext">Text:</label></td>
                    <td><textarea id="addnewstext" name="addnewstext" cols="110" rows="10"></textarea></td>
                </tr>
        </table>
    </form>
<% } else if (Request["action"] == "editnews" && !IsPostBack) { %>
    <style type="text/css">
        .cleditorPopup 
        {
            z-index: 101;   
        }
    </style>
    <script type="text/javascript">
        $(document).ready(function () {
            createCLeditor('editnewstext', null, null, 890, 430);
            
        });

        $(document).on('change', '#type', function () {
            var icon = "error2.gif";
            switch ($(this).val()) {
                case "1":
                    icon = "bugsmall.gif";
                    break;
                case "4":
                    icon = "evinformation.png";
                    break;
            }
            $(this).next().find('img').attr('src', '<%= LS.General.PathPrefix() %>images/' + icon);
        });
    </script>
    <form id="editnewsfrm" runat="server" method="post" class="frmConfigPopup" enctype="multipart/form-data">
        <table>
                <tr>
                    <td valign="top"><label for="editnewstext">Text:</label></td>
                    <td><textarea id="editnewstext" name="editnewstext" cols="110" rows="10"><%: data.Rows[0]["text"] %></textarea></td>
                </tr>
        </table>
        <input type="hidden" name="newsid" id="newsid" value="<%: Request["id"] %>"/>
    </form>
<% } else if (Request["action"] == "addreport" && !IsPostBack) { %><form id="addreportfrm" runat="server" method="post" class="frmConfigPopup" enctype="multipart/form-data">
        <table>
            <tr>
                <td valign="top"><label for="text">Title:</label></td>
                <td><input type="text" id="reporttitle" name="reporttitle" style="width: 300px;" class="required"/></td>
            </tr>
            <tr>
                <td valign="top"><label for="text">Query:</label></td>
                <td><textarea id="text" data-testid="input-text" name="text" cols="110" rows="15" spellcheck="false"></textarea></td>
            </tr>
            <tr>
                <td valign="top"><label>Parameters:</label></td>
                <td>
                    <ul style="margin: 0px;">
                        <li>@userid</li>
                        <li>@agentid</li>
                        <li>@teamrestriction</li>
                    </ul>
                </td>
            </tr>
        </table>
    </form>
<% } else if (Request["action"] == "editreport" && !IsPostBack) { %><form id="editreportfrm" runat="server" method="post" class="frmConfigPopup" enctype="multipart/form-data">
        <table>
            <tr>
                <td valign="top"><label for="text">Title:</label></td>
                <td><input type="text" id="title" data-testid="input-title" name="title" style="width: 300px;" class="required" value="<%: data.Rows[0]["title"] %>"/></td>
            </tr>
            <tr>
                <td valign="top"><label for="text">Query:</label></td>
                <td><textarea id="text" data-testid="input-text" name="text" cols="110" rows="15" spellcheck="false"><%: data.Rows[0]["query"] %></textarea></td>
            </tr>
            <tr>
                <td valign="top"><label>Parameters:</label></td>
                <td>
                    <ul style="margin: 0px;">
                        <li>@userid</li>
                        <li>@agentid</li>
                        <li>@teamrestriction</li>
                    </ul>
                </td>
            </tr>
        </table>
    </form>
<% } %>

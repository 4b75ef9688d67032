<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_FollowUp" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="LS" %>

<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>').text("<%= title %> (<%= tickets.Rows.Count %>)");
    });
    $(document).off('click', '#followupwidgettbl<%= TabControlID %> label');
    $(document).on('click', '#followupwidgettbl<%= TabControlID %> label', function () {
        $(this).parent().prev().find('input').trigger('click');
    });
</script>
<style type="text/css">
    #followuptbl<%= TabControlID %> p
    {
        border-bottom: 1px solid #D3D3D3;
        font-size: 13px;
        font-weight: bold;
        margin: 0;
        padding: 5px;
    }

    #followuptbl<%= TabControlID %> 
    {
        width: 100%;
    }
    #followuptbl<%= TabControlID %>  a > span:first-child
    {
        padding-top: 5px;
        padding-bottom: 10px;
        width: 140px;
    }
    #followuptbl<%= TabControlID %>  tbody tr td:first-child img
    {
        margin-left: 3px;
    }
    #followuptbl<%= TabControlID %>  a:hover
    {
        text-decoration: none;
        user-select: none;
    }
    #followuptbl<%= TabControlID %>  tr:hover
    {
        background-color: #f5f5f5;
    }
</style>
<form id="WidgetForm" runat="server" target="frmwidget">
    <div class="dragbox-content"  style="padding: 0;">

        <div class="editpanel" style="display: none">
            <table border="0" cellspacing="2" cellpadding="2" id="followupwidgettbl<%= TabControlID %>">
                <tr>
                    <td><label><%= Tr.Do("Report", Tr.TranslationEncoding.Html) %>:</label></td>
                    <td>
                        <select id="whichfollowups" name="whichfollowups">
                            <option value="1" <% if (report == 1) { %>selected="selected"<% } %>><%= Tr.Do("Team follow ups", Tr.TranslationEncoding.Html) %></option>
                            <option value="2" <% if (report == 2) { %>selected="selected"<% } %>><%= Tr.Do("My follow ups", Tr.TranslationEncoding.Html) %></option>
                        </select>
                    </td>
                </tr>
                <tr>
                    <td valign="top"><label><%= Tr.Do("Show", Tr.TranslationEncoding.Html) %>:</label></td>
                    <td>
                        <table>
                            <tr>
                                <td><input type="checkbox" id="show1" name="show1" <% if (options[0] == '1') { %>checked="checked"<% } %>/></td>
                                <td><label><%= Tr.Do("Dateless", Tr.TranslationEncoding.Html) %></label></td>
                            </tr>
                            <tr>
                                <td><input type="checkbox" id="show2" name="show2" <% if (options[1] == '1') { %>checked="checked"<% } %>/></td>
                                <td><label><%= Tr.Do("Overtime", Tr.TranslationEncoding.Html) %> &amp; <%= Tr.Do("today", Tr.TranslationEncoding.Html) %></label></td>
                            </tr>
                            <tr>
                                <td valign="top"><input type="checkbox" id="show3" name="show3" <% if (options[2] == '1') { %>checked="checked"<% } %>/></td>
                                <td><label><%= Tr.Do("In 1 day or more", Tr.TranslationEncoding.Html) %></label></td>
                            </tr>
                        </table>
                    </td>
                </tr>
                <tr>
                    <td><label><%= Tr.Do("Height", Tr.TranslationEncoding.Html) %>:</label></td>
                    <td><input type="text" id="followupheight" name="followupheight" class="number" style="width: 50px;" value="<%= height %>"/>&nbsp;px</td>
                </tr>
                <tr>
                    <td>&nbsp;</td>
                    <td>
                        <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />      
                    </td>
                </tr>
            </table>
        </div>

        <div style="float: left; overflow-y: auto; overflow-x: hidden; height: <%= height %>px; width: 100%;">
            <table id="followuptbl<%= TabControlID %>" style="width: 100%; margin-top:5px; table-layout:fixed;">
                <tbody>
                    <% foreach (DataRow row in tickets.Rows) { %>
                        <tr class="popup" rel="hdi||<%= row["ticketid"] %>" data-tid="<%= row["ticketid"] %>">
                            <td width="100%" style="border-bottom: 1px solid #D3D3D3;">
                                <a href="<%= General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%= row["ticketid"] %>" style="color: black;">
                                    <table>
                                        <tr>
                                            <td valign="top"><img style="margin-top: 1px;" src="<%= General.PathPrefix() %>images/flag_<%= row["flagcolor"] %>.png" alt=""></td>
                                            <td>
                                                <b>#<%= row["ticketid"] %>: <%= HttpUtility.HtmlEncode(row["subject"].ToString()) %></b>
                                                <% if (row["flagcolor"].ToString() != "blue") { %>
                                                    <br/>
                                                    <% if (row["fld"].ToString() == "0") { %><span><%= Tr.Do("today", Tr.TranslationEncoding.Html) %></span><% } else { %><span <% if (int.Parse(row["fld"].ToString()) < 0) { %>style="color: #ff0000;"<% } %>><%= row["fld"].ToString() + " " + Tr.Do("days", Tr.TranslationEncoding.Html) %></span><% } %><% } %>
                                            </td>
                                        </tr>
                                    </table>
                                </a>
                            </td>
                        </tr>
                    <% } %>
                </tbody>
            </table>
        </div>
    </div>
    <%= AutoRefresh(100) %>
</form>

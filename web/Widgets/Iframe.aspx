<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Iframe.aspx.cs" Inherits="Widgets_Site" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

<style type="text/css">
    #frameholder<%= TabControlID %> {
        overflow:hidden;
    }
    #frame<%= TabControlID %> {
        border:0;
        width: 100%;
        height: 100%;
        background-repeat: no-repeat;
        background-position: 50% 50%;
        scrolling: auto;
     }
     .loadingBG 
     {
        background-image: url("<%= LS.General.PathPrefix() %>images/loading.gif");
     }
     
     .errorBG 
     {
         background-image: url("<%= LS.General.PathPrefix() %>images/iframeErr.png");
     }
     
     .hidden 
     {
        display: none;   
     }
</style>

<script type="text/javascript">
    var urlUsed = '<%= UrlUsed %>';
    $(document).ready(function () {
        $("#frame<%= TabControlID %>").ready(function () {
            $('#frame<%= TabControlID %>').delay(2000).queue(function (next) {
                $(this).attr('class', 'errorBG');
                next();
            });
        });

        $('#WTitle<%= TabControlID %>', window.top.document).text("<%: Title %>");

        $(document).on('change', '#dailyURL<%= TabControlID %>',
            function () {
                if (this.checked) $('#widgetweek<%= TabControlID %>').removeClass('hidden');
                else $('#widgetweek<%= TabControlID %>').addClass('hidden');
            });
    });
</script>

<div class="dragbox-content">
    <form id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display: none;padding:4px;">
            <table width="100%" style="margin-left: -3px;">
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="siteURL">URL:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="siteURL" id="siteURL" value="<%: url %>" required/></td>
                </tr>
            </table>
            <table width="100%" style="margin-left: -3px;">
                <tr>
                    <td><label for="siteHeight">Height:&nbsp;<input type="text" class="number" style="width: 30px;" name="siteHeight" id="siteHeight" value="<%: height %>"/>&nbsp;px</label></td>
                </tr>
            </table>
            <table width="100%" style="margin-left: -3px;">
                <tr>
                    <td><label for="siteTitle">Title:&nbsp;<input type="text" style="width: 50%;" name="siteTitle" id="siteTitle" value="<%: Title %>"/></label></td>
                </tr>
            </table>
            <table width="100%">
                <tr>
                    <td><label for="dailyURL<%= TabControlID %>"><input type="checkbox" name="dailyURL<%= TabControlID %>" id="dailyURL<%= TabControlID %>" <% if (dailyURL) { %>checked="checked"<% } %>/>&nbsp;Daily URL</label></td>
                </tr>
            </table>
            <table id="widgetweek<%= TabControlID %>" width="100%" style="margin-left: -3px;" <% if (!dailyURL) { %>class="hidden"<% } %>>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="monURL">Monday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="monURL" id="monURL" value="<%: URLs[1] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="tueURL">Tuesday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="tueURL" id="tueURL" value="<%: URLs[2] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="wedURL">Wednesday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="wedURL" id="wedURL" value="<%: URLs[3] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="thuURL">Thursday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="thuURL" id="thuURL" value="<%: URLs[4] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="friURL">Friday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="friURL" id="friURL" value="<%: URLs[5] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="satURL">Saturday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="satURL" id="satURL" value="<%: URLs[6] %>"/></td>
                </tr>
                <tr>
                    <td style="width: 50px;"><label style="width: 50px;" for="sunURL">Sunday:</label></td>
                    <td style="width: 100%;"><input type="text" style="width: 90%;" name="sunURL" id="sunURL" value="<%: URLs[0] %>"/></td>
                </tr>
            </table>
            <br/>
            <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />&nbsp;<img class="infoImageBalloon" style="cursor: help;margin-left: 3px; height: 14px; width: 14px;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1You might need to add the URL's domain to the 'AllowedContentDomains' appsetting (space-delimited). This can be done using Tools/ConfigEditor.exe.">
        </div>

        <p style=""></p>

        <div id="frameholder<%= TabControlID %>" style="height:<%: height %>px;">
            <iframe class="loadingBG" id="frame<%= TabControlID %>" src="<%: UrlUsed %>" marginheight="0" marginwidth="0" frameborder="0"><p style="color: red;">Your browser can't handle iFrames.</p></iframe>
        </div>
    </form>
</div>

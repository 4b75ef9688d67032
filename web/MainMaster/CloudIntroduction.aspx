<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CloudIntroduction.aspx.cs" Inherits="MainMaster_CloudIntroduction" EnableViewState="false" %>
<% if (!IsPostBack && !string.Equals(Request["action"], "hide", StringComparison.InvariantCultureIgnoreCase))
   { %>
    <style type="text/css">
        .ui-dialog-buttonset {
            float: left !important;
        }
        .cloudLinkFromDialog {
            padding: 7px 16px;
            background: #393E46;
            border-radius: 6px;
            text-decoration: none !important;
            color: #ffffff !important;
            margin: 10px;
        }
        .cloudLinkFromDialog:hover {
            background: #222831;
        }
    </style>
    <script type="text/javascript">
        $(document).ready(function () {
            $('#dialogOK').remove();
            $('#dialogCancel').remove();
            $('.ui-dialog-buttonset').append('<div style="display: flex; flex-direction: row;"><a href="<%=LS.General.PathPrefix()%>Configuration/LinkWithCloudSite/Default.aspx?link=1" class="cloudLinkFromDialog">Link with Cloud</a><a href="#" onclick =\'window.open("https://www.cloudvendor.example/cloud/?utm_source=banner_on_prem&utm_medium=internal&utm_campaign=mktg_link_to_cloud&utm_term=cloud_intro"); return false;\' class= "cloudLinkFromDialog">Learn More</a></div>');
            $('.ui-dialog-title').text('Introducing <%= HttpUtility.HtmlEncode("Ralvorix Cloud") %>');
        });
        $(document).off('change', '#HideCloudIntroduction');
        $(document).on('change', '#HideCloudIntroduction', function () {
            $.post('<%=LS.General.PathPrefix()%>MainMaster/CloudIntroduction.aspx?action=hide', { "hideintro": $('#HideCloudIntroduction').prop('checked') ? '1' : '0' });
        });
    </script>
    <form runat="server" style="width:1024px; height:600px;">
        <a href="<%=LS.General.PathPrefix()%>Configuration/LinkWithCloudSite/Default.aspx?link=1">
            <img alt="" src="<%=LS.General.PathPrefix()%>images/CloudIntroduction.png" width="1024" height="576"/>
        </a>
        <br class="clear"/>
        <div style="display: flex; flex-direction: row; text-align: center; margin-top: 10px;">
            <label>
                <input type="checkbox" id="HideCloudIntroduction" name="HideCloudIntroduction"/>
                Don't show this again
            </label>
        </div>
    </form>
<% } %>

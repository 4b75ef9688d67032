<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CloudInfo.aspx.cs" Inherits="MainMaster_CloudInfo" EnableViewState="false" %>
<% if (Info != null) { %>
    <style type="text/css">
        .ui-dialog-buttonset {
            float: left !important;
        }
        .cloudLinkFromDialog, #downloadOtInstaller {
            padding: 7px 16px;
            background: #393E46;
            border-radius: 6px;
            text-decoration: none !important;
            color: #ffffff !important;
            margin: 10px;
        }
        .cloudLinkFromDialog:hover, #downloadOtInstaller:hover {
            background: #222831;
        }
    </style>
    <script type="text/javascript">
        $(document).ready(function() {
            $('#dialogOK').remove();
            $('#dialogCancel').remove();
            <% if (Info.Id == 6) { %>
                $('.ui-dialog-buttonset').append('<div style="display: flex; flex-direction: row;"><a href="https://content.vendor.example/ot-installer/" id="downloadOtInstaller">Download OT Installer</a><a href="https://www.vendor.example/cloud/?utm_source=banner_on_prem&utm_medium=internal&utm_campaign=mktg_link_to_cloud&utm_term=<%= Info.GetUtmTerm(Info.Id) %>" class="cloudLinkFromDialog">Learn More</a></div>');
            <% } else { %> 
                $('.ui-dialog-buttonset').append('<div style="display: flex; flex-direction: row;"><a href="<%= LS.General.PathPrefix() %>Configuration/LinkWithCloudSite/Default.aspx?link=1" class="cloudLinkFromDialog">Link with Cloud</a><a href="#" onclick =\'window.open("https://www.vendor.example/cloud/?utm_source=banner_on_prem&utm_medium=internal&utm_campaign=mktg_link_to_cloud&utm_term=<%= Info.GetUtmTerm(Info.Id) %>"); return false;\' class= "cloudLinkFromDialog">Learn More</a><span style="color: #333333; margin: 16px;">This new feature is only available in <%: "Ralvorix Cloud" %>.</span></div>');
            <% } %>
            $('.ui-dialog-title').text('<%: Info.Title %>');
            <% if (!string.IsNullOrEmpty(Info.VideoUrl)) { %>
                setTimeout(function () {
                    if ($('#cloudInfoVideo').attr('data-loaded') !== '1') {
                        $('#cloudInfoReplacementImg').show();
                        $('#cloudInfoVideo').hide();
                    }
                }, 1000);
            <% } %>
        });
        function cloudInfoLoaded() {
            $('#cloudInfoVideo').attr('data-loaded', '1').show();
            $('#cloudInfoReplacementImg').hide();
        }

        $(document).off('click', '#downloadOtInstaller');
        $(document).on('click', '#downloadOtInstaller', function (e) {
            e.preventDefault();
            var element = $(this);
            $.post('<%= LS.General.PathPrefix() %>GlobalActions.aspx?action=addwebsiteclick&section=<%= HttpUtility.UrlEncode(Info.Title) %>&clicktype=<%: 4 %>&isNotification=false', function () {
                window.location = element.attr('href');
            });
        });

        $(document).off('click', '.cloudLinkFromDialog');
        $(document).on('click', '.cloudLinkFromDialog', function (e) {
            e.preventDefault();
            var element = $(this);
            $.post('<%= LS.General.PathPrefix() %>GlobalActions.aspx?action=addwebsiteclick&section=<%= HttpUtility.UrlEncode(Info.Title) %>&clicktype=<%: 3 %>&isNotification=false', function () {
                if (element.attr('href') !== '#') {
                    window.location = element.attr('href');
                }
            });
        });
    </script>

    <form id="cloudInfoFrm" runat="server" style="width: 685px;">
        <% if (!string.IsNullOrEmpty(Info.Image)) { %>
            <img alt="" src="<%= LS.General.PathPrefix() %>images/<%: Info.Image %>" width="672" height="378"/>
        <% }
           if (!string.IsNullOrEmpty(Info.VideoUrl)) { %>
            <img id="cloudInfoReplacementImg" src="<%= LS.General.PathPrefix() %>images/CloudIntroduction.png" width="672" height="378" alt="" style="display: none;"/>
            <iframe id="cloudInfoVideo" src="<%= Info.VideoUrl %>&autoplay=1&muted=1" width="672" height="378" frameborder="0" allow="autoplay; fullscreen" onload="cloudInfoLoaded()"></iframe>
        <% } %>
        <p><%= Info.Text %></p>
    </form>
<% } %>

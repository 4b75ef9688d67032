<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="configuration_HubLinkOverview_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Discovery Hub Links | Configuration</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#hubLinksOverview").addClass("active");
            LoadHubLinks();
        });

        function LoadHubLinks() {
            $("#pendinghublinks").load("<%= LS.General.PathPrefix() %>configuration/HubLinkOverview/PendingHubLinks.aspx");
            $("#approvedhublinks").load("<%= LS.General.PathPrefix() %>configuration/HubLinkOverview/ApprovedHubLinks.aspx");
        }

        $(document).on('click', '.hublinkaction', function (e) {
            e.preventDefault();
            $.post("<%= LS.General.PathPrefix() %>configuration/HubLinkOverview/HubLinkOverviewActions.aspx?action=" + $(this).attr('data-action'), { id: $(this).attr('data-id') }, function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                LoadHubLinks();
            });
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Discovery Hub Links</div>
    <div class="content">
        <div id="pendinghublinks"></div>
        <div id="approvedhublinks"></div>
    </div>
</asp:Content>

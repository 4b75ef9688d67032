<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="OidExplorer.aspx.cs" Inherits="Scanning_OidExplorer_Default" EnableViewState="false" %>

<asp:Content ID="HeadContent" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>MIB library | Scanning</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#OidExplorer").addClass("active");
        });
    </script>
</asp:Content>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">MIB library</div>
    <% if (!License.HasAccessToFeatures()) { %>
        <div style="margin-bottom: 10px;">
            <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 8); %>
        </div>
    <% } else { %>
        <div id="OidExplorer">
            <% Server.Execute(LS.General.PathPrefix() + "Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=OidExplorer"); %>
        </div>
    <% } %>
</asp:Content>

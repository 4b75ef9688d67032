<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeBehind="CustomAssetPage.aspx.cs" Inherits="CustomAssetPage" EnableViewState="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="server">
    <script type="text/javascript">
        $(document).ready(function () {
            $(window).trigger('resize');
        });
        $(window).resize(function () {
            $('#CustomPageIframe').css({ 'height': (parseInt($(window).height()) - 157) + 'px' });
        });
    </script>
    <style type="text/css">
        #CustomPageIframe {
            width: 100%;
            height: 100%;
            border: none;
            padding: 0px;
            margin: 0px;
        }
    </style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="server">
    <iframe id="CustomPageIframe" src="<%= LS.General.PathPrefix() %>CustomAssetPage/?AssetID=<%: Request["AssetID"] %>">
    </iframe>
</asp:Content>

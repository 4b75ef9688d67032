<%@ Page Title="" Language="C#" MasterPageFile="Sccm.master" AutoEventWireup="true" CodeBehind="SccmConfig.aspx.cs" Inherits="Asset_SCCM_SccmConfig" EnableViewState="false" %>
<asp:Content ID="SccmContentBlock" ContentPlaceHolderID="SccmContent" runat="Server">

    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <% Server.Execute(lastScanRowPath); %>
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom: 1px solid #CCCCCC; white-space: nowrap;">
                <img src="<%= imagePath %>" alt="" width="16" height="16" hspace="1" align="absbottom" />
                <strong><%: sectionName %></strong>

            </td>
        </tr>
        <% if (!Licence.HasAccessToFeatures()) { %>
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                        <tr>
                            <td>
                                <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + 37); %>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        <% } else {
            Server.Execute(sectionPath);
        } %>
    </table>
    <br />
</asp:Content>

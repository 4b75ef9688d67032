<%@ Page Language="C#" AutoEventWireup="true" Inherits="LS.NoViewStatePage" EnableViewState="false" %>
<%-- The Hyper-V log section of HyperVLogConfig.aspx: the log of a Hyper-V host (subdet HyperVLog) or of a guest
     (HyperVLogForGuest; an asset that is no guest goes back to its page), as a report in a frame. --%>
<%
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
    int assetId = int.Parse(Request["assetId"]);
    string reportUrl = "ReportInsert.aspx?det=web50HyperVGetHyperVLogByHostAssetId&@AssetId=" + assetId + "&title=Hyper-V%20log";
    if (LS.Strings.LCase(Request["subdet"]) == "hypervlogforguest")
    {
        var guests = new LS.Controllers.HyperV.HyperVGuestController(new LS.DAL.HyperV.HyperVGuestRepository(), new LS.DAL.Windows.WindowsClusterLogRepository(),
            new LS.DAL.HyperV.HyperVLogRepository()).GetHyperVGuestsByGuestAssetId(assetId);
        if (guests.Count == 0)
        {
            Response.Redirect(LS.General.PathPrefix() + "asset.aspx?AssetID=" + assetId);
            return;
        }
        reportUrl = "ReportInsert.aspx?det=web50HyperVGetHyperVLogByHyperVGuestId&@HyperVGuestId=" + guests[0].HyperVGuestId + "&title=Hyper-V%20log";
    }
%>
    <tr>
        <style>
            #filter iframe {
                width: 100%;
                height: 600px;
                border: none;
            }
        </style>
        <td id="filter">
            <iframe name="hypervlogs" id="hypervlogs" src="<%= LS.General.PathPrefix() + reportUrl %>">Your browser doesn't support iframes.
            </iframe>
        </td>
    </tr>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Printer.aspx.cs" Inherits="Asset_Summary_Printer" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%
    if (TotalPrinted != 0 || !string.IsNullOrEmpty(DsPrinter.Rows[0]["Printerstatus"].ToString()) || DsToners.Rows.Count > 0)
    {
%>
    <table width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">
        <%=LS.WS.AssetPageActions.MakeSummaryHeaderRow("Printer")%>

        <%
        if (TotalPrinted != 0)
        {
        %><%=LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow()
            {
                Title = "Printed",
                Data = TotalPrinted + " pages",
                Icon = "document-text.png"
            })%>
        <%
        }
        if (MonoPrinted > 0)
        {
        %><%=LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow()
            {
                Title = "Black & White",
                Data = MonoPrinted + " pages",
                Icon = "document-text.png"
            })%>
        <%
        }
        if (ColorPrinted > 0)
        {
        %><%=LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow()
            {
                Title = "Color",
                Data = ColorPrinted + " pages",
                Icon = "document-image.png"
            })%>
        <%
        }
        %><%=LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow()
        {
            Title = "Status",
            Data = DsPrinter.Rows[0]["Printerstatus"].ToString(),
            Icon = "printer16.png"
        })%>

        <%
        double vtoner;
        double vmaxtoner;
        double vtonerfull;
        double vpercentfull; 
        bool voutofrange;
        foreach (DataRow dr in DsToners.Rows)
        {
            vtonerfull = 0;
            vpercentfull = 0;
            voutofrange = false;
            vtoner = Convert.ToInt32(dr["tonerremaining"]); 
            vmaxtoner = Convert.ToInt32(dr["tonermaximum"]); 
            if (vtoner < 0 || vmaxtoner < 0)
            {    
                voutofrange=true;
            }
            vpercentfull = Math.Truncate((vtoner / vmaxtoner) * 100);
            if (vmaxtoner > 0)
            {
                vtonerfull = (vtoner / vmaxtoner) * 220;
            }
         %> 
            <tr>
                <td align="right" valign="bottom" ><span class="sml"><b><%if(!voutofrange){ %><%=vpercentfull %> %<%} else if(voutofrange && vtoner == -3){ %>OK<%} else {%>Unknown<%} %></b></span>&nbsp;</td>
                <td align="left" class="stippel">
                    <table border="0" cellspacing="0" cellpadding="0">                         
                        <tr>
                            <td colspan="2"><span class="sml"><b><%=System.Web.HttpUtility.HtmlEncode(dr["Tonername"])%></b></span></td>
                        </tr>
                        <tr>
                            <td>
                                <table width="220" border="0" cellspacing="0" cellpadding="0" class="diskspace">
                                    <tr>
                                        <td>
                                        <% if (voutofrange && vtoner == -3){ %>
                                            <img src="<%=General.PathPrefix()%>images/-1.png" width="100%" height="9" />
                                        <% } else { %>
                                            <img src="<%=General.PathPrefix()%>images/<%=Server.HtmlEncode(LS.WS.AssetPageActions.GetTonerImg(dr["tonercolornr"]))%>.png" width="<%=((Math.Truncate(vtonerfull)).ToString())%>" height="9" /> 
                                        <% } %>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                            <td></td>
                        </tr>      
                    </table>
                </td>
            </tr>
        <% } %>
    </table>
<%
    }
%>

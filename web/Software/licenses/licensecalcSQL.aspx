<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" Inherits="licensecalsSQL" Codebehind="licensecalcSQL.aspx.cs" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>SQL Server license compliance | Software</title>
    <link href="<%=LS.General.PathPrefix()%>images/report.png" rel="icon" type="image/png" />
    <script src="<%=LS.General.PathPrefix()%>js/sorttable.js?<%=Server.HtmlEncode(LS.General.GetWebversion(false)) %>" type="text/javascript"></script>
    <style type="text/css">
         #SelectTypeTabs {
            background-color: white;
            margin-left: -9px;
            padding-top: 5px;
            margin-top: 0px;
            border-bottom: 1px solid #CCCCCC;
            float: left;
            height: 21px;
         }
         
         .tabsblock {
            margin-left: 9px;
            float: left;
            padding-right: 25px;
            margin-top: 10px;
         }
         
         .hidden {
             display: none;
         }
         #contentSite 
         {
            padding-left: 0px!important;   
         }
         .expandrow, .collapserow, .expandallrows, .collapseallrows
         {
            cursor: pointer;   
         }
    </style>
    
    <script type="text/javascript">

        $(document).ready(function () {
            $("#navigationLeft a#licenseSQL").addClass("active");
            try { sorttable.makeSortable($('#typetable0 > table')[0]); } catch (e) { }
        });
        
        $(document).on('click', '#SelectTypeTabs a', function (e) {
            e.preventDefault();
            var type = $(this).attr('id').match(/\d+$/);
            $('.typetable').each(function () {
                $(this).css('display', 'none');
            });
            $('#typetable' + type).css('display', '');

            $('#SelectTypeTabs a.selected').parent().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tabback.png)', 'border-color': '#cccccc' });
            $('#SelectTypeTabs a.selected').parent().prev().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tabl.png)', 'border-color': '#cccccc' });
            $('#SelectTypeTabs a.selected').parent().next().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tabr.png)', 'border-color': '#cccccc' });
            $('#SelectTypeTabs a.selected').removeClass('selected');

            $(this).parent().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tabbackw.png)', 'border-color': '#ffffff' });
            $(this).parent().prev().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tablw.png)', 'border-color': '#ffffff' });
            $(this).parent().next().css({ 'background-image': 'url(<%=LS.General.PathPrefix()%>images/tabrw.png)', 'border-color': '#ffffff' });
            $(this).addClass('selected');
        });
        $(document).ready(function () {
            $('.typetable').each(function () {
                $(this).css('display', 'none');
            });

            var tabset = false;
            for (var i = 0; i < 6; i++) {
                if ($('#typetable' + i).length == 0) $('#tabnr' + i).parent().parent().remove();
                else if (!tabset) {
                    tabset = true;
                    $('#typetable' + i).css('display', '');
                    $('#tabnr' + i).parent().css({ 'backgroundImage': 'url(<%=LS.General.PathPrefix()%>images/tabbackw.png)', 'border-color': '#ffffff' });
                    $('#tabnr' + i).parent().prev().css({ 'backgroundImage': 'url(<%=LS.General.PathPrefix()%>images/tablw.png)', 'border-color': '#ffffff' });
                    $('#tabnr' + i).parent().next().css({ 'backgroundImage': 'url(<%=LS.General.PathPrefix()%>images/tabrw.png)', 'border-color': '#ffffff' });
                    $('#tabnr' + i).addClass('selected');
                }
            }

            $(document).on('click', '.expandrow', function (e) {
                var row = $(this).parent().parent();
                while (row.next() != undefined && row.next().is('tr') && !row.next().hasClass('ne')) {
                    row = row.next();
                    row.show();
                }
                $(this).attr('src', '<%=LS.General.PathPrefix()%>images/collapse.gif');
                $(this).attr('class', 'collapserow');
            });

            $(document).on('click', '.collapserow', function (e) {
                var row = $(this).parent().parent();
                while (row.next() != undefined && row.next().is('tr') && !row.next().hasClass('ne')) {
                    row = row.next();
                    row.hide();
                }
                $(this).attr('src', '<%=LS.General.PathPrefix()%>images/expand.gif');
                $(this).attr('class', 'expandrow');
            });

            $(document).on('click', '.expandallrows', function (e) {
                $(this).parent().parent().parent().parent().find('> tbody > tr:not(.ne)').show();
                $(this).attr('class', 'collapseallrows');
                $(this).attr('src', '<%=LS.General.PathPrefix()%>images/collapse.gif');
                $(this).parent().parent().parent().parent().find('.expandrow').attr('src', '<%=LS.General.PathPrefix()%>images/collapse.gif');
                $(this).parent().parent().parent().parent().find('.expandrow').attr('class', 'collapserow');
            });

            $(document).on('click', '.collapseallrows', function (e) {
                $(this).parent().parent().parent().parent().find('> tbody > tr:not(.ne)').hide();
                $(this).attr('class', 'expandallrows');
                $(this).attr('src', '<%=LS.General.PathPrefix()%>images/expand.gif');
                $(this).parent().parent().parent().parent().find('.collapserow').attr('src', '<%=LS.General.PathPrefix()%>images/expand.gif');
                $(this).parent().parent().parent().parent().find('.collapserow').attr('class', 'expandrow');
            });
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <%int nritems = 0; %>
    <table width="100%" border="0" cellspacing="0" cellpadding="0">
        <tr>
            <td valign="top" id="configcontenttable"><table width="100%" border="0" cellspacing="0" cellpadding="0">
              <tr >
                <td class="lijntje"><div class="compback">
                  <table border="0" cellspacing="0" cellpadding="0">
                    <tr>
                      <td><img src="<%=LS.General.PathPrefix()%>images/license48.png" width="48" height="48" hspace="14" vspace="2" /></td>
                      <td><table border="0" cellspacing="2" cellpadding="0">
                        <tr>
                          <td class="lijntje"><span class="bigt">SQL Server license compliance</span></td>
                        </tr>
                        <tr>
                          <td><span id="nrOfItems"></span> items found</td>
                        </tr>
                      </table></td>
                      <td>
                        <table width="100%" border="0" cellspacing="0" cellpadding="2" style="margin-left: 30px;">
                            <tr>
                                <td><a class="btn" href="<%=LS.General.PathPrefix()%>exportlicenses.aspx?type=sql" title="Export to Excel"><img src="<%=LS.General.PathPrefix()%>images/excel.png" width="16" height="16" />&nbsp;Export to Excel</a>
                            </td>
                            </tr>
                        </table>
                      </td>
                    </tr>
                  </table>
                </div></td>
              </tr>
              <tr class="tabsblock">
                    <td id="SelectTypeTabs">
                                    <div style="float:left; margin-left: -1px;">
                                        <div style="width: 2px; float: left;"></div>

                                        <% for(int j = -1; j < licenseTypes.Rows.Count; j++)
                                           { %>

                                            <div style="float: left;margin-bottom: 2px;">
                
                                                <div style="float: left; margin-left: 4px;"><img src="<%=LS.General.PathPrefix()%>images/tabl.png" style="border-bottom: 1px solid #cccccc;" height="21" width="3"></div>
                                                <div style="float:left;height:18px;background-image:url(<%=LS.General.PathPrefix()%>images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px;">
                                                    <a style="cursor: pointer; margin-left: 2px;margin-right:2px;" href="#" id="tabnr<%=Server.HtmlEncode((j + 1).ToString())%>">
                                                        <span><%=HttpUtility.HtmlEncode(j >-1 ? licenseTypes.Rows[j]["LicenseTypeName"] : "Missing licenses")%></span> 
                                                    </a>
                                                </div>
                                                <div style="float: left;"><img src="<%=LS.General.PathPrefix()%>images/tabr.png" style="border-bottom: 1px solid #cccccc;"></div>
                                            </div>

                                        <% } %>
                                        
                                    </div>
                            <div class="clearall"></div>     
                    </td>
              </tr>
              <tr>
                <% if (missingLicenses.Rows.Count > 0)  
                   { %>
                       <td style="float: left; width: 100%; margin-top: 10px;" id="typetable0" class="typetable">
                            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                                <tr>
                                      <td valign="middle" class="tblcell">&nbsp;</td>
                                      <td valign="middle" class="tblcell" style="white-space: nowrap; cursor: pointer;">Server Name</td>
                                      <td valign="middle" class="tblcell" style="white-space: nowrap; cursor: pointer;">Asset Name</td>
                                      <td width="100%" align="right" valign="middle" class="tblcell">&nbsp;</td>
                                </tr>
                                <%foreach (System.Data.DataRow dr in missingLicenses.Rows)
                                  { %>
                                       <tr class="ne">
                                            <td><img src="<%=LS.General.PathPrefix()%>images/sqlserver16.png" width="10" height="10" /></td>
                                            <td align="left" class="lef" style="white-space: nowrap"><a href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50FindSQLServerFull&amp;@name=<%=Server.UrlEncode(dr["Name"].ToString())%>&amp;title=SQL Server report for <%=Server.UrlEncode(dr["Name"].ToString()) %>"><%=HttpUtility.HtmlEncode(dr["Name"])%></a></td>
                                            <td align="left" class="lef" style="white-space: nowrap"><a class="popup" rel="<%=HttpUtility.HtmlEncode(dr["AssetID"])%>" href="<%=LS.General.PathPrefix()%>asset.aspx?assetid=<%=HttpUtility.HtmlEncode(dr["AssetID"]) %>"><%=HttpUtility.HtmlEncode(dr["AssetName"])%></a></td>
                                            <td></td>
                                        </tr>
                                   <%} %>
                                
                            </table>
                        </td>
                   <%} %>

                    <% int rowindex = 0; %>
                    <% for (int i = 1; i < licenseTypes.Rows.Count + 1; i++)
                       {
                           if (dscomputers.Rows.Count > rowindex && dscomputers.Rows[rowindex]["TypeID"].ToString() == i.ToString())
                           { %>
                    <td style="float: left; width: 100%; margin-top: 10px;" id="typetable<%=HttpUtility.HtmlEncode(i)%>" class="typetable">
                      <table width="100%" border="0" cellpadding="2" cellspacing="0">
                        <thead>
                            <tr>
                                  <td valign="middle" class="tblcell"><img class="expandallrows" alt="" align="absbottom" src="<%=LS.General.PathPrefix()%>images/expand.gif"/></td>
                                  <td valign="middle" class="tblcell">&nbsp;</td>
                                  <td valign="middle" class="tblcell" style="white-space: nowrap">Server Group Name</td>
                              <% if (i == 1 || i == 4)
                                 { %>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Price/Server</td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Servers In use </td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Servers Purch.</td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Servers Missing</td>
                              <%} %>
                              <%if (i != 1)
                                { %>
                                    <% string typename = ""; 
                                        switch (i) { 
                                            case 2: typename = "Processor"; break;
                                            case 3: typename = "Core"; break;
                                            case 4: typename = "CAL"; break;
                                            default: typename = "Month"; break;
                                        }
                                     %>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Price/<%=Server.HtmlEncode(typename)%></td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># <%=Server.HtmlEncode(typename)%>s In use</td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># <%=Server.HtmlEncode(typename)%>s Purch.</td>
                                    <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># <%=Server.HtmlEncode(typename)%>s Missing</td>
                                <%} %>
                                <td align="right" valign="middle" class="tblcell" style="white-space: nowrap">Total </td>
                                <td align="right" valign="middle" class="tblcell" style="white-space: nowrap">Owner</td>
                                <td align="right" valign="middle" class="tblcell" style="white-space: nowrap">Contact</td>
                                <td width="100%" align="right" valign="middle" class="tblcell">&nbsp;</td>
                            </tr>
                        </thead>
                        <tbody>
                            <% int wrong = 0; int wrongall = 0; decimal allprice = 0; string lid = "0"; string prevgroupname = ""; for (int j = rowindex; j < dscomputers.Rows.Count; j++)
                               {
                                   System.Data.DataRow dr = dscomputers.Rows[j];
                                   if (dr["TypeID"].ToString() != i.ToString())
                                   {
                                       rowindex = j;
                                       break;
                                   } 
                                   if(lid != dr["LicenseID"].ToString())
                                   {
                                    int licensesinuse = string.IsNullOrEmpty(dr["ServersInUse"].ToString()) ? 0 : int.Parse(dr["ServersInUse"].ToString());
                                    int serverspurchased = string.IsNullOrEmpty(dr["ServersPurchased"].ToString()) ? 0 : int.Parse(dr["ServersPurchased"].ToString());
                                    int miss = string.IsNullOrEmpty(dr["ServersMissing"].ToString()) ? 0 : int.Parse(dr["ServersMissing"].ToString());

                                    double pricePerServer = double.Parse(dr["PricePerServer"].ToString());

                                    int purch = string.IsNullOrEmpty(dr["Purchased"].ToString()) ? 0 : int.Parse(dr["Purchased"].ToString());
                                    int inuse = string.IsNullOrEmpty(dr["InUse"].ToString()) ? 0 : int.Parse(dr["InUse"].ToString());
                                    int miss2 = string.IsNullOrEmpty(dr["Missing"].ToString()) ? 0 : int.Parse(dr["Missing"].ToString());

                                    double priceperTerm = double.Parse(dr["PricePerTerm"].ToString());

                                    decimal price1 = 0;
                                    decimal price2 = 0; %>
                            <tr class="ne">
                            <% bool wrong2 = false; %>
                                <td><img class="expandrow" alt="" align="absbottom" src="<%=LS.General.PathPrefix()%>images/expand.gif"/></td>
                                <td width="10" align="center" valign="middle" class="stippel">
                                    <% if (miss2 <= 0 && miss <= 0)
                                       { %>
                                    <img src="<%=LS.General.PathPrefix()%>images/ok.png" width="10" height="10" hspace="1"/>
                                    <%}
                                       else
                                       {
                                           wrong2 = true;
                                    %>
                                    <img src="<%=LS.General.PathPrefix()%>images/nok.png" width="10" height="10" hspace="1"/>
                                    <%} %>
                                </td>
                              <td class="stippel" style="white-space: nowrap"><strong><% if(wrong2){ %><span class="rred"><%} %><%=HttpUtility.HtmlEncode(dr["license"])%><% if(wrong2){ %></span><%} %></strong></td>
                              <% if (i == 1 || i == 4)
                                 { %>
                                    <td align="right" class="lef" style="white-space: nowrap"><%=pricePerServer.ToString("C")%></td>
                                    <td align="right" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(licensesinuse)%></td> 
                                    <td align="right" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(serverspurchased)%></td> 
                                    <td align="right" class="lef" style="white-space: nowrap">
                                        <% wrong += System.Convert.ToInt32(miss); price2 = miss > 0? miss * System.Convert.ToDecimal(pricePerServer):0; 
                                            if(price2 > 0)
                                            {
                                                allprice += price2;
                                            } %>
                                        <font color="#<%=miss > 0 ? "FF0000" : "00CC00"%>"><%=HttpUtility.HtmlEncode(miss)%></font>
                                    </td>
                                <%} %>
                                <%if (i != 1)
                                  { %>
                                      <td align="right" class="lef" style="white-space: nowrap"><%=priceperTerm.ToString("C")%></td>
                                      <td align="right" class="lef" style="white-space: nowrap"><%=Server.HtmlEncode(i == 5 ? licensesinuse + " x " + (licensesinuse > 0 ? inuse / licensesinuse : 0) : inuse.ToString())%></td> 
                                      <td align="right" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(purch)%></td> 
                                      <td align="right" class="lef" style="white-space: nowrap">
                                        <% wrongall += System.Convert.ToInt32(miss2); price1 = miss2 > 0 ? miss2 * System.Convert.ToDecimal(priceperTerm) : 0; 
                                            if(price1 > 0)
                                            {
                                                allprice += price1;
                                            } %>
                                        <font color="#<%=miss2 > 0 ? "FF0000" : "00CC00"%>"><%=HttpUtility.HtmlEncode(miss2)%></font>
                                    </td>
                                <%} %>
                              <td align="right" class="lef" style="white-space: nowrap">
                                <font color="#<%=(miss2 > 0 || miss > 0) ? "FF0000" : "000000"%>"><%=(price1 + price2 > 0 ? price1 + price2 : 0).ToString("C")%></font>
                              </td> 
                              <td align="left" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(dr["LicenseOwner"])%></td>
                              <td align="left" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(dr["LicenseContact"])%></td>
                              <td align="right" class="lef" style="white-space: nowrap">&nbsp;</td>
                            </tr>
                            <%} if (lid != dr["LicenseID"].ToString() || prevgroupname != dr["Name"].ToString()){ %>
                                <tr style="display: none;">
                                  <td align="center" valign="middle" class="lijntje">&nbsp;</td>
                                  <td colspan="15" class="lijntje"><table border="0" cellspacing="0" cellpadding="1">
                                    <tr>
                                      <td><img src="<%=LS.General.PathPrefix()%>images/sqlserver16.png" width="10" height="10" /></td>
                                      <td><%if(dr["Name"].ToString() != "" ){ %>
                                            <a href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50FindSQLServerFull&amp;@name=<%=Server.UrlEncode(dr["Name"].ToString())%>&amp;title=SQL Server report for <%=Server.UrlEncode(dr["Name"].ToString()) %>"><%=HttpUtility.HtmlEncode(dr["Name"])%></a> (<%=HttpUtility.HtmlEncode(dr["nrofservers"])%>)
                                        <%}else{ %>
                                        <span class="lgr">No SQL Servers in this group</span>
                                        <%} %></td>
                                    </tr>
                                  </table></td>
                                </tr>
                                <% prevgroupname = dr["Name"].ToString(); } %>
                            <%               
                                   lid = dr["LicenseID"].ToString(); } %>
                            <tr class="ne">
                              <td align="center" valign="middle" >&nbsp;</td>
                              <td >&nbsp;</td>
                              <td >&nbsp;</td>
                              <td >&nbsp;</td>
                              <td >&nbsp;</td>
                              <td >&nbsp;</td>
                              <% if (i == 4)
                                 { %>
                                      <td align="right" class="som" style="white-space: nowrap">
                                          <b><font color="#<%=wrong > 0 ? "FF0000" : "00CC00"%>"><%=HttpUtility.HtmlEncode(wrong)%></font></b>
                                      </td>
                                      <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                                      <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                                      <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                              <%} %>
                              <td align="right" class="som" style="white-space: nowrap">
                                  <b>
                                      <% if (i != 1)
                                         { %>
                                            <font color="#<%=wrongall > 0 ? "FF0000" : "00CC00"%>"><%=HttpUtility.HtmlEncode(wrongall)%></font>
                                         <% }
                                         else
                                         { %>
                                             <font color="#<%=wrong > 0 ? "FF0000" : "00CC00"%>"><%=HttpUtility.HtmlEncode(wrong)%></font>
                                        <%} %>
                                  </b>
                              </td>
                              <td align="right" class="som" style="white-space: nowrap">
                                <b><font color="#<%=allprice > 0 ? "FF0000" : "000000"%>"><%=double.Parse(allprice.ToString()).ToString("C")%></font></b>
                              </td>
                              <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                              <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                              <td align="right" class="som">&nbsp;</td>
                            </tr>
                        </tbody>
                      </table>
                   </td>
               <%}} %>
              </tr>
            </table></td>
        </tr>
    </table>
    <script type="text/javascript">
        $(document).ready(function () {
            $('#nrOfItems').html(<%=Server.HtmlEncode(nritems.ToString())%>);
        });
    </script>
</asp:Content>

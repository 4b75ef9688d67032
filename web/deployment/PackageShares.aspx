<%@ Page Language="C#" MasterPageFile="Deployment.master" AutoEventWireup="true" enableEventValidation="false" ResponseEncoding="utf-8" Inherits="deployment_PackageShares" CodeBehind="PackageShares.aspx.cs" Async="true" %>
<%@ MasterType VirtualPath="Deployment.master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Package shares</div>    
    <div id="getaccessResult"></div>
    <div id="PackageSharesContent" class="smallGeneralMargin">  
        
        <% if (!LS.CF.DeploymentActions.IsShareFilledIn())
            { %>
        <div id="reqDeployaccess">
            <p class="messagebox_info">To provide access to the network share, navigate to: <a href="<%= LS.General.PathPrefix() %>default.aspx?redirectView=settings_staff">Settings</a> > Roles > Create a role with 'Ralvorix agentless deployment' permission > Apply this role to your user.</p>
        </div>
        <% }
            else
            { %>
        <p class="messagebox_info">Ranges define what Ralvorix scans are to be using this account's credentials. Double clicking a range will open the range configuration page. You can also sort and filter the list.</p>
        
        <% if (hasherror) {%>
             <div class="messagebox_alert">
                <div class="alertcloser"><a onclick="$('.messagebox_alert:first').fadeOut();" href="#" title="Close this message">X</a></div>
                <div class="alert-content">
                    <div class="alerticon"></div>
                    <div class="alert-text" style="width:auto;">
                        <a href="https://community.ralvorix.com/t5/troubleshooting/the-package-share-network-account-cannot-be-decrypted/ta-p/64929" target="_blank">
                            An error has occurred with the package share network account that cannot be decrypted. Click here for more info.
                        </a>    
                    </div>
                </div>
            </div> 
        <% } %>

        <span class="divider"></span>  
            
        <div class="configbar">
            <table>
                <tr>
                    <td><img alt="" src="../images/editicon.png" /><b><a onclick="editPackageShareAccess(false);">Edit share</a></b></td>
                    <td><span class="configbardivider"></span></td>
                    <td><img alt="" src="../images/clearIcon.gif" /><b><a onclick="if(confirm('Caution!\nIf you remove the share, you won\'t be able to deploy packages anymore using our package engine.\nContinue?')) location='packageshares.aspx?subaction=clearshares';">Remove share</a></b></td>
                    <td><span class="configbardivider"></span></td>
                </tr>
            </table>
        </div>  
        <div id="tableHolder" class="tableHolder">
            <table>
                <tr>
                    <th class="nosort filter_false" style="text-align: center;">
                        <input type="checkbox" id="chkBoxTop" />
                    </th>                                              
                    <th class="shortColHeader">RangeRowID</th>
                    <th>Account</th>
                    <th>Range</th>
                    <th>From</th>
                    <th>To</th>
                </tr>
            </table>
            <div id="tableContent">                   
                <table class="tablesorter tablerow boldFirstCol" data-tablecolor="pink" style="text-align: left;">                        
                    <tbody>
                        <% if (IprangeLocations != null)
                            { for (int i = 0; i < IprangeLocations.Rows.Count; i++)
                                { %>
                                  <tr  ondblclick="openOverlayFrame(this)" oncontextmenu="_contextHandler(this,event);" style="cursor: pointer;">
                                    <td style="width: 40px; text-align: center;">
                                        <input type="checkbox" name="chk" class="multichkbox"/>
                                    </td>                                                  
                                    <td data-filter="<%= ((DateTime)IprangeLocations.Rows[i]["LastRangeRun"]).ToString("yyyy-MM-dd HH:mm:ss") %>">
                                        <%= IprangeLocations.Rows[i]["RangeRowID"] %>
                                    </td>
                                    <td class="durationColumn" data-duration="<%= ((DateTime)IprangeLocations.Rows[i]["LastRangeRun"]).Ticks %>">
                                        <%= HttpUtility.HtmlEncode(IprangeLocations.Rows[i]["Username"]) %>
                                    </td>
                                    <td data-filter="<%= IprangeLocations.Rows[i]["RangeType"] %>">
                                        <%= IprangeLocations.Rows[i]["RangeType"] %>
                                    </td>
                                    <td data-filter="<%= IprangeLocations.Rows[i]["RangeValue1"] %>">
                                         <%= IprangeLocations.Rows[i]["RangeValue1"] %>
                                    </td>
                                    <td data-filter="<%= IprangeLocations.Rows[i]["RangeValue2"] %>">
                                         <%= IprangeLocations.Rows[i]["RangeValue2"] %>
                                    </td>
                                </tr>
                        <% }
                            } %>
                    </tbody>
                </table>
                    
            </div>
        </div>
        <p class="grayInfotext">&nbsp;<img src="../images/editicon.png"> You can edit a share by double-clicking it.</p>
        <% } %>
    <div id="config" style="display: none;" title="Edit package share"></div>
  </div>
</asp:Content>

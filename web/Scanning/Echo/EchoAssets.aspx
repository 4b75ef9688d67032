<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EchoAssets.aspx.cs" Inherits="Scanning_Echo_EchoAssets" EnableViewState="false" %>

<style>
    .configtable .sorting_desc {
        background-origin: content-box !important;
    }

    .configtable .sorting_asc {
        background-origin: content-box !important;
    }
</style>
<div class="echoGroupContent">
    <% if (ViewModel.Assets.Rows.Count > 0) // if we have assets in this group
    { %>
        <table class="echoGroupTable" style="width: 100%">
            <tr>
                <td>
                    <table>
                        <tr>
                            <td>
                                <a href="<%= LS.General.PathPrefix() %>scanning/echo/EchoActions.aspx?action=MoveToGroup" class="moveAssets groupAction btn" style="margin-right: 5px"><img src="<%= LS.General.PathPrefix() %>images/arrow-045.png" width="14" height="14" style="margin-right: 5px; vertical-align: middle"/><span style="vertical-align: middle">Move</span></a>
                            </td>
                            <td>
                                <a href="#" class="changeStatus groupAction btn" style="margin: 5px" rel="1"><img src="<%= LS.General.PathPrefix() %>images/check-circle.png" width="12" height="12" style="margin-right: 5px; vertical-align: middle"/><span style="vertical-align: middle">Enable</span></a>
                            </td>
                            <td>
                                <a href="#" class="changeStatus groupAction btn" style="margin: 5px" rel="2"><img src="<%= LS.General.PathPrefix() %>images/cross-circle.png" width="12" height="12" style="margin-right: 5px; vertical-align: middle"/><span style="vertical-align: middle">Disable</span></a>
                            </td>
                            <td>
                                <a href="#" class="deleteAsset groupAction btn" style="margin: 5px"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="14" height="14" style="margin-right: 5px; vertical-align: middle"/><span style="vertical-align: middle">Delete</span></a>
                            </td>
                            <% if(ViewModel.TotalAssets > 100) { %>
                                <td>
                                    <b style="margin-left: 270px;">Page:</b>
                                </td>
                                <td>
                                    <select id="selectechoassetspage" class="stylish" style="margin-right: 15px;">
                                        <% for(int i = 1; (i-1) * 100 < ViewModel.TotalAssets; i++) { %>
                                            <option value="<%= i %>" <%if(ViewModel.Page == i) {%>selected="selected"<%}%>><%= i %></option> 
                                        <% } %>
                                    </select>
                                </td>
                            <% } %>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td>
                    <table class="configtable linkedAssets" 
                              style="float: none; margin-left: 4px; width: 100%;" 
                              data-sort="<%: ViewModel.Sort %>"
                              data-order="<%: ViewModel.Order %>"
                              data-page="<%: ViewModel.Page %>"
                              data-total="<%: ViewModel.TotalAssets %>">               
                        <tr>
                            <th style="text-align: center"  width="24"><input type="checkbox" id="checkAll"/></th>
                            <th style="width: 50px; cursor: pointer;" <% if (ViewModel.Sort == 1) { %>class="sorting_<%: ViewModel.Order.ToLower() %>"<% } %>>Enabled</th>
                            <th style="width: 305px; cursor: pointer;" <% if (ViewModel.Sort == 2) { %>class="sorting_<%: ViewModel.Order.ToLower() %>"<% } %>>Name</th>
                            <th style="width: 90px; cursor: pointer;" <% if (ViewModel.Sort == 3) { %>class="sorting_<%: ViewModel.Order.ToLower() %>"<% } %>>IP Address</th>
                            <th style="width: 120px; cursor: pointer;" <% if (ViewModel.Sort == 4) { %>class="sorting_<%: ViewModel.Order.ToLower() %>"<% } %>>Last LsAgent Scan</th>
                          <th style="width: 90px; cursor: pointer;" <% if (ViewModel.Sort == 5) { %>class="sorting_<%: ViewModel.Order.ToLower() %>"<% } %>>Version</th>
                            <th style="width: 16px;"></th>
                            <th style="width: 16px;"></th>
                        </tr>
                     
                        <% foreach (System.Data.DataRow dr in ViewModel.Assets.Rows)
                           { %>
                            <tr data-assetId="<%= dr["LsAgentAssetID"] %>" data-status="<%= (LS.Enums.LsAgentAssetState)Enum.ToObject(typeof(LS.Enums.LsAgentAssetState), dr["Status"]) %>">
                                <td><input type="checkbox" class="row-selector"/></td>
                                <td style="text-align: center">
                                    <% if ((LS.Enums.LsAgentAssetState)dr["Status"] == LS.Enums.LsAgentAssetState.Enabled) { %>
                                        <img src="<%= LS.General.PathPrefix() %>images/check-circle.png" title="enabled" alt="enabled" width="16" class="assetStatusIcon"/>
                                    <% } else{%>
                                        <img src="<%= LS.General.PathPrefix() %>images/cross-circle.png" title="disabled" alt="disabled" width="16"  class="assetStatusIcon"/>
                                    <% } %>
                                </td>
                                <td <% if(dr["AssetID"] == DBNull.Value) { %>title="<%: dr["AssetName"] %>"<% } %>>
                                <% if (dr["AssetID"] != DBNull.Value) { %>
                                    <a rel="<%: dr["AssetID"] %>" class="popup" href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%: dr["AssetID"] %>"><%: dr["AssetName"] %></a>
                                <% } else { %><%: dr["AssetName"] %>
                                <% } %>
                                </td>
                                <td><%: dr["IPAddress"] %></td>
                                <td><%= Server.HtmlEncode(dr["LastLsAgent"] != DBNull.Value ? ((DateTime)dr["LastLsAgent"]).ToString(LS.User.Current().DateTimeFormat) : string.Empty) %></td>
                                <% if(Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLsAgentGroupUpdateEnabled) { %>
                                    <td title="<%: dr["Version"] %>"><%: dr["Version"] %></td>
                                <% } else{%>
                                    <td title="<%: dr["LsAgentVersion"] %>"><%: dr["LsAgentVersion"] %></td>
                                <% }%>
                                <td style="text-align: center">
                                    <% if (dr["AssetType"] != DBNull.Value) { 
                                           string assetIcon;
                                           switch ((LS.Enums.AssetType)dr["AssetType"]) {
                                               case LS.Enums.AssetType.Asset_Linux:
                                                   assetIcon = "linux16.png";
                                                   break;
                                               case LS.Enums.AssetType.Asset_Mac:
                                                   assetIcon = "applemac16.png";
                                                   break;
                                               case LS.Enums.AssetType.Asset_Windows:
                                               default:
                                                   assetIcon = "os.png";
                                                   break;
                                           }
                                    %>
                                        <img src="<%= LS.General.PathPrefix() + "images/" + Server.HtmlEncode(assetIcon) %>" alt="assetType" width="16" height="16"/>
                                    <% } %>
                                </td>
                                <td style="text-align: center">
                                    <a href="#" class="deleteechoasset">
                                        <img alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16" style="display: flex;"/>
                                    </a>
                                </td>
                            </tr>
                        <% } %>
                    </table>
                </td>
            </tr>
        </table>
    <% } else { %>
        There are no assets linked to this group.
    <% } %>
    <input type="hidden" id="echoassetsshown" value="<%= ViewModel.TotalAssets <= 100 ? ViewModel.TotalAssets + " shown" : ((ViewModel.Page - 1) * 100 + 1) + " - " + (ViewModel.Page * 100 > ViewModel.TotalAssets ? ViewModel.TotalAssets : ViewModel.Page * 100) + " of " + ViewModel.TotalAssets + " shown" %>"/>
</div>

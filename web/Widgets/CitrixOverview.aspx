<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CitrixOverview.aspx.cs" Inherits="Widgets_CitrixOverview" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

<script type="text/javascript">
    $(document).off('click', '#citrixpools<%= TabControlID %> .collapsecitrixpool');
    $(document).on('click', '#citrixpools<%= TabControlID %> .collapsecitrixpool', function (e) {
        var collapsed = $(this).attr('data-collapsed') === '1';
        if(collapsed) {
            $(this).parent().find('> div').show();
            $(this).attr('data-collapsed', '0');
            $(this).attr('src', '<%= LS.General.PathPrefix() %>images/collapse.gif');
        } else {
            $(this).parent().find('> div').hide();
            $(this).attr('data-collapsed', '1');
            $(this).attr('src', '<%= LS.General.PathPrefix() %>images/expand.gif');
        }
    });

    $(document).off('dblclick', '#citrixpools<%= TabControlID %> .collapsecitrixpool');
    $(document).on('dblclick', '#citrixpools<%= TabControlID %> .collapsecitrixpool', function (e) {
        var collapsed = $(this).attr('data-collapsed') === '1';
        $(this).parent().find('.collapsecitrixpool').each(function () {
            if (collapsed) {
                $(this).parent().find('> div').show();
                $(this).attr('data-collapsed', '0');
                $(this).attr('src', '<%= LS.General.PathPrefix() %>images/collapse.gif');
            } else {
                $(this).parent().find('> div').hide();
                $(this).attr('data-collapsed', '1');
                $(this).attr('src', '<%= LS.General.PathPrefix() %>images/expand.gif');
            }
        });
    });

    $(document).off('click', '#citrixpools<%= TabControlID %> .showallcitrixdata');
    $(document).on('click', '#citrixpools<%= TabControlID %> .showallcitrixdata', function (e) {
        e.preventDefault();
        var parent = $(this).parent();
        parent.find('.citrixpool').find('> div').show();
        parent.find('.citrixhost').find('> div').show();
        parent.find('.citrixpoolstorages').find('> div').show();
        parent.find('.citrixpoolnetworks').find('> div').show();
        parent.find('.citrixpooldiskimages').find('> div').show();
        parent.find('.citrixpooltemplates').find('> div').show();
        parent.find('.collapsecitrixpool').attr('data-collapsed', '0').attr('src', '<%= LS.General.PathPrefix() %>images/collapse.gif');
        $(this).attr('class', 'hideallcitrixdata');
        $(this).html('Hide all');
    });

    $(document).off('click', '#citrixpools<%= TabControlID %> .hideallcitrixdata');
    $(document).on('click', '#citrixpools<%= TabControlID %> .hideallcitrixdata', function (e) {
        e.preventDefault();
        var parent = $(this).parent();
        parent.find('.citrixpool').find('> div').hide();
        parent.find('.citrixhost').find('> div').hide();
        parent.find('.citrixpoolstorages').find('> div').hide();
        parent.find('.citrixpoolnetworks').find('> div').hide();
        parent.find('.citrixpooldiskimages').find('> div').hide();
        parent.find('.citrixpooltemplates').find('> div').hide();
        parent.find('.collapsecitrixpool').attr('data-collapsed', '1').attr('src', '<%= LS.General.PathPrefix() %>images/expand.gif');
        $(this).attr('class', 'showallcitrixdata');
        $(this).html('Show all');
    });

    $(document).off('change', '#showhosts<%= TabControlID %>');
    $(document).on('change', '#showhosts<%= TabControlID %>', function () {
        if ($(this).prop('checked')) $('#showguests<%= TabControlID %>').prop('checked', true).removeAttr('disabled');
        else $('#showguests<%= TabControlID %>').prop('checked', false).attr('disabled', 'disabled');
    });
</script>

<div class="dragbox-content">
    <form>
    </form>
    <form runat="server" id="WidgetForm" target="frmwidget">
        <div class="editpanel" style="display: none;padding:4px;" id="citrixEditPanel<%= TabControlID %>">
            <table width="100%" style="margin-left: -3px;">
                <tr>
                    <td width="30"><input type="checkbox" name="showhosts" <% if (Showhosts) { %>checked="checked"<% } %> id="showhosts<%= TabControlID %>"/></td>
                    <td><label for="showhosts<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/XenServer_Host16.png" align="absbottom" width="16" height="16"/>&nbsp;Show hosts</label></td>
                </tr>
                <tr>
                    <td width="30"><input type="checkbox" name="showguests" <% if (Showhosts && Showguests) { %>checked="checked"<% } %> id="showguests<%= TabControlID %>" <% if (!Showhosts) { %>disabled="disabled"<% } %>/></td>
                    <td><label for="showguests<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/XENServer_Guest16.png" align="absbottom" width="16" height="16"/>&nbsp;Show guests</label></td>
                </tr>
                <tr>
                    <td width="30"><input type="checkbox" name="shownetworks" <% if (Shownetworks) { %>checked="checked"<% } %> id="shownetworks<%= TabControlID %>"/></td>
                    <td><label for="shownetworks<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/CitrixNetwork16.png" align="absbottom" width="16" height="16"/>&nbsp;Show networks</label></td>
                </tr>
                <tr>
                    <td width="30"><input type="checkbox" name="showstorages" <% if (Showstorages) { %>checked="checked"<% } %> id="showstorages<%= TabControlID %>"/></td>
                    <td><label for="showstorages<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/diskpartition.png" align="absbottom" width="16" height="16"/>&nbsp;Show storages</label></td>
                </tr>
                <tr>
                    <td width="30"><input type="checkbox" name="showvdi" <% if (Showvdi) { %>checked="checked"<% } %> id="showvdi<%= TabControlID %>"/></td>
                    <td><label for="showvdi<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/diskpartition_red.png" align="absbottom" width="16" height="16"/>&nbsp;Show virtual disk images</label></td>
                </tr>
                <tr>
                    <td width="30"><input type="checkbox" name="showtemplates" <% if (Showtemplates) { %>checked="checked"<% } %> id="showtemplates<%= TabControlID %>"/></td>
                    <td><label for="showtemplates<%= TabControlID %>"><img alt="" src="<%= LS.General.PathPrefix() %>images/Template.png" align="absbottom" width="16" height="16"/>&nbsp;Show templates</label></td>
                </tr>
                <tr><td></td><td></td></tr>
                <tr><td></td><td></td></tr>
                <tr>
                    <td width="30"><input type="checkbox" name="defaultexpanded" <% if (DefaultExpanded) { %>checked="checked"<% } %> id="defaultexpanded<%= TabControlID %>"/></td>
                    <td><label for="defaultexpanded<%= TabControlID %>">Expanded by default</label></td>
                </tr>
            </table>
            <table>
                <tr>
                    <td><label for="citrixheight<%= TabControlID %>">Height:</label></td>
                    <td><input id="citrixheight<%= TabControlID %>" name="citrixheight" value="<%= HttpUtility.HtmlEncode(string.IsNullOrEmpty(Height) ? "auto" : Height) %>" style="width: 40px;"/>&nbsp;(auto/px)</td>
                </tr>
            </table>
            <br/>
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" Text="Save Settings"/>
        </div>
        <div style="margin-left: 5px; overflow: auto; height: <%= HttpUtility.HtmlEncode(Height == "auto" ? Height : Height + "px") %>;" id="citrixpools<%= TabControlID %>">
            <%
            LS.License license = (LS.License) LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
            if (!license.HasAccessToFeatures()) {
                Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 2);
            }
            else if (Pools.Count == 0 && HostsWithNoPool.Count == 0) { %>
                No Citrix XenServers scanned yet.  
            <% } else {
                if (DefaultExpanded) { %>
                <a href="#" class="hideallcitrixdata" style="float: right; margin-right: 10px;">Hide all</a>
                <% } else { %>
                <a href="#" class="showallcitrixdata" style="float: right; margin-right: 10px;">Show all</a>
                <% } %>
                <br class="clear"/>
                <% foreach (LS.Models.Citrix.CitrixPool pool in Pools) {
                          List<string> sharedStorages = pool.Storages.Where(x => x.Shared).Select(x => x.Name).Distinct().ToList();
                    %>
                    <div class="citrixpool">
                        <% if (DefaultExpanded) { %>
                            <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                        <% } else { %>
                            <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                        <% } %>
                        <img src="<%=LS.General.PathPrefix()%>images/XenServer_Pool16.png" width="16" height="16" align="absbottom">
                        <a href="<%=LS.General.PathPrefix()%>asset.aspx?AssetID=<%=HttpUtility.HtmlEncode(pool.AssetId)%>" class="popup" rel="<%=HttpUtility.HtmlEncode(pool.AssetId)%>"><b><%=HttpUtility.HtmlEncode(pool.Name)%></b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(pool.Hosts.Count)%>)</span></a>
                        <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                            <% for (int hostIndex = 0; hostIndex < pool.Hosts.Count; hostIndex++) {
                                LS.Models.Citrix.CitrixPool.CitrixHost host = pool.Hosts[hostIndex];
                                List<LS.Models.Citrix.CitrixStorage> localStorage = pool.Storages.Where(x => !x.Shared && x.HostId == host.HostId).ToList(); %>
                                <div class="citrixhost">
                                    <img src="images/ar<%= (hostIndex + 1 == pool.Hosts.Count && sharedStorages.Count == 0) ? "3" : "1" %>.gif" width="16" height="16" align="absbottom"/>
                                    <% if (DefaultExpanded) { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/<%= (host.Guests.Count > 0 || localStorage.Count > 0) ? "collapse.gif" : "ar2_small.gif" %>" width="9" height="9" <% if (host.Guests.Count > 0 || localStorage.Count > 0) { %>class="collapsecitrixpool" data-collapsed="0"<% } %>>
                                    <% } else { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/<%= (host.Guests.Count > 0 || localStorage.Count > 0) ? "expand.gif" : "ar2_small.gif" %>" width="9" height="9" <% if (host.Guests.Count > 0 || localStorage.Count > 0) {  %>class="collapsecitrixpool" data-collapsed="1"<% } %>>
                                    <% } %>
                                    <img src="<%=LS.General.PathPrefix()%>images/XenServer_Host16.png" width="16" height="16" align="absbottom"/>
                                    <a href="<%=LS.General.PathPrefix()%>asset.aspx?AssetID=<%=HttpUtility.HtmlEncode(host.AssetId)%>" class="popup" rel="<%=HttpUtility.HtmlEncode(host.AssetId)%>"><span <% if (host.Guests.Count > 0) { %>style="font-weight: bold;"<% } %>><%=HttpUtility.HtmlEncode(host.Name)%></span>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(host.Guests.Count)%>)</span></a>
                                    
                                    <% if (host.Guests.Count > 0) { %>
                                        <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                            <% for (int j = 0; j < host.Guests.Count; j++) { %>
                                                <div class="citrixguest">
                                                    <img src="<%=LS.General.PathPrefix()%>images/<%=(hostIndex + 1 == pool.Hosts.Count && sharedStorages.Count == 0 && pool.Networks.Count == 0 && pool.VirtualDiskImages.Count == 0 && pool.Templates.Count == 0) ? "blank.png" : "ar4.gif"%>" align="absbottom" width="16" height="16"/> 
                                                    <img src="<%=LS.General.PathPrefix()%>images/ar<%= (j+1 == host.Guests.Count && localStorage.Count == 0) ? "3" : "1" %>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                    <img src="<%=LS.General.PathPrefix()%>images/<%= HttpUtility.HtmlEncode(host.Guests[j].Icon) %>" align="absbottom" width="16" height="16"/>
                                                    <a href="<%=LS.General.PathPrefix()%>asset.aspx?AssetID=<%=HttpUtility.HtmlEncode(host.Guests[j].AssetId)%>" rel="<%=HttpUtility.HtmlEncode(host.Guests[j].AssetId)%>" class="popup"><%=HttpUtility.HtmlEncode(host.Guests[j].Name)%></a>
                                                </div>
                                            <% } %>
                                        </div>
                                    <% } %>

                                    <% if (localStorage.Count > 0) { %>
                                        <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                            <% for (int j = 0; j < localStorage.Count; j++) { %>
                                                <div class="citrixstorage">
                                                    <img src="<%=LS.General.PathPrefix()%>images/<%=(hostIndex + 1 == pool.Hosts.Count && sharedStorages.Count == 0 && pool.Networks.Count == 0 && pool.VirtualDiskImages.Count == 0 && pool.Templates.Count == 0) ? "blank.png" : "ar4.gif"%>" align="absbottom" width="16" height="16"/> 
                                                    <img src="<%=LS.General.PathPrefix()%>images/ar<%= (j + 1 == localStorage.Count) ? "3" : "1"%>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                    <img src="<%=LS.General.PathPrefix()%>images/CitrixStorage16.png" align="absbottom" width="16" height="16"/>
                                                    <span><%=HttpUtility.HtmlEncode(localStorage[j].Name)%></span>
                                                </div>
                                            <% } %>
                                        </div>
                                    <% } %>
                                </div>
                            <% } %>
                        </div>
                        <% if (pool.Networks.Count > 0) { %>
                            <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                                <div class="citrixpoolnetworks">
                                    <img src="images/ar3.gif" width="16" height="16" align="absbottom"/>   
                                    <% if (DefaultExpanded) { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                                    <% } else { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                                    <% } %>
                                    <img src="<%=LS.General.PathPrefix()%>images/CitrixNetwork_2_16.png" width="16" height="16" align="absbottom"/>
                                    <span><b>Networks</b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(pool.Networks.Count)%>)</span></span>
                                    <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                        <% for (int i = 0; i < pool.Networks.Count; i++) { %>
                                            <div class="citrixnetwork">
                                                <img src="<%=LS.General.PathPrefix()%>images/<%=(pool.VirtualDiskImages.Count == 0 && pool.Templates.Count == 0) ? "blank.png" : "ar4.gif"%>" align="absbottom" width="16" height="16"/> 
                                                <img src="<%=LS.General.PathPrefix()%>images/ar<%= (i + 1 == pool.Networks.Count) ? "3" : "1"%>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                <img src="<%=LS.General.PathPrefix()%>images/CitrixNetwork16.png" align="absbottom" width="16" height="16"/>
                                                <a href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50citrixnetworkinterfaces&amp;@networkid=<%=HttpUtility.HtmlEncode(pool.Networks[i].NetworkId)%>&amp;title=Network%20interfaces%20of%20network:%20<%=HttpUtility.UrlEncode(pool.Networks[i].Name)%>"><%=HttpUtility.HtmlEncode(pool.Networks[i].Name)%></a>
                                            </div>
                                        <% } %>
                                    </div>
                                </div>
                            </div>
                        <% } %>
                        <% if (sharedStorages.Count > 0) { %>
                            <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                                <div class="citrixpoolstorages">
                                    <img src="images/ar<%= pool.Networks.Count == 0 ? "3" : "1" %>.gif" width="16" height="16" align="absbottom"/>
                                    <% if (DefaultExpanded) { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                                    <% } else { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                                    <% } %>
                                    <img src="<%=LS.General.PathPrefix()%>images/diskpartition.png" width="16" height="16" align="absbottom"/>
                                    <span><b>Shared storages</b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(sharedStorages.Count)%>)</span></span>
                                    <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                        <% for (int i = 0; i < sharedStorages.Count; i++) { %>
                                            <div class="citrixstorage">
                                                <img src="<%=LS.General.PathPrefix()%>images/<%=(pool.Networks.Count == 0 && pool.VirtualDiskImages.Count == 0 && pool.Templates.Count == 0) ? "blank.png" : "ar4.gif"%>" align="absbottom" width="16" height="16"/> 
                                                <img src="<%=LS.General.PathPrefix()%>images/ar<%= (i+1 == sharedStorages.Count) ? "3" : "1"%>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                <img src="<%=LS.General.PathPrefix()%>images/CitrixStorage16.png" align="absbottom" width="16" height="16"/>
                                                <span><%=HttpUtility.HtmlEncode(sharedStorages[i])%></span>
                                            </div>
                                        <% } %>
                                    </div>
                               </div>
                            </div>
                        <% } %>
                        <% if (pool.VirtualDiskImages.Count > 0) { %>
                            <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                                <div class="citrixpooldiskimages">
                                    <img src="images/ar3.gif" width="16" height="16" align="absbottom"/>   
                                    <% if (DefaultExpanded) { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                                    <% } else { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                                    <% } %>
                                    <img src="<%=LS.General.PathPrefix()%>images/diskpartition_red.png" width="16" height="16" align="absbottom"/>
                                    <span><b>Virtual Disk Images</b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(pool.VirtualDiskImages.Count)%>)</span></span>
                                    <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                        <% for (int i = 0; i < pool.VirtualDiskImages.Count; i++) { %>
                                            <div class="citrixdiskimage">
                                                <img src="<%=LS.General.PathPrefix()%>images/<%=pool.Templates.Count == 0 ? "blank.png" : "ar4.gif"%>" align="absbottom" width="16" height="16"/> 
                                                <img src="<%=LS.General.PathPrefix()%>images/ar<%= (i+1 == pool.VirtualDiskImages.Count) ? "3" : "1"%>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                <img src="<%=LS.General.PathPrefix()%>images/CitrixVDI16.png" align="absbottom" width="16" height="16"/>
                                                <span><%=HttpUtility.HtmlEncode(pool.VirtualDiskImages[i].Name)%></span>
                                            </div>
                                        <% } %>
                                    </div>
                                </div>
                            </div>
                        <% } %>
                        <% if (pool.Templates.Count > 0) { %>
                            <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                                <div class="citrixpooltemplates">
                                    <img src="images/ar3.gif" width="16" height="16" align="absbottom"/>   
                                    <% if (DefaultExpanded) { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                                    <% } else { %>
                                        <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                                    <% } %>
                                    <img src="<%=LS.General.PathPrefix()%>images/Template.png" width="16" height="16" align="absbottom"/>
                                    <span><b>Templates</b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(pool.Templates.Count)%>)</span></span>
                                    <div style="<% if (!DefaultExpanded) { %>display: none;<% } %>">
                                        <% for (int i = 0; i < pool.Templates.Count; i++) { %>
                                            <div class="citrixtemplate">
                                                <img src="<%=LS.General.PathPrefix()%>images/blank.png" align="absbottom" width="16" height="16"/> 
                                                <img src="<%=LS.General.PathPrefix()%>images/ar<%= (i+1 == pool.Templates.Count) ? "3" : "1"%>.gif" align="absbottom" width="16" height="16" style="margin-left: 2px;"/>
                                                <img src="<%=LS.General.PathPrefix()%>images/Template.png" align="absbottom" width="16" height="16"/>
                                                <span><%=HttpUtility.HtmlEncode(pool.Templates[i].Name)%></span>
                                            </div>
                                        <% } %>
                                    </div>
                                </div>
                            </div>
                        <% } %>
                    </div>
                <% } %>
                <% if (HostsWithNoPool.Count > 0) { %>
                    <br class="clear"/>
                    <div class="citrixpool">
                        <% if (DefaultExpanded) { %>
                            <img src="<%=LS.General.PathPrefix()%>images/collapse.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="0">
                        <% } else { %>
                            <img src="<%=LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" class="collapsecitrixpool" data-collapsed="1">
                        <% } %>
                        <img src="<%=LS.General.PathPrefix()%>images/XenServer_Pool16.png" width="16" height="16" align="absbottom">
                        <span><b>No pool scanned</b>&nbsp;<span class="lg">(<%=HttpUtility.HtmlEncode(HostsWithNoPool.Count)%>)</span></span>
                        <div style="margin-left: 2px; <% if (!DefaultExpanded) { %>display: none;<% } %>">
                            <% for (int i = 0; i < HostsWithNoPool.Count; i++) { %>
                                <div class="citrixhost">
                                    <img src="images/ar<%= i+1 == HostsWithNoPool.Count ? "3" : "1" %>.gif" width="16" height="16" align="absbottom"/>
                                    <img src="images/ar2_small.gif" width="9" height="9" />
                                    <img src="<%=LS.General.PathPrefix()%>images/XENserver1_16.png" width="16" height="16" align="absbottom"/>
                                    <a href="<%=LS.General.PathPrefix()%>asset.aspx?AssetID=<%=HttpUtility.HtmlEncode(HostsWithNoPool[i].AssetId)%>" class="popup" rel="<%=HttpUtility.HtmlEncode(HostsWithNoPool[i].AssetId)%>"><%=HttpUtility.HtmlEncode(HostsWithNoPool[i].Name)%></a>
                                </div>
                            <% } %>
                        </div>
                    </div>
                <% } %>
            <% } %>
            <div style="margin-bottom: 15px;"></div>
        </div>
    </form>
</div>

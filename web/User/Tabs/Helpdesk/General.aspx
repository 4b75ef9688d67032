<%@ Page Title="" Language="C#" MasterPageFile="../../../Dialog.Master" AutoEventWireup="true" CodeBehind="General.aspx.cs" Inherits="User_Tabs_Helpdesk_General" %>
<%@ Import Namespace="LS.Controllers" %>
<%@ Import Namespace="LS.Enums" %>

<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
<div data-parent-id="<%: (int)HelpdeskUserDataType.Identification %>" data-id="<%: (int)HelpdeskUserDataType.HelpdeskInformation %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<% =LS.General.PathPrefix() %>images/<%: HelpdeskUserDataTypeMethods.GetIcon(HelpdeskUserDataType.HelpdeskInformation)%>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Helpdesk Information
    </div>
    
    <table class="wrapa" cellspacing="0" cellpadding="2" border="0" id="hduseredittbl">
        <tbody>
            <tr>
                <% if (HdUserData.Rows.Count == 0) { %>
                    <td valign="top">
                        <table>
                            <tr>
                                <td>
                                    <%if (Editing) { %>
                                        <a href="#" class="btn" id="makehduser">Make helpdesk user</a>    
                                    <%} else { %>
                                        No helpdesk user information found.  
                                    <%} %>
                                    
                                </td>
                            </tr>
                        </table>
                    </td>
                <% } %>
                <td valign="top" class="ishduser" <% if (HdUserData.Rows.Count == 0) { %>style="display: none;"<%} %>>
                    <table width="100%" cellspacing="0" cellpadding="2" border="0">
                        <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["name"].ToString() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Name:</strong>&nbsp;</td>
                               <td align="left" class="stippel">
                                   <%if (Editing) { %>
                                        <input id="name" name="name" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["name"] %>" class="stylish"/>
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["name"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="namelock" id="namelock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["nameLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                        <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["description"].ToString() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Description:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <textarea rows="3" id="description" name="description" class="stylish"><%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["description"] %></textarea>
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["description"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="descriptionlock" id="descriptionlock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["descriptionLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                        <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["company"].ToString() != "")) { %>
                             <tr>
                               <td width="90" align="right" valign="top"><strong>Company:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <input id="company" name="company" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["company"] %>" class="stylish"/>   
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["company"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="companylock" id="companylock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                         <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["department"].ToString() != "")) { %>
                                 <tr>
                                   <td align="right" valign="top"><strong>Department:</strong>&nbsp;</td>
                                   <td align="left" class="stippel" style="white-space: wrap; max-width:300px">
                                       <%if (Editing) { %>
                                            <textarea rows="3" id="department" name="department" class="stylish"><%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["department"] %></textarea>
                                        <%} else { %>
                                            <%: HdUserData.Rows[0]["department"] %>
                                        <%} %>
                                   </td>
                                   <% if (Editing) { %>
                                        <td valign="top">
                                            <input name="departmentlock" id="departmentlock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["departmentLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                            <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                        </td>
                                    <%} %>
                                 </tr>
                             <%} %>
                         <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["info"].ToString() != "")) { %>
                                 <tr>
                                   <td align="right" valign="top"><strong>Info:</strong>&nbsp;</td>
                                   <td align="left" class="stippel" style="white-space: wrap; max-width:300px">
                                       <%if (Editing) { %>
                                            <textarea rows="3" id="info" name="info" class="stylish"><%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["info"] %></textarea>
                                        <%} else { %>
                                            <%: HdUserData.Rows[0]["info"] %>
                                        <%} %>
                                   </td>
                                 </tr>
                             <%} %>
                        </table>
                        <br/>
                        <br/>
                    </td>
                    <td valign="top" class="stipleft ishduser" <% if (HdUserData.Rows.Count == 0) { %>style="display: none;"<%} %>>
                        <table width="100%" cellspacing="0" cellpadding="2" border="0">
                            <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["email"].ToString() != "")) { %>
                                <tr>
                                    <td align="right" valign="top"><strong>E-mail:</strong>&nbsp;</td>
                                    <td align="left" class="stippel">
                                        <%if (Editing) { %>
                                            <input id="email" name="email" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["email"] %>" class="stylish"/>   
                                        <%} else { %>
                                            <a href="mailto:<%: HdUserData.Rows[0]["email"]%>"><%: HdUserData.Rows[0]["email"]%></a>
                                        <%} %>
                                    </td>
                                    <% if (Editing) { %>
                                        <td valign="top">
                                            <input name="emaillock" id="emaillock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["emailLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                            <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                        </td>
                                    <%} %>
                                </tr>
                            <%} %>
                             <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["address"].ToString().Trim() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Address:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <textarea rows="3" id="address" name="address" class="stylish"><%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["address"] %></textarea> 
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["address"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="addresslock" id="addresslock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["addressLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                             <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["telephone"].ToString() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Telephone:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <input id="telephone" name="telephone" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["telephone"] %>" class="stylish"/>   
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["telephone"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="telephonelock" id="telephonelock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["telephoneLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                             <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["mobile"].ToString() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Mobile:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <input id="mobile" name="mobile" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["mobile"] %>" class="stylish"/>   
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["mobile"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="mobilelock" id="mobilelock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["mobileLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                             <% if (Editing || (HdUserData.Rows.Count > 0 && HdUserData.Rows[0]["fax"].ToString() != "")) { %>
                             <tr>
                               <td align="right" valign="top"><strong>Fax:</strong>&nbsp;</td>
                               <td align="left" class="stippel" style="white-space: wrap;max-width:300px">
                                   <%if (Editing) { %>
                                        <input id="fax" name="fax" value="<%: HdUserData.Rows.Count == 0 ? "" : HdUserData.Rows[0]["fax"] %>" class="stylish"/>   
                                    <%} else { %>
                                        <%: HdUserData.Rows[0]["fax"] %>
                                    <%} %>
                               </td>
                               <% if (Editing) { %>
                                    <td valign="top">
                                        <input name="faxlock" id="faxlock" type="checkbox" style="float: left;" <%try { if (HdUserData.Rows.Count > 0 && (bool)HdUserData.Rows[0]["faxLock"]) {%> checked="checked" <%}} catch  (Exception) {} %>  />
                                        <img src="<% =LS.General.PathPrefix() %>images/lockedit.png" title="Lock against scanning" width="16" height="16" style="float: left;" />
                                    </td>
                                <%} %>
                             </tr>
                             <%} %>
                        </table>
                    <br />
                    <br />
                </td>
            </tr>
        </tbody>
    </table>
    
    
    <% if (Tickets.Rows.Count > 0) { %>
        <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;">
            <img src="<% =LS.General.PathPrefix() %>images/layers-stack.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
            Tickets <span style="font-weight: normal;">(<%: Tickets.Rows.Count %>)</span>
        </div>  
        <div id="ticketstablediv" style="position: relative;"></div>  
        <div style="max-height: 300px; overflow: auto; position: relative;">
            <table id="ticketstable" border="0" cellpadding="2" cellspacing="0"  style="margin-top: 22px;">
            <thead style="display: none;">
                <tr>
                    <th data-index="0" class="tblcell">&nbsp;</th>
                    <th data-index="1" class="tblcell">Created</th>
                    <th data-index="2" class="tblcell">ID</th>
                    <th data-index="3" class="tblcell">Subject</th>
                    <th data-index="4" class="tblcell">Type</th>
                    <th data-index="5" class="tblcell">State</th>
                    <th data-index="6" class="tblcell">&nbsp;</th>
                </tr>
            </thead>
            <tbody>
                <% foreach (DataRow dr in Tickets.Rows)
                   {%>
                    <tr>
                        <td class="lef"><img src="<% =LS.General.PathPrefix() %>images/startnew16.png"/></td>
                        <td class="lef" style="white-space: nowrap;"><%= ((DateTime)dr["date"]).ToString(LS.User.Current().DateTimeFormat) %></td>
                        <td class="lef" style="white-space: nowrap;"><%= dr["ticketid"] %></td>
                        <td class="lef" style="white-space: nowrap;">
                            <a class="popup" rel="hdi||<%= dr["ticketid"] %>" href="<% =LS.General.PathPrefix() %>helpdesk/ticket.aspx?tid=<%= dr["ticketid"] %>"><%: dr["subject"] %></a>
                        </td>
                        <td class="lef" style="white-space: nowrap; color:" ><img align="absbottom" alt="" src="<% =LS.General.PathPrefix() %>helpdesk/icons/<%= CacheController.GetItemFromCache(LS.Enums.CacheItem.HelpdeskTicketTypes, LS.Enums.TranslationAttribute.IconUrl, dr["tickettypeid"].ToString())%>"/>&nbsp;<%: CacheController.GetItemFromCache(LS.Enums.CacheItem.HelpdeskTicketTypes, LS.Enums.TranslationAttribute.Name, dr["tickettypeid"].ToString())%></td>
                        <td class="lef" style="white-space: nowrap;"><span style="border-radius: 6px; padding: 2px 5px; background-color: <%= CacheController.GetItemFromCache(LS.Enums.CacheItem.HelpdeskTicketStates, LS.Enums.TranslationAttribute.Color, dr["ticketstateid"].ToString())%>; font-weight: bold; color: white; box-shadow: 2px 2px 6px #bbb; margin: 0px 6px 6px 0px;"><%: CacheController.GetItemFromCache(LS.Enums.CacheItem.HelpdeskTicketStates, LS.Enums.TranslationAttribute.Name, dr["ticketstateid"].ToString())%></span></td>
                        <td class="lef" style="width: 100%;"></td>
                    </tr>    
                <%} %>
            </tbody>
        </table>
        </div>
    <%} %>
</div>
</asp:Content>

<%@ Page Language="C#" EnableViewState="false" %>
<%-- The user page's left navigation (user.aspx executes it with the user's tab parameters, existsindatabase=1 for a user
     that the directory scan stored, islocaluser=1 for a computer's local user, hduserid his helpdesk user): the user
     options, the ids that user.aspx's script answers (#saveUserChanges, #deleteuser). --%>
<% string prefix = LS.General.PathPrefix();
   LS.User current = LS.User.Current();
   string user = "user.aspx?username=" + HttpUtility.UrlEncode(Request["username"]) + "&userdomain=" + HttpUtility.UrlEncode(Request["userdomain"])
       + "&email=" + HttpUtility.UrlEncode(Request["email"]) + "&upn=" + HttpUtility.UrlEncode(Request["upn"]);
   int hdUserId; int.TryParse(Request["hduserid"], out hdUserId);
   var options = new System.Collections.ArrayList();   // icon, link, id, text
   if (current.IsInRole(LS.Enums.Permission.EditUsers)) {
       if (Request["edit"] == "1") {
           options.Add(new[] { "save.png", "#", "saveUserChanges", "Save" });
           options.Add(new[] { "return.png", prefix + user, null, "Back" });
       } else {
           options.Add(new[] { "edit.png", prefix + user + "&edit=1", null, "Edit" });
           if (Request["existsindatabase"] == "1") options.Add(new[] { "delete.png", "#", "deleteuser", "Delete" });
       }
   }
   if (hdUserId > 0 && current.IsAgent()) options.Add(new[] { "startnew16.png", prefix + "helpdesk/NewTicket.aspx?uid=" + hdUserId, null, "Create new ticket" }); %>
<table width="100%" border="0" cellspacing="0" cellpadding="1">
<% if (options.Count > 0) { %>
    <tr><td class="tabheader">User options</td></tr>
    <tr>
        <td bgcolor="#FFFFFF">
            <table id="useroptions" width="100%" border="0" cellpadding="1" cellspacing="0">
<% foreach (string[] option in options) { %>
                <tr>
                    <td align="center" valign="middle"><img src="<%= prefix %>images/<%= option[0] %>" width="16" height="16" hspace="1" alt=""/></td>
                    <td width="100%" align="left" class="stippel"><a href="<%: option[1] %>"<% if (option[2] != null) { %> id="<%= option[2] %>"<% } %> class="clicklink"><%= option[3] %></a></td>
                </tr>
<% } %>
            </table>
        </td>
    </tr>
<% } %>
</table>

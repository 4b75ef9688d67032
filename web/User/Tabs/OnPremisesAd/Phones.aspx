<%@ Page Inherits="User_Tabs_OnPremisesAd_Phones" Language="C#" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="System.Data" %>

<div data-parent-id="<%=(int)OnPremisesAdCategories.UserData %>" data-id="<%=(int)OnPremisesAdUserDataType.Phone %>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=LS.General.PathPrefix() %>images/<%: LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(OnPremisesAdUserDataType.Phone) %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Phone Information
        <span id="lastuserscan" class="lastuserscan">
            <% if (AdUser != null && AdUser.LastChanged != null)
               { %>
            &nbsp;-&nbsp;
	                Last scan attempt:&nbsp;<%=AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat) %>
            <% } %>
        </span>
    </div>
    <% if (PhoneList.Count > 0)
       { %>
            <div class="inline-block tabTable">
                <% foreach (Tuple<string, AdPropertyType> item in PhoneTypes)
                   {
                       var listItems = PhoneList.Where(p => p.Type == item.Item2).ToList();
                       string headerValue = listItems.Count == 1 ? item.Item1 : listItems.Count + " " + item.Item1;
                
                       string dataString = listItems.Count == 0 ? "&nbsp;" : string.Join("<br/>", listItems.Select(p =>
                       {
                           string value = !string.IsNullOrEmpty(p.TranslatedValue) ? p.TranslatedValue : p.Value;

                           if (!string.IsNullOrEmpty(p.EntryAttribute) && CallToType.Contains(p.Type))
                               return MakeCallTo(value);

                           return System.Web.HttpUtility.HtmlEncode(value);
                       })); %>
                    <div class="tabTableCellLine">
                        <div class="tabTablePropertyName"><%=headerValue %>:</div>
                        <div class="tabTablePropertyValue"><%=dataString %></div>
                    </div>
                <% } %>
            </div>
    <% } %>
</div>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EventFilter.aspx.cs" Inherits="Controls_eventfilter" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Xml.Linq" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

<script type="text/javascript">
    

          $(document).ready(function() {

    $('#WTitle<%= TabControlID %>', window.top.document).text(" <%: title %>");
    var teller<%= TabControlID %> =  $("#filtertable<%= TabControlID %> tr").length - 1;    
     

   $(document).off("change", "#filtertable<%= TabControlID %> select.selector");
    $(document).on("change", "#filtertable<%= TabControlID %> select.selector", function(event) {

        event.preventDefault();
        if ($(this).val() == "3") {
            var text = $(this).closest("tr").find(".filter");
            var appender = $("<select style='width:135px;' class='filter' name='" + text.attr("name") + "'><option value='1'>Error</option><option value='2'>Warning</option><option value='3'>Information</option><option value='4'>FailureAudit</option><option value='5'>SuccessAudit</option></select>");
            text.parent().html(appender);
        }else if($(this).val() == "4") {
            var text = $(this).closest("tr").find(".filter");
            var appender = "<select class='filter' name='" + text.attr("name") + "' style='width:135px;'><% foreach (DataRow logfile in ntlogfiles.Rows) { %><option value='<%: logfile["LogfileID"] %>' ><%: logfile["Logfile"] %></option><% } %></select>";
            text.parent().html(appender);

        }else if($(this).val() == "5") {
            var text = $(this).closest("tr").find(".filter");
            var appender = "<select class='filter' name='" + text.attr("name") + "' style='width:135px;'><% foreach (DataRow source in sources.Rows) { %><option value='<%: source["SourcenameID"] %>' ><%: source["Sourcename"] %></option><% } %></select>";
            text.parent().html(appender);

        }
        
        else if($(this).val() == "9"){
                        var text = $(this).closest("tr").find(".filter");
            var appender = "<select class='filter' name='" + text.attr("name") + "' style='width:135px;'><% foreach (DataRow role in domainroles.Rows) { %><option value='<%: role["Domainrole"] %>' ><%: role["Domainrolename"] %></option><% } %></select>";
            text.parent().html(appender);

    } else {
            var selev = $(this).closest("tr").find(".filter");
            var appender = $("<input type='text' style='width:135px;' class='filter' name='" + selev.attr("name") + "' />");
            selev.parent().html(appender);
        }
    });
  

    //removerow
    $(document).off("click", "#filtertable<%= TabControlID %> a.table-action-deletelink");
    $(document).on("click", "#filtertable<%= TabControlID %> a.table-action-deletelink",function (event) {
        event.preventDefault();

       
        $(this).closest("tr").remove();

    });


    //ADD

    $(document).off("click", "#Addfilter<%= TabControlID %>");
    $(document).on("click", "#Addfilter<%= TabControlID %>", function (event) {
        event.preventDefault();
        var table = $("#filtertable<%= TabControlID %>");
        teller<%= TabControlID %>++;

        var newrow = $("#filtertable<%= TabControlID %> tr.dummy").clone();
        //adjust ids and classes
        newrow.removeClass("dummy");
        $("select.selector", newrow).attr("name", "selec" + teller<%= TabControlID %>);
        $("select.operator", newrow).attr("name", "oper" + teller<%= TabControlID %>);
        $("input.filter", newrow).attr("name", "filter" + teller<%= TabControlID %>);

        table.append(newrow);


        //set #rows

        $(this).closest("form").find("#nrFilters").attr("value", teller<%= TabControlID %>);

    });
          });

</script>
<form id="WidgetForm" runat="server" target="frmwidget">
<div class="dragbox-content" style="padding: 0;">
    <div class="editpanel" style="display: none;padding:6px;">
        <a href="#" id="Addfilter<%= TabControlID %>" class="btn"><img src="images/plus.png" width="11" height="11" /> Add filter</a>&nbsp;
         <asp:Button CssClass="widgetssavebutton" ID="save" runat="server" />     
        
          <table cellpadding="2" id="filtertable<%= TabControlID %>">
            <tr class="dummy">
                <td>
                    <select class="selector">
                        <option value="1">Computer</option>
                        <option value="2">EventID</option>
                        <option value="3">Eventtype</option>
                        <option value="4">Logfile</option>
                        <option value="5">Source</option>
                        <option value="6">User</option>
                        <option value="7">Domain</option>
                        <option value="8">Message</option>
                        <option value="9">Domain role</option>
                    </select>
                </td>
                <td><select class="operator">
                        <option value="1">Equal</option>
                        <option value="2">Not Equal</option>
                        <option value="3">Like</option>
                        <option value="4">Not Like</option>
                    </select>
                </td>
                <td style=""><input type="text" class="filter" /></td>
                <td style="text-align: center;"><a href="#" class="table-action-deletelink"><img src="images/delete16.png"></a></td>
        </tr>
<%
    int count = 0;
    foreach (XElement filter in filters.Elements()) {
        count++;
%>
               <tr>
                <td>
                    <select name="selec<%= count %>" class="selector">
                        <option value="1" <% if (filter.Element("selector").Value == "1") { %>selected="selected"<% } %>>Computer</option>
                        <option value="2" <% if (filter.Element("selector").Value == "2") { %>selected="selected"<% } %>>EventID</option>
                        <option value="3" <% if (filter.Element("selector").Value == "3") { %>selected="selected"<% } %>>Eventtype</option>
                        <option value="4" <% if (filter.Element("selector").Value == "4") { %>selected="selected"<% } %>>Logfile</option>
                        <option value="5" <% if (filter.Element("selector").Value == "5") { %>selected="selected"<% } %>>Source</option>
                        <option value="6" <% if (filter.Element("selector").Value == "6") { %>selected="selected"<% } %>>User</option>
                        <option value="7" <% if (filter.Element("selector").Value == "7") { %>selected="selected"<% } %>>Domain</option>
                        <option value="8" <% if (filter.Element("selector").Value == "8") { %>selected="selected"<% } %>>Message</option>
                        <option value="9" <% if (filter.Element("selector").Value == "9") { %>selected="selected"<% } %>>Domain role</option>
                    </select>
                </td>
                <td><select name="oper<%= count %>" class="operator">
                        <option value="1" <% if (filter.Element("operator").Value == "1") { %>selected="selected"<% } %>>Equal</option>
                        <option value="2" <% if (filter.Element("operator").Value == "2") { %>selected="selected"<% } %>>Not Equal</option>
                        <option value="3" <% if (filter.Element("operator").Value == "3") { %>selected="selected"<% } %>>Like</option>
                        <option value="4" <% if (filter.Element("operator").Value == "4") { %>selected="selected"<% } %>>Not Like</option>
                    </select>
                </td>
                <td style="">
                    <% if (filter.Element("selector").Value == "3") { %>
                    <select class='filter' name='filter<%= count %>' style='width:135px;'>
                        <option value='1' <% if (filter.Element("filter").Value == "1") { %>selected="selected"<% } %> >Error</option>
                        <option value='2' <% if (filter.Element("filter").Value == "2") { %>selected="selected"<% } %> >Warning</option>
                        <option value='3' <% if (filter.Element("filter").Value == "3") { %>selected="selected"<% } %> >Information</option>
                        <option value='4' <% if (filter.Element("filter").Value == "4") { %>selected="selected"<% } %> >FailureAudit</option>
                        <option value='5' <% if (filter.Element("filter").Value == "5") { %>selected="selected"<% } %> >SuccessAudit</option>
                    </select>
                    <% } else if (filter.Element("selector").Value == "4") { %>
                        <select class='filter' name='filter<%= count %>' style='width:135px;'>
                        <% foreach (DataRow logfile in ntlogfiles.Rows) { %>
                            <option value='<%: logfile["LogfileID"] %>' <% if (filter.Element("filter").Value == logfile["LogfileID"].ToString()) { %>selected="selected"<% } %> ><%: logfile["Logfile"] %></option>
                        <% } %>
                        </select>
                        
                      <% } else if (filter.Element("selector").Value == "5") { %>
                       <select class='filter' name='filter<%= count %>' style='width:135px;'>
                        <% foreach (DataRow source in sources.Rows) { %>
                            <option value='<%: source["SourcenameID"] %>' <% if (filter.Element("filter").Value == source["SourcenameID"].ToString()) { %>selected="selected"<% } %> ><%: source["Sourcename"] %></option>
                        <% } %>
                        </select>
                             
                        <% } else if (filter.Element("selector").Value == "9") { %>  
                        <select class='filter' name='filter<%= count %>' style='width:135px;'>
                        <% foreach (DataRow role in domainroles.Rows) { %>
                            <option value='<%: role["Domainrole"] %>' <% if (filter.Element("filter").Value == role["Domainrole"].ToString()) { %>selected="selected"<% } %> ><%: role["Domainrolename"] %></option>
                        <% } %>
                        </select>
                    <% } else { %>
                    <input type="text" class="filter" style='width:135px;' name="filter<%= count %>" value="<%: filter.Element("filter").Value %>" />
                    <% } %>
                    

                </td>
                <td style="text-align: center;"><a href="#" class="table-action-deletelink"><img src="images/delete16.png"></a></td>
        </tr>
            

<% } %>
        

    </table>
        
         <asp:TextBox type="hidden" ID="nrFilters" name="nrFilters" runat="server" />
        
        
    <table cellpadding="2" cellspacing="0">
           <tr>
            <td>Widget title: </td>
            <td><asp:TextBox Width="100%" ID="txttitle" runat="server" /></td>
        </tr>
        <tr>
            <td>Last X days: </td>
            <td><asp:TextBox Width="100%" ID="txtdays" CssClass="digits required" style="width:40px;" runat="server" /></td>
        </tr>

        <tr>
            <td>Height (px): </td>
            <td><asp:TextBox Width="100%" ID="txtheight" style="width:40px;" runat="server" /></td>
        </tr>   
        <tr>
            <td>Number of rows: </td>
            <td><asp:TextBox Width="100%" CssClass="digits" MaxLength="3" ID="txttop" style="width:40px;" runat="server" /></td>
        </tr>  
           
  </table>
         <div class='verror' style='float:left;width: 100%'></div>
    </div>
<%
    int rowIndex;
    string lastAsset, lastSource;
    if (result.Rows.Count != 0) {
%>

    <div style="height: <%= height %>px;overflow-y: scroll;width:100%;" >
   
    <%
        rowIndex = 0;
        lastAsset = "";
        lastSource = "";
        foreach (DataRow row in result.Rows) {
            if (lastAsset != row["Assetid"].ToString() || lastSource != row["Sourcename"].ToString()) {
                rowIndex = 0;
    %>
                <div class="eventheader">
                    <a class="popup" rel="<%= row["AssetID"] %>" href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%= row["AssetID"] %>"><%: row["AssetName"] %></a> - <%: LS.General.FixSourcename(row["Sourcename"].ToString()) %>
                </div>
              <% } %>
              <div class="eventheaderchild<% if (rowIndex % 2 == 0) { %> even<% } %>">
                <div><img src="images/<%: LS.General.getEventIcon(row["Eventtype"]) %>" width="10" height="10"/></div>
                <div style="float:left;border-right:1px dotted #999999;padding-right:4px;"><%= ((DateTime)row["TimeGenerated"]).ToString(LS.User.Current().DateTimeFormat) %></div>
                <div style="float:left;border-right:1px dotted #999999;padding-left:4px;padding-right:4px;"><%: row["eventcode"] %></div>
                <div style="float:none;text-overflow:ellipsis;overflow:hidden;white-space:nowrap;height:18px;padding-left:4px;" title="<%: row["Message"] %>"><%: row["Message"] %></div>           
                <%
                    rowIndex++;
                    lastAsset = row["AssetID"].ToString();
                    lastSource = row["Sourcename"].ToString();
                %>
            </div>
        <% } %>


    </div>

<% } else { %>
    <div class="Widget_noresults" style="padding:8px;">
        <p>No events found!!!</p>
    </div>
<% } %>
</div>
</form>

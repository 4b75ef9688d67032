<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HeaderExample.aspx.cs" Inherits="configuration_HelpdeskLook_HeaderExample" ResponseEncoding="utf-8"
    EnableViewState="false" EnableEventValidation="false" %>

<style type="text/css">
    <% if (hdheader.Rows.Count > 0)
        {
            if (!bool.Parse(hdheader.Rows[0]["singlebg"].ToString()))
            {%>
            #examplebar
            {
                background-color: <%: hdheader.Rows[0]["colorgradient1"] %>;
                background-image: linear-gradient(to bottom, <%: hdheader.Rows[0]["colorgradient1"] %>, <%: hdheader.Rows[0]["colorgradient2"] %>);
            }
        <%} else
            { %>
            #examplebar
            {
                background-color: <%: hdheader.Rows[0]["colorbg"] %>;
            }
        <%}
        } %>
    
    #examplebar > div:first-child 
    {
        height: 76px;
    }
    
    #hdlogo
    { 
        max-height: 70px;
        padding-left: 3px;
        padding-top: 3px;
    }
    
    #hdtitle
    { 
        color: <%: hdheader.Rows[0]["colortext"] %>;
        font-size: 24px;
        float: left;
        margin-left: 10px;
        margin-top: 20px;
        text-shadow: <%: bool.Parse(hdheader.Rows[0]["nameshadow"].ToString())?"2px 1px #888888":"" %>;
        font-family: <%: hdheader.Rows[0]["font"] %>;
    }

    #userdetails
    { 
        color: inherit;
    }
    
    #hdtitle:hover 
    {
        text-decoration: none;   
    }
    
    #headertabs 
    {
        float: left; 
        width: 100%;  
        margin-top: 10px;
    }
    
    #headertabs ul 
    {
        float: left;
        list-style: none;  
        margin-top: -5px;
        padding-left: 0px;
    }
    
    #headertabs ul li
    {
        float: left;
        font-size: 12px;
        padding: 5px 10px;
        border-radius: 5px 5px 0px 0px;
        border-bottom: none;
    }

    #headertabs ul li 
    {
        cursor: pointer;
        margin-right: 1px;
    }
    
    #fastactions 
    {
        width: 100%;
        background-color: <%: hdheader.Rows[0]["selectedtabcolor"] %>;
        height: 2px;
        float: left;
        margin-top: -12px;
    }
    
    .selectabletab:hover 
    {
        text-decoration: underline;
    }
    #udetex 
    {
        margin-left: 5px;
        margin-top: -5px; 
        float: left; 
        padding: 2px 7px; 
        background: #535353;
        border-color: #333333;
        text-shadow: none; 
    }
    #udetex span {
        color: #98BCDA;
    }
</style>
<script type="text/javascript">
    $(document).on('mouseover', '.selectabletab', function () {
        $(this).css('background-color', '<%: hdheader.Rows[0]["selectedtabcolor"] %>');
        $(this).css('color', '<%: hdheader.Rows[0]["selectedtabtext"] %>');
    });
    $(document).on('mouseout', '.selectabletab', function () {
        $(this).css('background-color', '<%: hdheader.Rows[0]["tabcolor"] %>');
        $(this).css('color', '<%: hdheader.Rows[0]["tabtext"] %>');
    });
    $(document).on('click', '#userdetails', function (e) { e.preventDefault(); });
</script>
<div id="examplebar" style="background-repeat: repeat-x; height: 108px;">

    <div class="hidem" style="float:left;">
        <% if (hdlogo != "")
        { %>
            <a style="float: left;" href="<%=LS.General.PathPrefix() %>helpdesk/">
            <img id="hdlogo" border="0" src="<%=LS.General.PathPrefix() %>helpdesk/logo/<%=hdlogo %>?tt=<%=new Random().Next(0,100000) %>" alt="" style="max-height: 70px; padding-left: 3px; padding-top: 3px;">
        </a>
        <% }
       if (bool.Parse(hdheader.Rows[0]["showname"].ToString()))
        { %>
            <a id="hdtitle" href="<%=LS.General.PathPrefix() %>helpdesk/" style="color: <%: hdheader.Rows[0]["colortext"] %>; font-size: 24px; float: left; margin-left: 10px; margin-top: 20px; font-family: <%: hdheader.Rows[0]["font"] %>;"><%: hdheader.Rows[0]["name"] %></a>
        <% } %>
    </div>

    <%
        int tickets = new Random().Next(0, 100);
    %>
    <div style="float:right;padding-top:6px;padding-right:5px;">
        <img src="<%=LS.General.PathPrefix() %>Thumbnail.aspx?user=&domain=&size=22" width="22" height="22" class="avatar" style="float: left;">
        <div style="float:left;margin-left:4px;padding-top:6px;">
        <span style="color: <%: hdheader.Rows[0]["colortext"] %>;">
            <b>
                <%=tickets < 16 ? "John Doe" : tickets < 32 ? "Someone Someoneson" : tickets < 48 ? "Jane Doe" : tickets < 65 ? "Random Person" : tickets < 83 ? "Helpdesk User Y" : "Helpdesk User X"  %>
            </b>
        </span>
        <a id="udetex" class="btn" href="#" style="float: right;"><img width="18" height="18" alt="" src="<%=LS.General.PathPrefix() %>images/gearb24.png" align="absbottom"/>&nbsp;<span class="unicodefont">&#x25BE;</span></a>
        </div>
    </div>

    <div id="headertabs">
        <ul>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img align="absbottom" alt="" src="<%=LS.General.PathPrefix() %>images/widget.png" width="16" height="16"/>&nbsp;Dashboard</li>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img align="absbottom" alt="" src="<%=LS.General.PathPrefix() %>images/cards-stack.png" width="16" height="16"/>&nbsp;Knowledgebase</li>
            <li class="selectabletab" style="color: <%: hdheader.Rows[0]["tabtext"] %>; background-color: <%: hdheader.Rows[0]["tabcolor"] %>;"><img width="16" height="16" align="absbottom" alt="" src="<%=LS.General.PathPrefix() %>images/book-open-bookmark.png" width="16" height="16">&nbsp;All tickets&nbsp;(<%=tickets %>)</li>
            <li style="background-color: <%: hdheader.Rows[0]["selectedtabcolor"] %>; color: <%: hdheader.Rows[0]["selectedtabtext"] %>;"><img align="absbottom" alt="" src="<%=LS.General.PathPrefix() %>images/startnew16.png" width="16" height="16"/>&nbsp;New ticket</li>
        </ul>
    </div>

    <div id="fastactions"></div>

</div>

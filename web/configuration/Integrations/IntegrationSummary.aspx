<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="../Config.master" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" Title="" CodeBehind="IntegrationSummary.aspx.cs" Inherits="Integrations" %>



<asp:content id="ContentHead" runat="Server" contentplaceholderid="HeadContent">
<title> Ralvorix | Integrations</title>
<link rel="stylesheet" type="text/css" href="<%= LS.General.PathPrefix() %>css/Navigation.css.aspx?<%: LS.General.GetWebversion() %>" />

<script src="<%= LS.General.PathPrefix() %>js/JSON2.js?<%: LS.General.GetWebversion() %>" type="text/javascript" language="javascript"></script>
<script type="text/javascript">
    $(document).ready(function () {
        $("#navigationLeft a#integrations").addClass("active");

        function showIntegrationsWithUsability(usability) {
            // OnPremOnly
            if (usability == 1) {
                $('.usability1').show();
                $('.usability2').hide();
                $('.usability3').show();
            }
            // CloudOnly 
            else if (usability == 2) {
                $('.usability2').show();
                $('.usability1').hide();
                $('.usability3').show();
            // All 
            } else if (usability == 3) {
                $('.usability3').show();
                $('.usability1').show();
                $('.usability2').show();
            }
        }
        $("#usabilityChoice").on('change', function () {
            showIntegrationsWithUsability(this.value);
        });
    });

</script>

<style type="text/css">


.integration-cards {
  max-width: 67vw;
  padding: 0 20px;
  width: 100%; 
  display: grid;
  grid-auto-rows: 400px; 
  grid-template-columns: repeat(auto-fill, minmax(300px, 1fr)); 
  grid-gap: 2em;
  border-radius: 6px;
  padding-top: 10px;
}

.integrationCard {
    background-color: #F4F4F4;
    border-color: #D1D3D3;
    border-width: 1px;
    display: flex;
    flex-direction: column;
    width: 100%;
    min-height: 370px;
    border-radius: 3px;
    border: 0 solid #69727d;
    transition: all .25s;
    box-shadow: 0 0 10px 0 rgba(0,0,0,.15);
    text-align: left;
    position: relative;
    max-width: 45vw;
}

.integrationCard:hover {
    box-shadow: 0 0 30px 0 rgba(0,0,0,.15);
}

.integrationLogo{
  position: relative;
  display: block;
  margin-bottom: 20px;
  transition: none;
}

.integrationLogo > a > img {
  object-fit: contain;
  width: 100%;
  transition: none;
  position: relative;
  display: block;
}

.integrationTag{
    background-color: #FF5F3D;
    color: #FFFFFF;
    border-radius: 5px;
    font-size: 11px;
    margin: 20px;
    font-weight: 600;
    text-transform: uppercase;
    position: absolute;
    left: 0;
    top: 0;
    padding: 6px;
    z-index: 1;
 }

.integrationTitle{
    margin-bottom: 25px;
    line-height: 1.5em;
    height: 3em;
    margin-left:10px;
}
.integrationTitle > a {
    box-shadow: none;
    text-decoration: none;
    color: #393E46;
    font-size: 16px;
    font-weight: 700;
    white-space: unset;
}

.integrationDescription{
     margin-bottom: 25px;
     margin-left:10px;
}

.integrationLink{
    text-transform: none;
    position: absolute;
    left: 10px;
    bottom: 0;
    font-size: 12px;
    font-weight: 700;
    margin-bottom: 20px;
    display: inline-block;
    z-index: 1;
}

.integrationLink > a {
    box-shadow: none;
    text-decoration: none;
    color: #ff8a00;
}

.integration-cards > * {
  box-sizing: border-box;
}

.integrationFilterLabel{
    font-size: larger;
    font-weight: 700;
    padding-bottom:10px;
}
</style>
</asp:content>

<asp:content id="ContentMain" runat="Server" contentplaceholderid="MainContent">
    <div class="configbartop">Integration summary</div>
    <% if (!ViewModel.HasCloudConfiguration)
    { %>
        <p class="integrationCloudBanner"><% Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=" + (int)LS.Models.InfoBlocks.InfoBlockType.Static + "&static=" + LS.Models.InfoBlocks.StaticInfoBlock.IntegrationSummary.InfoBlockId); %></p>
    <% } %>

    <div class="integrationFilterLabel">
        <label for="integrationUsability" >Show integrations available in: </label>
        <select title="integrationUsability" id="usabilityChoice">
            <option value="3" selected="selected" >All</option>
            <option value="1" >On-prem</option>
            <option value="2" >Cloud</option>
        </select>
    </div>

    <div class="integration-cards">
     <% foreach(var item in ViewModel.Integrations){ %>
        <article class="integrationCard usability<%: (int)item.UsabilityStatus%>" >
            <div class="integrationTag"> <%:item.Tag%></div>
            <article class="integrationLogo cloudInfo LocalInfo"><a target="_blank" href="<%: item.DetailInformationUrl %> "title="Integration_<%:item.Title %>"><img src="<%: item.Logo%>" alt="<%: item.Title %>" /></a></article>
            <article class="integrationTitle cloudInfo LocalInfo"><a target="_blank" href="<%: item.DetailInformationUrl %>" title="Integration_<%:item.Title %>"> <p><%: item.Title %></p></a></article>
            <article class="integrationDescription"> <%: item.Description %></article>
            <div class="integrationLink cloudInfo LocalInfo"><a target="_blank" href="<%: item.DetailInformationUrl %>" title="Integration_<%:item.Title %>">Learn more</a></div>
         </article>
     <% } %>
    </div>


</asp:content>

<%@ Page Language="C#" EnableViewState="false" %>
<%-- The pins of a location's map (AssetID: the location): each asset in the location at its place, with its last user.
     Written into the page that executes it (asset.aspx, location.aspx, Map.aspx, PrintPreview.aspx) after its #map;
     deletable=1 (editing) adds the delete links and lists the assets not placed yet in #items, ChildAssetID marks one. --%>
<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetDetails);
   int locationId; int.TryParse(Request["AssetID"], out locationId);
   bool deletable = Request["deletable"] == "1";
   string prefix = LS.General.PathPrefix();
   System.Data.DataTable pins = LS.DB.ExecuteDataset(@"SELECT tblAssetRelations.RelationID, tblAssetRelations.Coordinates, tblAssets.AssetID, tblAssets.AssetName,
    tblAssets.Username, tblAssets.Userdomain, tsysAssetTypes.AssetTypeIcon16
FROM tblAssetRelations INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetRelations.ChildAssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetRelations.ParentAssetID = @locationId ORDER BY tblAssets.AssetName", LS.DB.NewDBParameter("@locationId", locationId)); %>
<div id="locationpins">
<% if (deletable) { %><div id="items"><% } %>
<% foreach (System.Data.DataRow pin in pins.Rows) {
       string[] place = (pin["Coordinates"].ToString() == "" ? "-1;-1" : pin["Coordinates"].ToString()).Split(';');
       bool placed = place[0] != "-1";
       if (placed || !deletable) continue; %>
    <div data-relation="<%= pin["RelationID"] %>" class="draggable" title="<%: pin["AssetName"] %>"><img src="<%= prefix %>images/<%: pin["AssetTypeIcon16"] %>" width="16" height="16"/><span><%: pin["AssetName"] %></span></div>
<% } %>
<% if (deletable) { %></div><% } %>
<% foreach (System.Data.DataRow pin in pins.Rows) {
       string[] place = (pin["Coordinates"].ToString() == "" ? "-1;-1" : pin["Coordinates"].ToString()).Split(';');
       if (place[0] == "-1") continue;
       bool marked = pin["AssetID"].ToString() == Request["ChildAssetID"]; %>
    <div data-left="<%: place[0] %>" data-top="<%: place[1] %>" style="position: absolute; left: <%: place[0] %>px; top: <%: place[1] %>px;<%= marked ? " border: solid 2px #f11;" : "" %> white-space: nowrap" class="ui-widget-content draggable stippel ui-draggable assetpin" data-relation="<%= pin["RelationID"] %>" title="<%: pin["AssetName"] %>"><img class="dragimg" src="<%= prefix %>images/<%: pin["AssetTypeIcon16"] %>" width="16" height="16"/><span><a class="popup" style="display:inline-block" href="<%= prefix %>asset.aspx?AssetID=<%= pin["AssetID"] %>" rel="<%= pin["AssetID"] %>"><%: pin["AssetName"] %></a><% if (deletable) { %><a href="#" title="delete" class="delmapasset" style="display:inline-block"><img alt="del" src="<%= prefix %>images/delete.png" width="10" height="10"/></a><% } %></span>
    <% if (pin["Username"].ToString() != "") { %><div class="lastlogon" style="margin-top: 2px;"><img src="<%= prefix %>thumbnail.aspx?user=<%: HttpUtility.UrlEncode(pin["Username"].ToString()) %>&domain=<%: HttpUtility.UrlEncode(pin["Userdomain"].ToString()) %>&size=16" alt="" width="16" height="16" style="border-radius: 2px;"/><a href="<%= prefix %>user.aspx?username=<%: HttpUtility.UrlEncode(pin["Username"].ToString()) %>&userdomain=<%: HttpUtility.UrlEncode(pin["Userdomain"].ToString()) %>" class="popup" rel="u||<%: pin["Userdomain"] %>||<%: pin["Username"] %>"><%: pin["Userdomain"] %>\<%: pin["Username"] %></a></div><% } %>
    </div>
<% } %>
</div>
<script type="text/javascript">
    <% foreach (System.Data.DataRow pin in pins.Rows) { %>
    if (typeof addedassets !== 'undefined') addedassets.push(['<%= pin["AssetID"] %>', '<%= HttpUtility.JavaScriptStringEncode(pin["AssetName"].ToString()) %>', '<%= HttpUtility.JavaScriptStringEncode(pin["AssetTypeIcon16"].ToString()) %>']);
    <% } %>
    $('#locationpins .assetpin').appendTo('#map');
    $('#items').insertBefore('#map');

    // sizes each pin to its name and its user
    function setAllPins() {
        $('#map .assetpin').each(function () { setSinglePin($(this)); });
    }

    // true where a new pin at left, top would lie over a pin that is there
    function collisionDetection(left, top) {
        var hit = false;
        $('#map .assetpin').each(function () {
            var pin = $(this).position();
            if (left < pin.left + $(this).outerWidth() && left + 50 > pin.left && top < pin.top + $(this).outerHeight() && top + 25 > pin.top) hit = true;
        });
        return hit;
    }

    $(document).ready(function () { if (typeof setSinglePin === 'function') setAllPins(); });
</script>

<%@ Page Language="C#" Inherits="ASP.mainmaster_menunotifications_aspx" ClassName="Markers.MainMaster_MenuNotifications" %>

<%@ Page Language="C#" Inherits="ASP.mainmaster_navbar_aspx" ClassName="Markers.MainMaster_NavBar" %>

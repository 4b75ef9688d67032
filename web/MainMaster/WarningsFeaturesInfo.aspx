<%@ Page Language="C#" Inherits="ASP.mainmaster_warningsfeaturesinfo_aspx" ClassName="Markers.MainMaster_WarningsFeaturesInfo" %>

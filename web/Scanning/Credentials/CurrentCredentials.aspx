<%@ Page Language="C#" Inherits="ASP.scanning_credentials_currentcredentials_aspx" ClassName="Markers.Scanning_Credentials_CurrentCredentials" %>

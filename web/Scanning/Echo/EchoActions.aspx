<%@ Page Language="C#" Inherits="ASP.scanning_echo_echoactions_aspx" ClassName="Markers.Scanning_Echo_EchoActions" %>

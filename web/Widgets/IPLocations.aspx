<%@ Page Language="C#" Inherits="Widgets_IPLocations" %>

<%@ Page Language="C#" Inherits="Widgets_OSOverview" %>

<%@ Page Language="C#" Inherits="Controls_note" %>

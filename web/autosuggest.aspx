<%@ Page Language="C#" Inherits="autosuggest" %>

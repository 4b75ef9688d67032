<%@ Page Language="C#" Inherits="incstandard" %>

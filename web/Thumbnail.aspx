<%@ Page language="c#" Trace="False" CompilerOptions="/optimize+" CodeBehind="Thumbnail.aspx.cs" Inherits="Thumbnail" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<% Response.Expires = 10080; %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="reportGeneralTest" EnableViewState="false" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title><%: ViewModel.Title %></title>
</head>
<body>
    <h1><%: ViewModel.Title %></h1>
    <div id="report" data-url="<%: ViewModel.Url %>"></div>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="banner.aspx.cs" Inherits="customdata_banner" EnableSessionState="ReadOnly" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<!DOCTYPE html>

<html>
    <head runat="server"><title></title></head>
    <body>
        <form id="form1" runat="server">
        <div>
            test
        </div>
        </form>
    </body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BrowserNotSupported.aspx.cs" Inherits="BrowserNotSupported" EnableViewState="false" %>

<html>
    <head>
        <title>Ralvorix - Browser not supported</title>
        <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
        <link rel="stylesheet" type="text/css" href="<%= LS.General.PathPrefix() %>css/BrowserNotSupported.css?<%: LS.General.GetWebversion(false) %>" />
    </head>
    <body>
        <div id="not-supported-error-wrapper">
            <div id="error-header-wrapper">
                <img style="margin-top: 40px;" width="232" height="40" src="<%= LS.General.PathPrefix() %>images/bigLogo.png">
                <img style="margin-top: 32px;" src="<%= LS.General.PathPrefix() %>images/browser-not-supported.png">
                <img id="header-mask" width="1903" height="96" src="<%= LS.General.PathPrefix() %>images/header-bottom-mask.png">
            </div>
            <div id="error-content-wrapper">
                <h2 class="main-text">The web browser you are using is not supported.</h2>
                <h2 class="main-text">We recommend using the latest version of:</h2>
                <div id="browser-information">
                    <div class="row">
                        <img src="<%= LS.General.PathPrefix() %>images/ChromeOs48.PNG" width="56" height="56">
                        <h2>Google Chrome</h2>
                    </div>
                    <h2 class="text-separation">
                        You can also use the latest version of one of these browsers:
                    </h2>
                    <div class="row">
                        <img class="small" src="<%= LS.General.PathPrefix() %>images/firefox-logo.png" width="50" height="52">
                        <h2 class="secondary-text">Firefox</h2>
                        <img class="small" src="<%= LS.General.PathPrefix() %>images/opera-logo.png" width="48" height="48">
                        <h2 class="secondary-text">Opera</h2>
                        <img class="small" src="<%= LS.General.PathPrefix() %>images/microsoft-edge-logo.png" width="48" height="48">
                        <h2 class="secondary-text">Microsoft Edge</h2>
                    </div>
                </div>
            </div>
        </div>
    </body>
</html>

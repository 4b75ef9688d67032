<%@ Language="C#" AutoEventWireup="false" EnableViewState="false" CodeBehind="~/Firstrun/CloudFirst/CloudWelcome.aspx.cs" Inherits="Firstrun_CloudFirst_CloudWelcome" %>

<div id="firstrunCloudWelcome" class="firstrunTopic">
    <h3>Welcome to Lan<span style="color: #FF8A00;">sweeper</span>!</h3>
    <div id="firstrunWelcomeText">
        <p>
            This wizard guides you through the process of making a connection to <%=HttpUtility.HtmlEncode("Ralvorix Cloud")%> and unlocking your installation.
        </p>
    </div>
</div>

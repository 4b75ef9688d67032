<%@ Assembly Name="LS" %>
<%@ page language="C#" autoeventwireup="true" culture="auto" uiculture="auto" codebehind="FirstRunNavigation.aspx.cs" inherits="Firstrun_FirstRunNavigation" enableViewState="false" validateRequest="true" %>


<div id="firstrunPages" data-pages="<%=Server.HtmlEncode(Pages) %>">
    <% Server.Execute(General.PathPrefix() + "Firstrun/FirstRunPages.aspx?pages=" + Pages + "&withconfig=" + (Request["classic"] == "1" || Request["classicoption"] == "1" || Request["advancedscanning"] == "1"? "1" : "0") + "&showcloudlogin=" + Request["cloudtokenfilefound"]); %>
</div>
<div class="firstrunButtons" id="firstrunButtonsNext" style="float: right;">
    <table>
        <tr>
            <td>
                <div>
                    <a href="#" class="btn" id="nextBtn" data-testid="button-firstrun-buttons-next" onmousedown="return false">Next</a>
                </div>
            </td>
        </tr>
    </table>
</div>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeploymentActions.aspx.cs" Inherits="Deployment_DeploymentActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    if (Request["action"] == "loadPackages") { %>
<script type="text/javascript">
    $(document).ready(function () {
        $("#packagesLink").addClass("active");
        window.tables["packageTbl"] = MakeConfigtablesArray("#packageTbl", "DeploymentActions.aspx", {}, "")["packageTbl"];
        $("#packageTbl").show(); // its rows have no template row that Configtable would take one row for
    });
    function showPackage(id) {
        currentPackageID = id;
        $("#packageDetails").load("DeploymentActions.aspx?action=getSteps&id=" + encodeURIComponent(id));
    }
    function loadPackagesPage(page) {
        $("#currentPackages").load("CurrentPackages.aspx?page=" + page);
    }
    $(document).off("mousedown", "#packageTbl td.pName").on("mousedown", "#packageTbl td.pName", function () { // a click edits the name in place (ConfigTable), which stops the click
        showPackage($(this).closest("tr").attr("data-packageId"));
    });
    $(document).off("click", ".actDupPackage").on("click", ".actDupPackage", function (event) {
        event.preventDefault();
        $.post("DeploymentActions.aspx?action=dupPackage", { packageID: $(this).closest("tr").attr("data-packageId") }, function (data) {
            var r = $.parseJSON(data);
            if (!r.Error) { loadPackagesPage($("#packagespage").val()); showPackage(r.AddedRows[0][0]); }
        });
    });
    $(document).off("click", "#addPackage").on("click", "#addPackage", function (event) {
        event.preventDefault();
        StandardDialog("<%= LS.General.PathPrefix() %>deployment/DeploymentActions.aspx?action=addPackage", "New package", function (data) {
            var r = $.parseJSON(data);
            if (r.Error) {
                $(".ui-dialog-buttonpane .verror").remove();
                $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror'><span class='rred'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                return false;
            }
            loadPackagesPage($("#packagespage").val());
            showPackage(r.AddedRows[0][0]);
            return true;
        });
    });
    $(document).off("click", ".prevpackagespage").on("click", ".prevpackagespage", function (event) { event.preventDefault(); loadPackagesPage(Math.max(parseInt($("#packagespage").val()) - 1, 0)); });
    $(document).off("click", ".nextpackagespage").on("click", ".nextpackagespage", function (event) { event.preventDefault(); loadPackagesPage(parseInt($("#packagespage").val()) + 1); });
</script>
<div>
    <a href="#" id="addPackage" class="btn"><img class="icon" src="<%= LS.General.PathPrefix() %>images/plus.png" />New package</a>
    <span><a href="#" class="prevpackagespage notshown">&lt;</a> <span class="packagesshown"></span> <a href="#" class="nextpackagespage notshown">&gt;</a></span>
</div>
<div id="currentPackages"><% Server.Execute("CurrentPackages.aspx?page=0"); %></div>
<% } else if (Request["action"] == "getSteps" && CurrentPackage != null) { %>
<script type="text/javascript">
    $(document).ready(function () {
        currentPackageID = <%= CurrentPackage["PackageID"] %>;
        window.tables["stepTbl"] = MakeConfigtablesArray("#stepTbl", "DeploymentActions.aspx", {}, "")["stepTbl"];
        $("#stepTbl").show(); // its rows have no template row that Configtable would take one row for
    });
    $(document).off("click", "#savePackage").on("click", "#savePackage", function (event) {
        event.preventDefault();
        $.post("DeploymentActions.aspx?action=editPackage&packageID=" + currentPackageID, $("#packageFrm :input").serialize(), function (data) {
            var r = $.parseJSON(data);
            if (r.Error) CustomAlert(r.Emsg, "Error", "error");
            else $("#packageTbl tr[data-packageId='" + currentPackageID + "'] td.pName").html(r.AddedRows[0][1]);
        });
    });
    $(document).off("click", ".stepDialog").on("click", ".stepDialog", function (event) {
        event.preventDefault();
        StandardDialog($(this).attr("href"), $(this).attr("title"), function (data) {
            var r = $.parseJSON(data);
            if (r.Error) {
                $(".ui-dialog-buttonpane .verror").remove();
                $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror'><span class='rred'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                return false;
            }
            $("#packageDetails").load("DeploymentActions.aspx?action=getSteps&id=" + currentPackageID);
            return true;
        });
    });
</script>
<div id="packageFrm" class="frmConfigPopup"><%-- a div: this block is loaded into the master's form, where a form is dropped --%>
    <table class="contentTbl">
        <tr><td>Package name</td><td><input type="text" name="PackageName" class="stylish" style="width: 300px" value="<%: CurrentPackage["PackageName"] %>" /></td></tr>
        <tr><td>Description</td><td><input type="text" name="Description" class="stylish" style="width: 300px" value="<%: CurrentPackage["Description"] %>" /></td></tr>
        <tr><td>Timeout (seconds)</td><td><input type="text" name="Timeout" class="stylish" value="<%: CurrentPackage["Timeout"] %>" /></td></tr>
        <tr><td>Run mode</td><td><select name="RunMode" class="stylish">
            <% foreach (var mode in new[] { Tuple.Create(-1, "Default"), Tuple.Create(1, "System account"), Tuple.Create(2, "Scanning credentials"), Tuple.Create(3, "Currently logged on") }) { %>
            <option value="<%= mode.Item1 %>" <%= Convert.ToInt32(CurrentPackage["RunMode"]) == mode.Item1 ? "selected" : "" %>><%= mode.Item2 %></option><% } %></select></td></tr>
        <tr><td>After deployment</td><td><select name="ShutDown" class="stylish">
            <% foreach (var mode in new[] { Tuple.Create(0, "Nothing"), Tuple.Create(1, "Shut down"), Tuple.Create(2, "Restart") }) { %>
            <option value="<%= mode.Item1 %>" <%= Convert.ToInt32(CurrentPackage["ShutDown"]) == mode.Item1 ? "selected" : "" %>><%= mode.Item2 %></option><% } %></select>
            <input type="checkbox" name="Rescan" value="true" <%= Convert.ToBoolean(CurrentPackage["Rescan"]) ? "checked" : "" %> /> Rescan</td></tr>
    </table>
    <a href="#" id="savePackage" class="btn">Save</a>
</div>
<div class="configbar">Steps</div>
<a href="<%= LS.General.PathPrefix() %>deployment/DeploymentActions.aspx?action=addStep&packageID=<%= CurrentPackage["PackageID"] %>" class="btn stepDialog" title="Add step"><img class="icon" src="<%= LS.General.PathPrefix() %>images/plus.png" />Add step</a>
<table id="stepTbl" class="configtable smallTopMargin">
    <thead><tr class="tableHeader"><th>#</th><th class="dummy"></th><th>Type</th><th>Description</th><th>Command</th><th>Conditions</th><th></th><th></th></tr></thead>
    <tbody>
        <% foreach (System.Data.DataRow step in steps.Rows) { %>
        <tr>
            <td class="lock"><%: step["StepNumber"] %></td>
            <td class="dummy" axis="StepID"><%: step["StepID"] %></td>
            <td class="lock"><%: step["StepType"] %></td>
            <td class="lock"><%: step["Description"] %></td>
            <td class="lock"><%: step["Command"] %></td>
            <td class="lock"><%: string.Join(", ", StepConditions.Select("StepID = " + step["StepID"]).Select(c => c["ConditionType"] + ": " + c["Value"])) %></td>
            <td><a href="<%= LS.General.PathPrefix() %>deployment/DeploymentActions.aspx?action=editStep&packageID=<%= CurrentPackage["PackageID"] %>&stepID=<%= step["StepID"] %>" class="stepDialog" title="Edit step"><img src="<%= LS.General.PathPrefix() %>images/edit.png" class="left icon2" /></a></td>
            <td><a href="#" rel="delStep" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" class="left icon2" /></a></td>
        </tr>
        <% } %>
    </tbody>
</table>
<% } else if ((Request["action"] == "addPackage" || Request["action"] == "addStep" || Request["action"] == "editStep") && !IsPostBack) { %>
<form id="Form1" runat="server" class="frmConfigPopup">
    <% if (Request["action"] == "addPackage") { %>
    <label style="width:100px;">Package name:</label>
    <input type="text" name="PackageName" class="stylish required" style="width:260px;" />
    <% } else { %>
    <table class="contentTbl">
        <tr><td>Type</td><td><select name="StepTypeID" class="stylish"><% foreach (System.Data.DataRow type in stepTypes.Rows) { %>
            <option value="<%= type["StepTypeID"] %>" <%= CurrentStep != null && CurrentStep["StepTypeID"].ToString() == type["StepTypeID"].ToString() ? "selected" : "" %>><%: type["StepType"] %></option><% } %></select></td></tr>
        <tr><td>Description</td><td><input type="text" name="Description" class="stylish" style="width:300px;" value="<%: CurrentStep == null ? "" : CurrentStep["Description"] %>" /></td></tr>
        <tr><td>Command</td><td><textarea name="Command" maxLength="1000" class="stylish" style="width:300px;" onkeyup="checkLength($(this))"><%: CurrentStep == null ? "" : CurrentStep["Command"] %></textarea><span class="limitMessage" style="display:none"></span></td></tr>
        <% foreach (string result in new[] { "SuccessStep", "FailureStep" }) { %>
        <tr><td><%= result == "SuccessStep" ? "On success" : "On failure" %></td><td><select name="<%= result %>" class="stylish">
            <option value="0">Next</option><option value="-1" <%= (CurrentStep == null ? (result == "FailureStep" ? "-1" : "0") : CurrentStep[result].ToString()) == "-1" ? "selected" : "" %>>Stop</option>
            <% foreach (System.Data.DataRow step in steps.Rows) { %><option value="<%= step["StepID"] %>" <%= CurrentStep != null && CurrentStep[result].ToString() == step["StepID"].ToString() ? "selected" : "" %>>Step <%: step["StepNumber"] %></option><% } %>
        </select></td></tr>
        <% } %>
    </table>
    <% } %>
</form>
<% } %>
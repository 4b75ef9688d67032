<%@ Page Language="C#" CodeBehind="Configuration_EditCredentials.aspx.cs" Inherits="Configuration_EditCredentials" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack) { %>
<script type="text/javascript">
    //Show Hide password
    $(".togglePasswordMode").click(function (event) {


        if ($("#" + event.target.rel).attr("type") == "password") {

            var text = $("#" + event.target.rel).val();
            $("#" + event.target.rel).after("<input type='text' id='" + event.target.rel + "' value='" + text + "' name='" + event.target.rel + "'/>");
            $("#" + event.target.rel).remove();
            $("#" + event.target.id).html("Hide Password");
        } else if ($("#" + event.target.rel).attr("type") == "text") {
            var text = $("#" + event.target.rel).val();
            $("#" + event.target.rel).after("<input type='password' id='" + event.target.rel + "' value='" + text + "' name='" + event.target.rel + "'/>");
            $("#" + event.target.rel).remove();
            $("#" + event.target.id).html("Show Password");
        } else {
            CustomAlert("error showing/hiding password", "Error", "error");
        }

        event.preventDefault();
    });


    $(".ChangePassword").click(function (event) {

        $("#PnlPassword").css("visibility", "visible");

        $(this).remove();
        event.preventDefault();

    });
</script>


<img id="CredImage" runat="server" src="#" />


 <form id="frmEditCredentials" runat="server" action="#" title="Add new Action">
     <input type="hidden" id="txtCredID" name="CredID" runat="server" />
    <label for="name" id="lblType" runat="server">Type: </label>
    <br />
    <div class="ui-helper-clearfix"></div>
    <label for="name">Name: </label>
    <input type="text" id="name" name="name" runat="server" />
    <br />
    <div class="ui-helper-clearfix"></div>
    <label for="login">Login: </label>
    <input type="text" id="login" name="login" runat="server" />
    <br />
    <div class="ui-helper-clearfix"></div>
    
    
    <a href="#" class="ChangePassword" rel="password1" id="A1">Change password</a>
   
     <br />

     <div id="PnlPassword" style="visibility:hidden;">
        <label for="name">password: </label>
        <input id="password2" name="name" runat="server" />
        <input id="password1" name="name" runat="server" />
        <a href="#" class="togglePasswordMode" rel="password1" id="ScanSSHLink">Show password</a>
    <br />
    </div>

<div id="FrmValError">
		</div>
        
        

        
</form> 

<% } %>

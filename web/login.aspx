<%@ Page Language="C#" AutoEventWireup="True" CodeBehind="login.aspx.cs" Inherits="login" ResponseEncoding="utf-8" EnableViewState="false" %>

<!DOCTYPE html>

<html style="height: 100%;">
<head>
    <title>Ralvorix - Login</title>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <meta name="robots" content="noindex,nofollow"/>
    <link rel="shortcut icon" href="<%=LS.General.PathPrefix() %>favicon.ico" type="image/x-icon" />
    <link rel="stylesheet" type="text/css" href="<%=LS.General.PathPrefix() %>css/style.aspx?<%: LS.General.GetWebversion(false) %>" />
    <link rel="stylesheet" type="text/css" href="<%=LS.General.PathPrefix() %>css/design-tokens.css.aspx?<%: LS.General.GetWebversion(false) %>" />
    <script src="<%=LS.General.PathPrefix() %>js/jquery-3.6.0.min.js" type="text/javascript" language="javascript"></script>
    <script src="<%=LS.General.PathPrefix() %>js/jquery.browser.min.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <script src="<%=LS.General.PathPrefix() %>js/CustomControls.js?<%: LS.General.GetWebversion(false) %>" type="text/javascript"></script>
    <style type="text/css">
        body 
        {
            background-color: #6D6D6D;
            color: #000000;
            position: relative;
        }
        #logintopbar {
            height: <%: customlayout["loginheaderheight"] %>px;
            position: fixed;
            top: 0px;
            left: 0px;
            width: 100%;
            background: <%if (customlayout["loginheaderimg"].ToString() != "") { %> url(<%= LS.General.PathPrefix() %>customdata/<%= HttpUtility.UrlEncode(customlayout["loginheaderimg"].ToString()) %>) repeat<%} else { %><%: customlayout["loginheadercolor"] %><% } %>;
        }
        #logintopbar .hidem {
            margin: 0 auto;
            text-align: center;
            width: auto;
        }
        #loginmessagecover {

            position: fixed;
            width: 100%;
            <%if (customlayout["loginmessageposition"].ToString() == "2") { %>
                bottom: <%= 15+(int)customlayout["loginfooterheight"] %>px;    
            <% } else { %>
                top: <%= 15+(int)customlayout["loginheaderheight"] %>px; 
            <% } %>
            
        }
        #innerLoginMessageCover {
            margin: 0 auto;
            width: 300px;
        }
        #loginform {
            position: relative;
        }
        #logintbl {
            position: absolute;
            top: 140px;
            left: 40px;
        }
        #logintbl tr td span, #logintbl tr td label
        {
            font-size: 14px;
        }
        ul 
        {
            margin: 0px;
            padding: 0px;
            list-style: none;
            font-weight: bold;   
        }
        #userpicbox 
        {
            border-radius: 1px;
            border: solid 1px #666666;
            float: left;
            margin-left: 5px;
            margin-top: 5px;
        }
        #userpicboxcontainer 
        {
            position: absolute;
            top: 30px;
            left: 136px;
            width: 87px;
            height: 87px;
            border-radius: 1px;
            background: #dedede;  
            border: 1px solid #aaaaaa;
            overflow: hidden;
        }
        #loginfirstelement 
        {
            margin: auto;
            width: 360px;
            background-color: #F2F2F2;
            height: <%: base.Request.IsSecureConnection ? 450 : 510 %>px;
            box-shadow: #333333 0px 2px 7px;
            position: relative;
            border-radius: 3px;
            color: #777777;
            text-align: center;
        }
        #ValidationSummary1 ul
        {
            width: 270px;
            text-align: left;
        }
		#ValidationSummary1 li {
            max-width: 250px;
		    padding-left: 20px;
		    padding-top: 1px;
        }
        .ErrorControl
        {
            background-color: #FBE3E4 !important;
            border: solid 1px Red !important;
        }
        #ValidationSummary1 
        {
            background: url('<%=LS.General.PathPrefix() %>images/everror.png') left top no-repeat transparent;
            margin-top: 15px;
            height: <%=adminlogin ? 46 : 100 %>px;
            overflow-y: auto;
            overflow-x: hidden;
            width: 270px;
            white-space: normal;
            font-size: 12px;
        }
        .customPasswordControl input {
            width: 100%;
        }
        #footer {
            width: 100%;
            position: fixed;
            bottom: 0px;
            left: 0px;
        }
        #footer > div {
            background: <%if (customlayout["loginfooterimg"].ToString() != "") { %>url(<%= LS.General.PathPrefix() %>customdata/<%= HttpUtility.UrlEncode(customlayout["loginfooterimg"].ToString()) %>) repeat<%} else { %><%: customlayout["loginfootercolor"] %><% } %>;
            background-repeat: repeat-x;
            color: <%= customlayout["loginfootertextcolor"] %>;
            height: <%= customlayout["loginfooterheight"] %>px;
            line-height: <%= customlayout["loginfooterheight"] %>px;
        }
        #footertext {
            margin: auto;
        }
        input[type='text'], input[type='password'] {
            border: 1px solid #cccccc;
            border-radius: 4px;
            padding: 7px 7px 7px 36px;
            box-sizing: border-box;
            font-size: 14px;
            width: 270px;
        }
        input[type='text']:focus, input[type='password']:focus {
            border: 1px solid #aaaaaa;
            box-shadow: #dddddd 2px 2px 3px;
        }
        #logintbl .btn {
            color: #FFF !important;
            border-radius: 4px;
            text-align: center;
            font-size: 12px;
            font-weight: 500;
            text-decoration: none;
            background: #ff8900;
            width: auto;
            padding: 8px 20px;
            width: 270px;
            text-shadow: none;
        }
        #logintbl .btn:hover {
            background: #ff9911;
            transition: all .5s;
            text-decoration: none;
        }
        #NameTextBox {
            margin-bottom: 10px;
        }
        #loginmessage {
            padding: 15px;
            max-width: 500px;
            color: <%= HttpUtility.HtmlEncode(customlayout["loginmessagecolor"]) %>;
            background-color: #fff;
            border: 1px solid #555;
            box-shadow: #333333 0px 2px 7px;
            border-radius: 5px;
            text-align: center;
            max-height: 135px;
            overflow-x: auto;
            overflow-y: auto;
        }
        #NameTextBox, #FakeNameTextBox {
            background: url('<%=LS.General.PathPrefix() %>images/user_login.png') 10px center no-repeat #ffffff;
        }
        #PasswordInput, #PasswordTextBox, #FakePasswordControl {
            background: url('<%=LS.General.PathPrefix() %>images/lock_login.png') 10px center no-repeat #ffffff;
        }
        #loginloading {
            z-index: 1000;
            background-color: #ddeeff;
            width: 100%;
            height: 100%;
            position: fixed;
            top: 0px;
            left: 0px;
            opacity: 0.75;
            user-select: none;
        }
        #loginloading center {
            font-weight: bold;
            font-size: 14px;
        }
        #logintbl tr td #httpsWarning {
            margin-top: 5px;
            padding-left: 10px;
            width: 255px;
            text-align: left;
            font-size: 11px;
        }
        #logintbl tr td #httpsWarning a {
            color: #ff8900;
        }
        #FakeNameTextBox, #FakePasswordControl {
            opacity: 0.5;
            border: 1px solid #cccccc;
            border-radius: 4px;
            padding: 7px 7px 7px 36px;
            box-sizing: border-box;
            font-size: 14px;
            width: 270px;
        }
        .disabledItem *:hover {
            cursor: not-allowed;
        }
        #logintbl .disabledItem .btn {
            background-color: var(--global-neutral-40) !important;
            color: var(--global-neutral-60) !important;
            width: 228px;
            box-shadow: none;
        }
    </style>
    <script type="text/javascript">
        $(document).ready(function () {
            $('.PasswordInput').val('');
            $('.NewPasswordInput').val('');
            $('#PasswordTextBox').val('');            

            setTimeout(function() {
                if($('#NameTextBox').val() === '') $('#NameTextBox').focus();
                $('#PasswordInput').focus();
            }, 200);

            <% if (this.Session["loginerror"] != null && this.Session["loginerror"].ToString() != "") { %>
                var kbUrl = "";
                <% if (this.Session["kbUrl"] != null && this.Session["kbUrl"].ToString() != "") { %>
                    kbUrl = "<a href=" + "'<%=this.Session["kbUrl"].ToString()%>''" + " target='_blank'>Click for info</a>";
                    if ($('#ValidationSummary1 ul li').length > 1) {
                        $('#ValidationSummary1 ul li:not(:first-child)').remove();
                    }
                    $('#ValidationSummary1 ul li').html('<%= System.Web.HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(this.Session["loginerror"].ToString())) %><br/>' + kbUrl);
                <% } else {  %>
                    if ($('#ValidationSummary1 ul li').length === 0) {
                        $('#ValidationSummary1').html('<ul><li><%= System.Web.HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(this.Session["loginerror"].ToString())) %></li></ul').show();
                    }
                <% } %>
            <% } %>

            <% if (IsPostBack) { %>
                setUserImage();
                if($('#ValidationSummary1 ul').length > 0) {
                    $('#NameTextBox').addClass('ErrorControl');
                    $('#PasswordInput').addClass('ErrorControl');
                }
            <% } %>
            $(window).trigger('resize');
            <% if (Request["ref"] == null || Request["ref"].ToString() != "1") { %>
                $('.loginform').each(function() {
                    if (!$(this).parent().is('body')) {
                        $(this).html('You were logged out due to inactivity. Renew your session by logging in <a href="<%=LS.General.PathPrefix() %>login.aspx?ref=1">here</a>.');
                    }
                });
            <% } %>

            $('input').removeClass('stylish');
            $('.makePassVisible').css('top', '12px');
            $('#footertext').css('width', $('#footertext').textWidth() + 'px');
        });
        $(document).on('click', '#LoginButton', function () {
            addLoaderOverlay();
        });
        $(document).on('click', '#defaultuser', function () {
            addLoaderOverlay();
        });
        $(document).on('change', '#NameTextBox', function() {
            setUserImage();
        });
        $(window).resize(function () {
            var footerheight = $('#footer').length > 0 ? parseInt($('#footer').height()) : 0;
            var topbarheight = $('#logintopbar').length > 0 ? parseInt($('#logintopbar').height()) : 0;
            var centerheight = parseInt($('#loginfirstelement').height());
            $('#loginfirstelement').css('margin-top', (parseInt(parseInt($(window).height() - footerheight - topbarheight - centerheight) / 2) + topbarheight) + 'px');
        });
        function setUserImage() {
            var user = $('#NameTextBox').val().split('\\');
            var upn = user[0].indexOf('@') > 0 ? user[0] : '';
            var userdomain = user[0].indexOf('@') > 0 ? '' : (user.length > 1 ? (user[0] === '.' ? '<%= hostname %>' : user[0]) : '<%= HttpUtility.HtmlEncode(thisdomain) %>');
            var username = user[0].indexOf('@') > 0 ? '' : (user.length > 1 ? user[1] : user[0]);
            $.post('<%=LS.General.PathPrefix() %>GlobalActions.aspx?action=getthumbnail', {type: 1, id: -2, size: 75, username: $.trim(username), userdomain: $.trim(userdomain), upn: $.trim(upn)}, function(data) {
                data = $.parseJSON(data);
                if(!data.Error) $('#userpicbox').attr('src', data.Emsg);
                else $('#userpicbox').attr('src', '<%=LS.General.PathPrefix() %>Thumbnail.aspx?size=75&user=');
            });
        }

        $(document).on('keyup', '#logintbl input', function() {
            $('#logintbl input').removeClass('ErrorControl');
            $('#ValidationSummary1').hide();
        });

        $(document).on('keyup', 'body', function(e) {
            if(e.ctrlKey && e.which == 32) $('#defaultuser').trigger('click');
        });

        function addLoaderOverlay() {
            $('#loginloading center').css('margin-top', parseInt(parseInt($(window).height()) / 2 - 30) + 'px');
            $('#loginloading').show();
        }

        $.fn.textWidth = function(){
            var html_org = $(this).html();
            var html_calc = '<span>' + html_org + '</span>';
            $(this).append(html_calc);
            var width = parseInt($(this).find('span:first').width());
            $(this).html(html_org);
            return width + 1;
        };
    </script>
</head>
<body>
    <% if ((bool)customlayout["showloginheader"])
       { %>
        <div class="topbar" id="logintopbar">
            <div class="hidem">
                <a href="<%=LS.General.PathPrefix() %>Default.aspx">
                    <img border="0" style="padding-left:0px;padding-top:0px;" height="<%= HttpUtility.HtmlEncode(customlayout["loginheaderheight"]) %>" alt="" src="<%=LS.General.PathPrefix() %>customdata/<%= HttpUtility.UrlEncode(customlayout["loginlogo"].ToString()) %>">
                </a>
            </div>
        </div>
    <% } %>
    <% if ((bool)customlayout["showloginmessage"])
       { %>
        <div id="loginmessagecover">
            <div id="innerLoginMessageCover">
                <div id="loginmessage" data-cy="loginmessage">
                    <%=customlayout["loginmessage"] %>
                </div>
            </div>    
        </div>
    <% } %>
    <% if ((bool)customlayout["showloginfooter"])
       { %>
        <div id="footer">
            <div>
                <div id="footertext">
                    <%=customlayout["loginfootertext"] %>
                </div>
            </div>
        </div>
    <% } %>
    <form id="loginform" runat="server" class="loginform" autocomplete="off">
        <div id="loginfirstelement">
            <div id="logincontent">
                <div id="userpicboxcontainer">
                    <asp:Image ID="userpicbox" runat="server" alt="" Width="75px" Height="75px" />
                </div>
                <table cellpadding="3" cellspacing="2" id="logintbl">
                    <% if (CloudFirstBlocked) { %>
                        <tr class="disabledItem">
                            <td colspan="2"><input id="FakeNameTextBox" disabled="disabled" placeholder="Username"/></td>
                            <td>&nbsp;</td>
                        </tr>
                        <tr class="disabledItem">
                            <td colspan="2"><input id="FakePasswordControl" disabled="disabled" placeholder="Password"/></td>
                            <td>&nbsp;</td>
                        </tr>
                        <tr class="disabledItem">
                            <td colspan="2">                                
			                    <div style="margin: auto; position: relative;">
                                    <a class="btn">WINDOWS LOGIN</a>
                                </div> 
                            </td>
                        </tr>
                        <tr class="disabledItem">
                            <td colspan="2">                                
                                <div style="margin: auto; position: relative;">
                                    <a class="btn">BUILT-IN ADMIN</a>
                                </div> 
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <img alt="" src="<%=LS.General.PathPrefix() %>images/warning-icon-orange.png" width="32" height="28" style="margin: auto; margin-top: 32px; margin-bottom: 8px;"/>
                                <div style="width: 250px; color: var(--global-neutral-90); margin: auto; font-size: 14px;">
                                    Access to the local web console is disabled. To regain access, <a href="https://www.vendor.example/local-access/" target="_blank" style="text-decoration: underline; color: var(--global-neutral-90); font-weight: bold;">click here</a>.
                                </div>
                            </td>
                            <td>&nbsp;</td>
                        </tr>
                    <% } else { %>
                        <tr>
                            <td colspan="2"><asp:TextBox ID="NameTextBox" runat="server" AutoCompleteType="None" autocomplete="off" Width="100%" data-cy="NameTextBox" /></td>
                            <td>&nbsp;</td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <LS:LsPasswordControl ID="passwordControl" runat="server" RealName="PasswordTextBox" FakeName="PasswordInput" Trigger="LoginButton" />
                            </td>
                            <td>&nbsp;</td>
                        </tr>
                        <% if (!Request.IsSecureConnection) { %>
                            <tr>
                                <td colspan="2">
                                    <div id="httpsWarning">
                                        Your company is using Ralvorix over HTTP which is less secure than HTTPS. Please contact your system administrator for more info.
                                    </div>
                                </td>
                                <td>&nbsp;</td>
                            </tr>    
                        <% } %>
                        <tr>
                            <td colspan="2">
                                <div style="margin-top: 15px; margin-bottom: 10px;">
                                    <span><%= LS.Tr.Do("Domain", LS.Tr.TranslationEncoding.Html) %>:</span>
                                    <span id="userdomain"><%= HttpUtility.HtmlEncode(thisdomain) %></span>
                                </div>
                            </td>
                            <td>&nbsp;</td>
                        </tr>
                        <tr>
                            <td colspan="2">                                
			                    <div style="margin: auto; position: relative;">
                                    <asp:Button class="btn" ID="LoginButton" runat="server" CausesValidation="true" data-cy="LoginButton" OnClick="LoginButton_OnClick"/>
                                </div> 
                            </td>
                        </tr>
                        <% if (adminlogin) { %>
                            <tr>
                                <td colspan="2">                                
                                    <div style="margin: 3px; position: relative; font-size: 11px;">
                                        OR
                                    </div>
                                </td>
                            </tr>
                            <tr>
                                <td colspan="2">                                
                                    <div style="margin: auto; position: relative;">
                                        <asp:Button class="btn" href="#" ID="defaultuser" runat="server" CausesValidation="true" data-cy="logindefaultuser" OnClick="defaultuser_OnClick"/>
                                    </div> 
                                </td>
                            </tr>
                        <% } %>
                    <% } %>
                    <tr>
                        <td>
                            <asp:CustomValidator ID="CustomValidator" runat="server" Display="None" />
                            <div style="width: 210px; line-height: 14px;" data-cy="ValidationSummary1"><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></div>
                        </td>
                        <td>&nbsp;</td> 
                    </tr>
                </table>
            </div>
        </div>
    </form>
    <% if (Request.IsSecureConnection) { %>
        <script type="text/javascript">
            function WebForm_OnSubmit() {
                if (typeof (ValidatorOnSubmit) == "function" && ValidatorOnSubmit() == false) {
                    for (var i in Page_Validators) {
                        try {
                            $('#PasswordTextBox').removeClass('ErrorControl');
                            var control = $('#' + Page_Validators[i].controltovalidate);
                            if (!Page_Validators[i].isvalid) {
                                control.addClass('ErrorControl');
                            } else {
                                control.removeClass('ErrorControl');
                            }
                        } catch (e) { }
                    }
                    return false;
                }
                return true;
            }
        </script>
    <% } %>
    
    <div id="loginloading" style="display: none;">
        <center>
            <img alt="" src="<%=LS.General.PathPrefix() %>img/spinner.gif"/>
            <br/>
            <p><%= LS.Tr.Do("Initiating, please stand by", LS.Tr.TranslationEncoding.Html) %>...</p>
        </center>
    </div>
</body>
</html>

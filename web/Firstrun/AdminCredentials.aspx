<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminCredentials.aspx.cs" Inherits="Firstrun_AdminCredentials" EnableEventValidation="false" EnableViewState="false" ValidateRequest="false" %>

<script type="text/javascript">

    var passwordValid = false;
    var usernameValid = false;
    var winAccountValid = false;
    var isValid = false;

    $(document).on('click', '#showPasswordButton', function () {
        var input = $($(this).attr("data-toggle"));
        if (input.attr("type") === "password") {
            input.attr("type", "text");
            $(this).text("HIDE");
        } else {
            input.attr("type", "password");
            $(this).text("SHOW");
        }
    });
    $(document).on('click', '#btnAdminCredentialSubmitKey', function (e) {
        var validPass = checkPassword();
        var validName = checkUserName();
        var validWinAccount = !$('#winUserAsAdminCheckbox').is(':checked') || checkWinAccount();
        isValid = validPass && validName && validWinAccount;
        if (isValid) {
            ShowLoading();
            var saveResponse = saveAdminCredentials();

            if (saveResponse.ReturnValues.usernameError) {
                $('#adminAccountUsername').addClass('inputError');
                $('#usernameError').text(saveResponse.ReturnValues.usernameError);
                usernameValid = false;
            } else {
                resetUsernameError();
            }
            if (saveResponse.ReturnValues.passwordError) {
                $('#adminAccountPassword').addClass('inputError');
                $('#passwordError').text(saveResponse.ReturnValues.passwordError);
                passwordValid = false;
            } else {
                resetPasswordError();
            }
            if (saveResponse.ReturnValues.winUserError) {
                $('#winUsername').addClass('inputError');
                $('#winUsernameError').text(saveResponse.ReturnValues.winUserError);
                winAccountValid = false;
            } else {
                resetWinAccountError();
            }
            HideLoading();
            if (saveResponse.Error) {
                $('#globalAdminCredsError').text(saveResponse.Emsg).attr('title', saveResponse.Emsg);
            }
            else {
                $('#globalAdminCredsError').text('');
                checkIfValid();
                if (isValid) {
                    adminCredentialsFilledIn = true;
                    if (typeof isFirstRun !== 'undefined' && isFirstRun) {
                        firstRunNextContinue();
                    }
                }
            }
        }
    });
    $(document).on('keyup', '#adminAccountUsername', function (e) {
        if ($(this).val() !== '') {
            checkUserName();
            checkIfValid();
        }
    });
    $(document).on('focusout', '#adminAccountUsername', function (e) {
        checkUserName();
        checkIfValid();

    });
    $(document).on('focus', '#adminAccountPassword', function (e) {
        $("#passwordReqs").css('visibility', 'inherit');
    });
    $(document).on('keyup', '#adminAccountPassword', function (e) {
        if ($(this).val() !== '') {
            checkPasswordWhileTyping();
            checkIfValid();
        }
    });
    $(document).on('focusout, keyup', '#adminAccountPassword', function (e) {
            checkPassword();
            checkIfValid();
    });
    $(document).on('change', '#winUserAsAdminCheckbox', function(e) {
        setWindowsUserCheckBox();
    });
    $(document).on('focusout, keyup', '#winUsername', function (e) {
        if ($('#winUserAsAdminCheckbox').is(':checked')) {
            checkWinAccount();
            checkIfValid();
        }
    });

    function setWindowsUserCheckBox() {
        if ($('#winUserAsAdminCheckbox').is(':checked')) {
            $('#winUserReq').css('visibility', 'inherit')
            $('#winUserData').show();
            $('#winUsername').focus();
        } else {
            $('#winUserReq').css('visibility', 'hidden')
            $('#winUserData').hide();
        }
    }
    function checkUserName() {
        var userName = $('#adminAccountUsername').val();
        if (userName.length === 0) {
            $('#adminAccountUsername').addClass('inputError');
            $('#usernameError').text("This field cannot be empty.").show();
            usernameValid = false;
        } else if (userName.length > 50) {
            $('#adminAccountUsername').addClass('inputError');
            $('#usernameError').text("This field cannot contain more than 50 characters.").show();
            usernameValid = false;
        } else if (userName.indexOf(' ') >= 0) {
            $('#adminAccountUsername').addClass('inputError');
            $('#usernameError').text("This field cannot contain white spaces.").show();
            usernameValid = false;
        } else if (userName.match('^\\s+$|[<!@$#%^&:*()>]')) {
            $('#adminAccountUsername').addClass('inputError');
            $('#usernameError').text("This field cannot contain special characters.").show();
            usernameValid = false;
        } else {
            resetUsernameError();
        }
        return usernameValid;
    }
    function checkPasswordWhileTyping() {
        var password = $('#adminAccountPassword').val();
        if (password.length > 10) {
            setSuccess($('#reqLength'));
        } else {
            setDefault($('#reqLength'));
        }
        if (password.match('(?=.*?[0-9])')) {
            setSuccess($('#reqNumber'));
        } else {
            setDefault($('#reqNumber'));
        }
        if (password.match('(?=.*?[A-Z])')) {
            setSuccess($('#reqUppercase'));
        } else {
            setDefault($('#reqUppercase'));
        }
        if (password.match('(?=.*?[a-z])')) {
            setSuccess($('#reqLowercase'));
        } else {
            setDefault($('#reqLowercase'));
        }
    }
    function checkPassword() {
        var allOk = true;
        var password = $('#adminAccountPassword').val();
        if (password.length === 0) {
            $('#passwordError').text("This field cannot be empty.").show();
            passwordValid = false;
            allOk = false;
        } else if (password.length > 100) {
            $('#passwordError').text("This field cannot contain more than 100 characters.").show();
            passwordValid = false;
            allOk = false;
        } else {
            $('#passwordError').html('&nbsp;');
            $('#adminAccountPassword').removeClass('inputError');
        }
        if (password.length < 10) {
            setFailure($('#reqLength'));
            passwordValid = false;
            allOk = false;
        } else {;
            setSuccess($('#reqLength'));
        }
        if (!password.match('(?=.*?[0-9])')) {
            setFailure($('#reqNumber'));
            passwordValid = false;
            allOk = false;
        } else {
            setSuccess($('#reqNumber'));
        }
        if (!password.match('(?=.*?[A-Z])')) {
            setFailure($('#reqUppercase'));
            passwordValid = false;
            allOk = false;
        } else {
            setSuccess($('#reqUppercase'));
        }
        if (!password.match('(?=.*?[a-z])')) {
            setFailure($('#reqLowercase'));
            passwordValid = false;
            allOk = false;
        } else {
            setSuccess($('#reqLowercase'));
        }
        if (allOk) {
            resetPasswordError();
        } else {
            $('#adminAccountPassword').addClass('inputError');
        }
        return passwordValid;
    }
    function checkWinAccount() {
        var winUser = $('#winUsername').val();
        if (winUser.length === 0) {
            $('#winUsername').addClass('inputError');
            $('#winUsernameError').text("This field cannot be empty.").show();
            winAccountValid = false;
        } else if (winUser.length > 150) {
            $('#winUsername').addClass('inputError');
            $('#winUsernameError').text("This field cannot contain more than 150 characters.").show();
            winAccountValid = false;
        } else if (winUser.indexOf(' ') >= 0) {
            $('#winUsername').addClass('inputError');
            $('#winUsernameError').text("This field cannot contain white spaces.").show();
            winAccountValid = false;
        } else if (winUser.match('^s+$|[<!$#%^&:*()>]')) {
            $('#winUsername').addClass('inputError');
            $('#winUsernameError').text("This field cannot contain special characters.").show();
            winAccountValid = false;
        }else
        {
            resetWinAccountError();
        }
        return winAccountValid;
    }
    function setFailure(element) {
        element.addClass('reqError').removeClass('reqOk');
    }

    function setSuccess(element) {
        element.addClass('reqOk').removeClass('reqError');
    }
    function setDefault(element) {
        element.removeClass('reqOk').removeClass('reqError');
    }
    function checkIfValid() {
        if (usernameValid && passwordValid) {
            if ($('#winUserAsAdminCheckbox').is(':checked')) {
                if (winAccountValid) {
                    setAllValid();
                } else {
                    setAllInvalid();
                }
            } else {
                setAllValid();
            }
        } else {
            setAllInvalid();
        }
    }

    function setAllInvalid() {
        isValid = false;
        $("#btnAdminCredentialSubmitKey").addClass('disabledBtn');
        $("#btnAdminCredentialSubmitKey").removeClass('orangeBtn');
    }
    function setAllValid() {
        isValid = true;
        $("#btnAdminCredentialSubmitKey").addClass('orangeBtn');
        $("#btnAdminCredentialSubmitKey").removeClass('disabledBtn');
    }

    function saveAdminCredentials() {
        var returnObject;
        var dataArray = {};
        dataArray['adminAccountPassword'] = $('#adminAccountPassword').val();
        dataArray['adminAccountUsername'] = $('#adminAccountUsername').val();
        dataArray['winUsername'] = $('#winUsername').val();
        dataArray['winUserAsAdminCheckbox'] = $('#winUserAsAdminCheckbox').is(':checked');
        $.ajax({
            type: 'POST',
            data: dataArray,
            url: '<%= LS.General.PathPrefix() %>Firstrun/FirstRunActions.aspx?action=saveadmincredentials',
            success: function (result) {
                returnObject = JSON.parse(result);
            },
            async: false,
            cache: false
        });
        return returnObject;
    }
    function resetUsernameError() {
        usernameValid = true;
        $('#usernameError').html('&nbsp;');
        $('#adminAccountUsername').removeClass('inputError');
    }
    function resetPasswordError() {
        passwordValid = true;
        $('#passwordError').html('&nbsp;');
        $('#adminAccountPassword').removeClass('inputError');
    }
    function resetWinAccountError() {
        winAccountValid = true;
        $('#winUsernameError').html('&nbsp;');
        $('#winUsername').removeClass('inputError');
    }
</script>
<div id="builtInCredentialsOverlay" style="display: none;">
    <div id="builtInCredentialsModal">
        <div id="builtInCredentialsModal_screen2" class="screen">
            <div class="builtInCredentialsHeader">
                    <span>Configure your Ralvorix login details</span>
                </div>
                <div id="builtInCredentialsMessage" style="text-align: center;">
                    <span>Next time you access the web console, you'll be asked to log in.<br />
                        Choose below how you'd like to log in.</span>
                </div>
                <div style="margin-top: 0px;">
                    <div class="adminCredentialDiv">
                        <label class="titles">Built-in admin</label>
                        <hr />
                        <span>Ralvorix has a built-in admin account that you can use to log in and perform your initial configuration.</span>
                        <br />
                        <br />
                        <div class="adminCredentialDiv">
                            <div style="float: left;  width:50%">
                                <span class="titles">Username</span>
                                <br />
                                <input type="text" class="nospecialsigns" id="adminAccountUsername" data-testid="input-adminAccountUsername" placeholder="Username" maxlength="50" autofocus/><br />
                                <span id="usernameError">&nbsp;</span>
                                <br />
                                <span class="titles">Password</span>
                                <br />
                                <input type="password" id="adminAccountPassword" data-testid="input-adminAccountPassword" maxlength="100" placeholder="Password" autocomplete="off"/>
                                <span data-toggle="#adminAccountPassword" id="showPasswordButton">SHOW</span><br />
                                <span id="passwordError">&nbsp;</span>
                            </div>
                            <div style="float: right; visibility: hidden; width:50%" id="passwordReqs">
                                <label style="margin-left: 5%" class="titles">Password must include</label>
                                <ul>
                                    <li id="reqUppercase">One uppercase character</li>
                                    <li id="reqLowercase">One lowercase character</li>
                                    <li id="reqNumber">One number</li>
                                    <li id="reqLength">At least 10 characters</li>
                                </ul>
                                <span id="globalAdminCredsError"></span>
                            </div>
                        </div>
                    </div>
                </div>
                <div style="margin-top: 0px; float: left;">
                    <div class="winCredentialDiv">
                        <label class="titles">Current Windows user</label>
                        <hr />
                        <span style="color: #808080;">Optionally, you can give one of your Windows user accounts full web console access too. You can give more Windows users access later.</span>
                    </div>
                </div> 
                <div id="windowsUser" style="margin-top: 15px; float: left;">
                    <table>
                        <tr style="vertical-align: top;">
                            <td>
                                <input type="checkbox" id="winUserAsAdminCheckbox" data-testid="checkbox-winUserAsAdminCheckbox" />
                                <label for="winUserAsAdminCheckbox">Give one of my Windows users full web console access.</label>
                            </td>
                            <td rowspan="2" id="winUserReq" style="visibility: hidden;">
                                <label style="margin-left: 7%" class="titles">Allowed user formats:</label>
                                <ul>
                                    <li>NetBIOS domain name\username</li>
                                    <li>username@domain.com</li>
                                    <li>.\localusername</li>
                                </ul>
                            </td>
                        </tr>
                        <tr style="vertical-align: top;">
                            <td id="winUserData" style="display: none">
                                <input type="text" class="nospecialsigns" id="winUsername" data-testid="input-winUsername" placeholder="User" maxlength="150" autofocus/><br />
                                <span id="winUsernameError">&nbsp;</span>
                            </td>
                            <td></td>
                        </tr>
                    </table>
                </div>
                <fieldset style="display: none;">                        
                    <%= LS.General.GetCsrfHtml() %>
                </fieldset>
                <div id="btnAdminCredentialSubmitKey" class="stylishbuiltInCredentialsOverlay submitKey">Continue</div>
        </div>
    </div>
</div>

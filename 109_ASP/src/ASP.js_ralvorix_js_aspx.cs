/*
 * Generates a JavaScript file from an ASP.NET page. The class sets a text/javascript, UTF-8
 * response without view state, and one render method writes a long script in pieces, putting the
 * site path prefix, server-translated labels and an agent-only editor link between literal chunks.
 * The script is shared browser code built on jQuery and jQuery UI: alert, confirm and form dialogs
 * that validate, add a checksum field and post back; an autosuggest list; hover popups and
 * tooltips; rich-text editor setup; ticket-history lines; license checks; and an ajax prefilter
 * that adds the page's __RequestVerificationToken to POSTs. The dialog helpers share fixed element
 * ids such as DialogLoader, DialogLoader2 and DialogLoaderCC, and page globals such as submitted
 * and numberOfAppendDialogs, so a new dialog of one kind usually replaces the old one.
 */
namespace ASP
{
    using System;
    using System.EnterpriseServices;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// Page handler whose whole response is the script. Implementing IReadOnlySessionState gives it
    /// read-only access to session state.
    /// </summary>
    public class js_ralvorix_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Shared by all instances. It becomes true once the first constructor has filled the
        /// dependency field, so later constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Wrapped dependency on the page's own .aspx path. It is built once in the constructor and
        /// attached to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// The constructor sets the app-relative path first. On the first construction only, it
        /// turns a one-entry list holding that same path into the wrapped dependency object kept in
        /// the static field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public js_ralvorix_js_aspx()
        {
            this.AppRelativeVirtualPath = "~/js/Ralvorix.js.aspx";
            // Later instances reuse the static object instead of asking for the dependencies
            // again.
            if ((ASP.js_ralvorix_js_aspx.@__initialized == false))
            {
                string[] @dependencies;
                @dependencies = new string[1];
                @dependencies[0] = "~/js/Ralvorix.js.aspx";
                ASP.js_ralvorix_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@dependencies);
                ASP.js_ralvorix_js_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Typed access to the current request's profile. The cast throws InvalidCastException when
        /// Context.Profile is a profile of another type, and a null stays null.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false turns off the automatic wiring of Page_ methods such as Page_Load, so
        /// all output comes from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Typed access to the running application object. The cast throws InvalidCastException
        /// when that object is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Sets response properties while the control tree is built, before rendering starts, and
        /// registers the render delegate that produces the page's whole output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.js_ralvorix_js_aspx @__ctrl)
        {
            // The script content type together with UTF-8 tells the browser to run the body as
            // script; ResponseEncoding also sets the charset of the response.
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are turned off; the output holds no server form or
            // postback controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, ahead of rendering, so any culture it sets is in place
            // when the render method asks LS.Tr.Do for translated labels.
            this.InitializeCulture();
            // The page has no child controls; this delegate writes everything the client receives.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Each Write continues a JavaScript string or statement that the one before it left open.
        /// Moving, dropping or reordering a Write therefore breaks the emitted script's syntax, not
        /// just its text.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // HttpResponse.Expires is in minutes, so 10080 lets browsers keep this script for
            // seven days. The cached copy includes the translated labels and, for agents, the
            // template link written further down.
            Response.Expires = 10080;
            // :Contains is a case-insensitive version of jQuery's :contains: the element's text
            // and the argument m[3] are both upper-cased, so li:Contains('abc') matches text
            // xABCy. showscan looks only at the inline style: exactly none becomes block, while
            // anything else, including an empty inline value, becomes none. The image switches
            // between expanded.png and collapse.png under the prefix written next.
            @__w.Write(@"

jQuery.expr[':'].Contains = function (a, i, m) {
            return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
        };

function showscan(div,image)
{
        var thisLevel = document.getElementById(div);
        var thisImage = document.getElementById(image);

        if (thisLevel.style.display == ""none"")
        {
                thisLevel.style.display = ""block"";
				thisImage.src = """);
            // The prefix lands inside an open JavaScript string and is joined directly to the
            // relative path that follows; every prefix below works the same way.
            @__w.Write(LS.General.PathPrefix());
            // The other branch of showscan gets the same treatment for collapse.png.
            @__w.Write(@"images/expanded.png"";
        }
        else
        {
                var thisLevel = document.getElementById(div);
                thisLevel.style.display = ""none"";
				thisImage.src = """);
            @__w.Write(LS.General.PathPrefix());
            // version_compare counts dot-separated parts first: a version with more parts is
            // larger, so 1.2.0 against 1.9 gives 1. With equal counts, each part is compared as
            // text and then by parseInt; 1.10.0 against 1.9.0 gives 1 because 10 > 9. askrescan
            // reads the link through object.attr('href'), so it needs a jQuery object, while
            // askwol reads object.href from a DOM element. Both return false at once; on success
            // they alert only when Emsg is not empty.
            @__w.Write(@"images/collapse.png"";
        }
}

function askrescandev()
{
    CustomConfirmdialog('Do you want to rescan this device?', function (data) {
        if (data) {
            return true;
        }
        else return false;
    });
}
function fnGetDomain(url) {
   return url.match(/:\/\/(.[^/]+)/)[1];
}



function checkUrl(url) {
    var request = false;
    if (window.XMLHttpRequest) {
        request = new XMLHttpRequest;
    } else if (window.ActiveXObject) {
        request = new ActiveXObject(""Microsoft.XMLHttp"");
    }

    if (request) {
        request.open(""GET"", url);
        if (request.status == 200) { return true; }
    }

    return false;
}

function allowpost() {
    if (document.getElementById('q').value == """") {
        return false;
    }
    else {
        return true;
    }

}
function ShowHide(div, column, image) {
    var thisLevel = document.getElementById(div);
    var thisColumn = document.getElementById(column);
    var thisImage = document.getElementById(image);

    if (thisLevel.style.display == ""none"") {
        thisLevel.style.display = ""block"";
        thisColumn.style.width = ""180px"";
        document.getElementById(""expander"").style.display = ""none"";
        SetCookie(div, 1);
    }
    else {
        var thisLevel = document.getElementById(div);
        thisLevel.style.display = ""none"";
        thisColumn.style.width = ""16px"";
        document.getElementById(""expander"").style.display = ""block"";
        SetCookie(div, 0);
    }
}
//Return ->
// 0-> equal
// 1-> v1 is larger
// 2-> v2 is larger
function version_compare(v1, v2) {
    
    var v1parts = v1.split('.');
    var v2parts = v2.split('.');
    
    if(v1parts.length > v2parts.length) return 1;
    else if(v2parts.length > v1parts.length) return 2;

    for (var i = 0; i < v1parts.length; ++i) {
        if (v2parts.length == i) {
            return 1;
        }

        if (v1parts[i] == v2parts[i]) {
            continue;
        }
        else if (parseInt(v1parts[i]) > parseInt(v2parts[i])) {
            return 1;
        }
        else {
            return 2;
        }
    }

    if (v1parts.length != v2parts.length) {
        return 2;
    }

    return 0;
}


function askrescan(object) {
    //check if scanserver is offline !! 
    CustomConfirmdialog('Are you sure you want to rescan this asset?', function (data) {
        if (data) {
            $.post(object.attr(""href""), function (data) {
                var resp = $.parseJSON(data);

                if (resp.Error) {
                    //error
                    CustomAlert(""Error while adding asset to scanningqueue... \n\r "" + resp.Emsg, ""Error"",""error"");
                } else {
                var text = ""Asset is added to the scanning queue."";
                    if (resp.Emsg != """") CustomAlert(text + ""<br /><span class='rred'>""+resp.Emsg + ""</span>"", """",""info"");
                }
                return false;
            });
        }
        else return false;
    });
    return false;
}

function askwol(object) {
    //check if scanserver is offline !! 
    CustomConfirmdialog('Are you sure you want to Wake On Lan this asset?<br /><br />This function only works if Wake On Lan is enabled on this asset!', function (data) {
        if (data) {
            $.post(object.href, function (data) {
                var resp = $.parseJSON(data);

                if (resp.Error) {
                    //error
                    CustomAlert(""Error while adding asset to queue... \n\r "" + resp.Emsg, ""Error"",""error"");
                } else {
                var text = ""Asset is added to the scanning queue."";
                    if (resp.Emsg != """") CustomAlert(text + ""<br /><span class='rred'>""+resp.Emsg + ""</span>"", """",""info"");
                }
                return false;
            });
        }
        else return false;
    });
    return false;
}

function askrescanrep(object) {

    CustomConfirmdialog('Do you want to add all assets in this report to the scanning queue?', function (data) {
        if (data) {
            //show loading screen
            //loading screen
            if($(""#loadingDialog"").length == 0){
            var load = ""<div id='Div1' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1009;'>"" +
                                            ""<img style='position:fixed;top:50%;left:50%; z-index: 1020;' src='");
            // askrescanrep posts to the link's href after confirmation. When no #loadingDialog
            // exists it appends an overlay with id Div1; otherwise it shows #loadingDialog, which
            // the response handler hides again. AddedRows[0][0] holds the number of assets added
            // and is compared with == '0', so both the number 0 and the text 0 lead to the
            // warning.
            @__w.Write(LS.General.PathPrefix());
            // A third cell, AddedRows[0][2], lists assets that could not be added when it is
            // present and not empty. A non-empty Emsg goes on its own line, and the Div1 overlay
            // is removed after the info alert.
            @__w.Write(@"images/loading.gif' />"" +

                                        ""</div>"";
            $(""body"").append(load);
            }else{
            $(""#loadingDialog"").show();
            }

            $.post(object.href, function (data) {
                //hide loading screen
                $(""#loadingDialog"").hide();
        

                var resp = $.parseJSON(data);

                if (resp.Error) {
                    CustomAlert(""Error while adding assets to scanningqueue.<br/>"" + resp.Emsg,""Error"",""error"");
                } else if(resp.AddedRows[0][0] == '0') {
                    CustomAlert(""No assets added to the scanning queue.<br/>The report/list might be empty or out of date."","""",""warning"");
                } 
                else {
           
           
                    var text = resp.AddedRows[0][0] + "" assets are added to the scanning queue."";
                    if(resp.AddedRows[0].length > 2 && resp.AddedRows[0][2] != """") {
                        text += ""<br/>Some assets could not be added: <br />"" + resp.AddedRows[0][2];
                    }
                    if (resp.Emsg != """") text += ""<br />""+resp.Emsg;
                    CustomAlert(text,"""",""info"");
                    $('#Div1.ui-widget-overlay').remove();
                }
                return false;
            });
            return false;
        }
        else return false;
    });
}

function askrescanwol(object) {

    CustomConfirmdialog('Do you want to Wake On Lan all assets in this report?<br /><br />This function only works if Wake On Lan is enabled on the assets!', function (data) {
        if (data) {
            //show loading screen
            //loading screen
            if($(""#loadingDialog"").length == 0){
            var load = ""<div id='Div1' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1009;'>"" +
                                            ""<img style='position:fixed;top:50%;left:50%; z-index: 1020;' src='");
            // askrescanwol follows the same steps as askrescanrep, with queue wording and without
            // the list of assets that could not be added.
            @__w.Write(LS.General.PathPrefix());
            // CustomAlert maps type to an icon: error gives p1.png, warning p2.png, none no icon,
            // and info or any other value p4.png. It first removes an earlier #DialogLoader2, so
            // only one alert of this kind is on the page. The text is set with .html, so markup in
            // it is rendered. A missing fonSuccess becomes a no-op.
            @__w.Write(@"images/loading.gif' />"" +

                                        ""</div>"";
            $(""body"").append(load);
            }else{
            $(""#loadingDialog"").show();
            }

            $.post(object.href, function (data) {
                //hide loading screen
                $(""#loadingDialog"").hide();
        

                var resp = $.parseJSON(data);
                if (resp.Error) {
                    CustomAlert(""Error while adding assets to queue.<br/>"" + resp.Emsg,""Error"",""error"");
                } else if(resp.AddedRows[0][0] == '0') {
                    CustomAlert(""No assets added to the queue.<br/>The report/list might be empty or out of date."","""",""warning"");
                } else {
           
           
                    var text = resp.AddedRows[0][0] + "" assets are added to the queue."";
                    if (resp.Emsg != """") text += ""<br />""+resp.Emsg;
                    CustomAlert(text,"""",""info"");
                }
                return false;
            });
            return false;
        }
        else return false;
    });
}


//Types : info, error & warning

//TODO: add title, type
function CustomAlert(text, title, type, reload, fonSuccess) {
    if (fonSuccess == undefined) fonSuccess = function (data) { };
    var titl = """";
    var typ = """";
    switch (type) {
        case ""info"":
            typ = ""p4.png"";
            break;
        case ""error"":
            typ = ""p1.png"";
            break;
        case ""warning"":
            typ = ""p2.png"";
            break;
        case ""none"":
            typ = """";
            break;
        default: typ = ""p4.png"";
            break;
    }
    if (title != undefined) titl = title;

    $(""#DialogLoader2"").remove();
    $(""body"").append(""<div id='DialogLoader2'><style type='text/css'>#DialogLoader2 form {height: 650px;}</style><div><table><tr><td valign='top'>"" + (typ == """" ? """" : ""<img src='");
            // The icon cell stays empty when type is none, because typ is then the empty string.
            @__w.Write(LS.General.PathPrefix());
            // Body scrolling is switched off on create and open and switched back on by the OK
            // handler, beforeClose and close, so every way out of the alert restores it.
            @__w.Write(@"images/""+typ+""' style= 'margin-right: 5px;' />"") + ""</td><td valign='top'><span id='dialog2text'></span></td></tr></table></div></div>"");
    $(""#dialog2text"").html(text);
    $(""#DialogLoader2"").dialog({
     maxHeight: $(window).height(),
        modal: ""true"",
        width: ""auto"",
        title: titl,
        resizable: false,
        buttons: {

            """);
            // The OK button's key, and therefore its label, is the translated text written here
            // between the quotes of an object key.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            // OK calls fonSuccess first, then reloads the page when reload is 1 (== also accepts
            // the text 1); otherwise it destroys and removes the dialog. PreviewAlert limits the
            // preview to 80% of the window width. On open it moves the title bar's close button
            // into the content, hides the title bar and adds a black backdrop of window size;
            // clicking the backdrop clicks that moved button. Ctrl with keyCode 65 or 97 selects
            // the preview through SelectText.
            @__w.Write(@""": function () {
                fonSuccess();
                if(reload != undefined && reload == 1) {
                    location.reload();
                }
                else {
                    $(this).dialog(""destroy"");
                    $(""#DialogLoader2"").remove();
                }
                $(""body"").css({ overflow: 'inherit' });
            }

        },
        open: function (event, ui) {
            $('#DialogLoader2 form').css('height', 'auto');
            $(""body"").css({ overflow: 'hidden' });
        },
        close: function (event, ui) {
            $(""#DialogLoader2"").remove();
            $(""body"").css(""overflow"", ""auto"");
        },
        create: function(event, ui) {
            $(""body"").css({ overflow: 'hidden' });
            $('#DialogLoader2 form').css('height', 'auto');
        },
        beforeClose: function(event, ui) {
            $(""body"").css({ overflow: 'inherit' });
        }
    });
}   

function PreviewAlert(data) {
    var width = parseInt($(window).width()) * 0.8;
    $('#DialogLoader2').remove();
    $('#previewalertbg').remove();
    $(""body"").append(""<div id='DialogLoader2' style='max-width: "" + width + ""px; border-radius: 3px; display: none; margin-top: 10px;'><div><span style=' margin-top: 10px;' id='dialog2text'></span></div></div>"");
    $(""#DialogLoader2 #dialog2text"").html('<div id=""previewdata"">' + data + '</div>');
    $(""#DialogLoader2"").dialog({
     maxHeight: $(window).height(),
        modal: ""true"",
        width: ""auto"",
        resizable: false,
        open: function (event, ui) {
            let closeBtn = $('#DialogLoader2').prev().find('button');
            closeBtn.css({'top':'10px', 'right':'0px'});
            $('#DialogLoader2').append(closeBtn);
            $('#DialogLoader2').prev().hide();
            $('#DialogLoader2').parent().css({'z-index':'1001', 'padding':'0px'}).before('""<div id=""previewalertbg"" style=""display: none; width: ' + $(window).width() + 'px; height: ' + $(window).height() + 'px; z-index: 101; background-color: black; left: 0; opacity: 0.85; position: fixed; top: 0;""></div>');
            $('#previewalertbg').fadeIn(500);

            $(document).on('keydown', function(e) {
              if ($('#previewdata').length > 0 && e.ctrlKey) {
                if (e.keyCode == 65 || e.keyCode == 97) { // 'A' or 'a'
                  e.preventDefault();
                  SelectText('previewdata');
                }
              }
            });
        },
        close: function (event, ui) {
            $('#previewalertbg').remove();
            $(""#DialogLoader2"").remove();
            $(""body"").css(""overflow"", ""auto"");
        },
        show: {
            effect: 'fade',
            duration: 700
        },
        hide: {
            effect: 'fade',
            duration: 700
        },
        create: function(event, ui) {
            $(""body"").css({ overflow: 'hidden' });
        },
        beforeClose: function(event, ui) {
            $(""body"").css({ overflow: 'inherit' });
        }
    });
}

$(document).on('click', '#previewalertbg', function() {
    $('#DialogLoader2').find('button').trigger('click');
    $(this).fadeOut(500);
});

function CustomError(text) {

    $(""body"").append(""<div id='DialogLoader2'></div>"");
    $(""#DialogLoader2"").html(text);
    $(""#DialogLoader2"").dialog({
     maxHeight: $(window).height(),
        modal: ""true"",
        width: ""auto"",
        title: ""Error"",
        resizable: false,
        buttons: {

            """);
            // CustomError shows text as HTML in a dialog titled Error with a single OK button that
            // destroys and removes #DialogLoader2.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            // Standardpopup loads src into a new #DialogLoader and creates the dialog only in the
            // load callback, so the dialog sizes to the loaded content. widthbox becomes the
            // dialog width, and the widget is centred on the window when it opens. OK runs
            // fonSuccess, then destroys and removes the dialog.
            @__w.Write(@""": function () {
                $(this).dialog(""destroy"");
                $(""#DialogLoader2"").remove();
            }

        },
        open: function (event, ui) {
            
        }

    });
}

function Standardpopup(src, title, fonSuccess, widthbox) {

    if (fonSuccess == undefined) fonSuccess = function (data) { };
    $(""body"").append(""<div id='DialogLoader'></div>"");
    $(""#DialogLoader"").load(src, function () {
    

        $(""#DialogLoader"").dialog({
         maxHeight: $(window).height(),
            modal: ""true"",
            width: widthbox,
            title: title,
            resizable: false,
            open: function(){
                $(""#DialogLoader"").dialog(""widget"").position({
                my: 'center',
                at: 'center',
                of: $(window)
                });
            },
            buttons: {

                """);
            // Scrolling follows the same pattern as CustomAlert: off on create, back on through
            // OK, beforeClose and close.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            // On create, a 0 ms timeout removes document handlers in the focusin.dialog namespace
            // after creation has finished; this happens only when jQuery UI's dialog is loaded.
            // closeStandardDialog does the OK clean-up without fonSuccess. StandardDialog resets
            // the global submitted flag, which saveDialog uses to block a second POST, and
            // replaces any earlier #loadingDialog overlay.
            @__w.Write(@""": function () {
                    fonSuccess();
                    $(this).dialog(""destroy"");
                    $(""#DialogLoader"").remove();
                    $(""body"").css({ overflow: 'inherit' });
                }

            },
            close: function (event, ui) {
                $(""body"").css(""overflow"", ""auto"");
            },
            create: function(event, ui) {
                $(""body"").css({ overflow: 'hidden' });
                $('#DialogLoader form').css('height', 'auto');
                if (window.jQuery && window.jQuery.ui.dialog) {
                setTimeout(function() {
                    $(document).unbind(""focusin.dialog"");
                }, 0);
                }
            },
            beforeClose: function(event, ui) {
                $(""body"").css({ overflow: 'inherit' });
            }

        });
    });

}


function closeStandardDialog(){
    $(""#DialogLoader"").dialog(""destroy"");
    $(""#DialogLoader"").remove();
    $(""body"").css({ overflow: 'inherit' });
}

/* This function makes a standard dialog for adding data to table */
var submitted;
function StandardDialog(src, title, fonSuccess, extraParam1, extraParam2, confirmMessage, functions) {
    submitted = false;
    //open loading dialogscreen
    $(""#loadingDialog"").remove();
    $(""body"").append(""<div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'><style type='text/css'>#DialogLoader form {height: 650px;}</style><img style='position:fixed;top:50%;left:50%; z-index: 1003;' src='");
            // The overlay is added before the content is requested and removed in the load
            // callback, so it covers the page for as long as src is loading.
            @__w.Write(LS.General.PathPrefix());
            // Removing the old #DialogLoader before appending keeps one StandardDialog at a time.
            // Cancel runs closeAction and then cancelCloseAction, as the close handler does, and
            // hides any .colorpicker. Open runs functions.openCallback first, then tags the OK and
            // Cancel buttons with data-testid values.
            @__w.Write(@"images/loading.gif' /></div>"");

    if (fonSuccess == undefined) fonSuccess = function (data) { };
    $(""#DialogLoader"").remove();
    $(""body"").append(""<div id='DialogLoader' style='min-width: 350px;' ><img src='");
            // Content comes from src with isLoad=true added: a.aspx becomes a.aspx?isLoad=true,
            // and a.aspx?id=3 becomes a.aspx?id=3&isLoad=true. Once it arrives, the dialog is
            // centred and Enter in any input clicks the button whose text contains the submit
            // label, unless that button has ui-state-disabled. extraParam2, when given, is stored
            // as URI-encoded JSON in a hidden #hiddendata input. The dialog then opens, the
            // overlay goes, and the caret moves to the end of the first visible text input; an
            // exception there is swallowed.
            @__w.Write(LS.General.PathPrefix());
            // A hidden #chksm input is refreshed on every focusout. It joins the values of counted
            // inputs (checkboxes, radios and hidden or aspNetHidden inputs are skipped; frmAddRule
            // and editrulefrm count only name and conditiontext1, addagentfrm and addclientfrm
            // only name and email). It writes the character codes of at most the first 16
            // characters as one number, divides it by 15, drops one dot and one comma, and keeps
            // 10 characters. For example, ab gives 9798, 9798/15 is 653.2, and the result is 6532.
            // The handler is unbound before binding, so only one copy exists.
            @__w.Write(@"images/loading.gif' /></div>"");
   
   // define name of submit button
   submitBtn = (extraParam1 === undefined) ? """);
            // The default label is the translated Ok. A given extraParam1 becomes the label with a
            // space put between each lower-case letter and the capital that follows it, so
            // AddNewAsset gives Add New Asset. submitBtn has no var, so it is a page global that
            // the Enter-key handler reads later.
            @__w.Write(LS.Tr.Do("Ok", (LS.Tr.TranslationEncoding)2, new object[0]));
            // The button key and text are the label put into a div as HTML and read back as text,
            // which turns entities such as &amp; into plain characters. With a functions object,
            // preSubmitAction runs first and preSubmitCheck must return a truthy value for
            // submitAction to run. closeAction runs as soon as the OK handler ends, before any
            // POST has an answer, and it runs again from the close handler when the dialog closes.
            // Body scrolling is switched back on here even when the save has not finished.
            @__w.Write(@""" : extraParam1.replace(/([a-z])([A-Z])/g, '$1 $2');
   
   // declare functions for buttons
   var dialogButtons = {};
   dialogButtons[$(""<div/>"").html(submitBtn).text()] = { click : function () {
                                    if(functions){ 
                                        if(functions.preSubmitAction) functions.preSubmitAction();
                                        if(functions.preSubmitCheck){ // Check voor alles gesubmit wordt, retrun true om verder te gaan
										    var success = functions.preSubmitCheck();
										    if(success){
											    submitAction(src, title, fonSuccess, encodeURIComponent(extraParam1), extraParam2, confirmMessage, functions);
										    }
									    }else{
											    submitAction(src, title, fonSuccess, encodeURIComponent(extraParam1), extraParam2, confirmMessage, functions);
									    }
                                    }else{
                                        submitAction(src, title, fonSuccess, encodeURIComponent(extraParam1), extraParam2, confirmMessage);
                                    }
                                        
                                    $(""body"").css({ overflow: 'inherit' });
 
                                    if(functions && functions.closeAction) functions.closeAction();
                                },
                                id: ""dialogOK"",
                                text: $(""<div/>"").html(submitBtn).text()
                              }



    dialogButtons[""Cancel""] = { click : function () {
                                        $(this).dialog(""destroy"");
                                        $(""#DialogLoader"").remove();
                                        $(""body"").css({ overflow: 'inherit' });
                                        $('.colorpicker').hide();
                                        if(functions && functions.closeAction) functions.closeAction();
                                        if (functions && functions.cancelCloseAction) functions.cancelCloseAction();
                                    },
                                id: ""dialogCancel"",
                                text: """);
            @__w.Write(LS.Tr.Do("Cancel", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@"""
                              }

    $(""#DialogLoader"").dialog({
    maxHeight: $(window).height(),
        autoOpen: false,
        modal: ""true"",
        width: ""auto"",
        title: title,
        resizable: false,
        draggable: false,
        buttons: dialogButtons,
        close: function (event, ui) {
            $(""#DialogLoader"").remove();
            $(""body"").css({ overflow: 'inherit' });
            if(functions && functions.closeAction) functions.closeAction();
            if (functions && functions.cancelCloseAction) functions.cancelCloseAction();
        },
        open: function (event, ui) {
            if(functions != undefined){
                if(functions.openCallback != undefined){
                    functions.openCallback();
                }
            }
            $(""body"").css({ overflow: 'hidden' });
            $('#DialogLoader form').css('height', 'auto');
            $(""#dialogOK"").attr(""data-testid"", ""button-ok"");
            $(""#dialogCancel"").attr(""data-testid"", ""button-cancel"");
        },
        create: function(event, ui) {
          $(""body"").css({ overflow: 'hidden' });
          $('#DialogLoader form').css('height', 'auto');
        },
        beforeClose: function(event, ui) {
          $(""body"").css({ overflow: 'inherit' });
          $('.colorpicker').hide();
        }
    });
    
    var alteredSrc = src;
    if (src.indexOf('?') != -1) alteredSrc = src+'&isLoad=true';
    else alteredSrc = src+'?isLoad=true'
    $(""#DialogLoader"").load(alteredSrc, function () {
        
        //reset position dialog
        $(""#DialogLoader"").dialog(""widget"").position({
            my: 'center',
            at: 'center',
            of: $(window)
        });
        //disable ENTER SUBMIT and trigger 'Ok' onclick
        $('#DialogLoader input').keypress(function (e) {
            if (e.which == 13) {
                e.preventDefault();
                if(!$("":button:contains('"" + $(""<div/>"").html(submitBtn).text() + ""')"").hasClass('ui-state-disabled')) $("":button:contains('"" + $(""<div/>"").html(submitBtn).text() + ""')"").trigger(""click"");
            }
        });

        if(extraParam2 != undefined) $(""#DialogLoader form"").append('<input style=""display: none;"" id=""hiddendata"" type=""text"" value=""' + encodeURIComponent(JSON.stringify(extraParam2)) + '""/>');
        $(""#DialogLoader form"").append('<input style=""display: none;"" id=""chksm"" type=""text"" value=""101010""/>');
        $(document).off('focusout', '#DialogLoader form input');
        $(document).on('focusout', '#DialogLoader form input', function() {
	    var chksm = '';
            $(""#DialogLoader form input:not(#chksm):not([type='checkbox'])"").each(function() {
                if(!$(this).parent().hasClass('aspNetHidden') && $(this).attr('type') != 'hidden' && $(this).attr('id') != 'hiddendata' && $(this).attr('type') != 'radio'){
                    var addtochksm = true;
                    switch($('#DialogLoader form').attr('id')) {
                        case 'frmAddRule':
                        case 'editrulefrm':
                            if($(this).attr('id') != 'name' && $(this).attr('id') != 'conditiontext1') addtochksm = false;
                            break;
                        case 'addagentfrm':
                        case 'addclientfrm':
                            if($(this).attr('id') != 'name' && $(this).attr('id') != 'email') addtochksm = false;
                            break;
                    }
                    if(addtochksm) {
                        chksm += $(this).val();
                    }
                }
            });
            var chksm2 = '';
	        for(var j = 0; j < chksm.length; j++) {
                var tempj = j;
                if(j > 14) j = chksm.length;
		        chksm2 += chksm.charCodeAt(tempj);
	        }
            $('#DialogLoader form #chksm').val(((chksm2 / 15) + """").replace('.', '').replace(',', '').substring(0, 10));
        });

        $(""#DialogLoader"").dialog(""open"");

        //close loading dialogscreen
        $(""#loadingDialog"").remove();

        //if not snmp password

        var first = $(""#DialogLoader form input[type='text']:visible"").first();
        try{
			SetCaretAtEnd(first[0]);
        }catch(e){}

    });
}

function SetDialogPosition(){  
    $(""#DialogLoader"").dialog(""widget"").position({
        my: 'center',
        at: 'center',
        of: $(window)
    });
}

function submitAction(src, title, fonSuccess, extraParam1, extraParam2, confirmMessage, functions){
	var form = $(""#DialogLoader"").find(""form"");
	var serial = form.serialize();
	if (form.length == 0) form = $(""#dialogpart form""); //if dialog !contain form => form is in dialogpart

	$("".required"", form).addClass(""nospecialsigns""); //auto add specialsign checking on required fields
	//remove no specialsigns from password fields
	$(""#password1"").removeClass(""nospecialsigns"");
	$(""#password"").removeClass(""nospecialsigns"");
    $(""#password2"").removeClass(""nospecialsigns"");
    $(""#password3"").removeClass(""nospecialsigns"");
    $(""#password4"").removeClass(""nospecialsigns"");
    $(""#clientSecret"").removeClass(""nospecialsigns"");
    $(""#certificateThumbprint"").removeClass(""nospecialsigns"");
    $(""#microsoftcloudserviceclientsecret"").removeClass(""nospecialsigns"");
    $(""#microsoftcloudservicecertificatethumbprint"").removeClass(""nospecialsigns"");
    $(""#clientSecretIncoming"").removeClass(""nospecialsigns"");
    $(""#clientSecretOutgoing"").removeClass(""nospecialsigns"");

	$('#DialogLoader form input:first-child').trigger('focusout');

	//Validate
	form.validate({
        errorPlacement: function (error, element) {},
		invalidHandler: function (e, validator) {
			var errors = validator.numberOfInvalids();
			if (errors) {
				$(""div[aria-describedby='DialogLoader']  .ui-dialog-buttonpane div.verror"").remove();
				$(""div[aria-describedby='DialogLoader']  .ui-dialog-buttonpane"").prepend(""<div class='verror' style='float:left;' data-cy='errormessage'></div>"");
				var message = """";
			  
				$(validator.errorList).each(function (key, val) {
					//only add unique errors
					if (message.indexOf(val.message) == -1) message += ""<span class='rred'>* "" + val.message + ""</span><br />"";
				});
				$(""div.verror"").html(message);
				$(""div.verror"").show();
                
                if(functions && functions.invalidCallback){
                    functions.invalidCallback(validator);
                }

			} else {
				$(""div.verror"").hide();
			}
		}
	});

	var isValid = form.valid();

	//CONFIRM CHECKS
	var message = """";
    var validNetbios = false;
    
    if(isValid){
    if($('#ScanningTarget option:selected').val() === undefined){
	    if(confirmMessage != undefined){
            if(typeof(confirmMessage) == 'object'){
                if(confirmMessage.confirm != undefined){
                    message = confirmMessage.confirm;
                }
            }else{
                message = confirmMessage;
            } 
	    }
        }else if($('#ScanningTarget option:selected').val() == 3 && confirmMessage.confirm != undefined){
            message = confirmMessage.confirm;
        }

        if(functions && functions.confirmCheck){
            message = functions.confirmCheck(form);
        }
    }

	if($("".netbios"", form).val() != undefined && $("".netbios"", form).val() != """"){                                                             
		var val = $("".netbios"", form).val() || """";
		var t = val[0] != ""."";
		if ($("".netbios"", form).hasClass(""windowslogin"")) val = val.substr(1, val.length);
        if(val.indexOf(""@"") == -1){
            if (val.indexOf(""."") != -1) message = ""<span style='color:red;'>A netbios name usually doesn't contain a '.',\n\r are you sure this is correct?</span> "";
            if (val.indexOf("" "") != -1 ) message = ""<span style='color:red;'>A netbios name usually doesn't contain a space,\n\r are you sure this is correct?</span>"";
         }
	} 

	if($("".workgroupadd"", form).val() != undefined && $("".workgroupadd"", form).val() != """"){                                                             
		var val = $("".workgroupadd"", form).val() || """";
		var t = val[0] != ""."";
        validNetbios = true;
        if (val.indexOf(""."") != -1) message = ""<span style='color:red;'>It is not possible for a workgroup name to contain a '.'</span> "";
        if(val.indexOf("" "") != -1 ) message = ""<span style='color:red;'>It is not possible for a workgroup name to contain a space</span>"";
	} 

	if($("".targetadd"", form).val() != undefined && $("".targetadd"", form).val() != """"){                                                             
		var val = $("".targetadd"", form).val() || """";
		var t = val[0] != ""."";
        validNetbios = true;
        if (val.indexOf(""."") != -1) message = ""<span style='color:red;'>It is not possible for a computer name to contain a '.'</span> "";
        if(val.indexOf("" "") != -1 ) message = ""<span style='color:red;'>It is not possible for a computer name to contain a space</span>"";
	} 



    if($(""[name='package']"",form).val() != undefined){
		var val = $(""[name='package']"",form).val();
		$.post('");
            // submitAction falls back to the form in #dialogpart when #DialogLoader has none. It
            // adds nospecialsigns to every .required field, then removes it again from the
            // password and secret inputs listed by id. Triggering focusout on the first input
            // refreshes #chksm before the save. Validation places nothing next to the fields;
            // invalidHandler writes each distinct message once, marked with *, into a .verror div
            // on the left of the button pane, and passes the validator to
            // functions.invalidCallback.
            @__w.Write(LS.General.PathPrefix());
            // The confirm text is chosen only for a valid form. Without a selected #ScanningTarget
            // option, it is confirmMessage.confirm for an object or the string itself; with that
            // option at value 3, it is confirmMessage.confirm; functions.confirmCheck(form), when
            // given, overrides both. The field checks below run whatever the validity and
            // overwrite message. A windowslogin .netbios drops its first character, and a value
            // without @ is warned about for a dot or a space, the space text winning when both
            // occur. A value in .workgroupadd or .targetadd sets validNetbios.
            @__w.Write(@"deployment/DeploymentActions.aspx?action=IsShutDownPackage&packageID='+val , function (isShutDownPackage){
			if(isShutDownPackage != ""False"") {
				message = ""<img src='");
            // A form with a package field asks the server whether that package id shuts down; any
            // answer other than the text False replaces message with the warning below. The
            // confirm then runs, and CustomConfirmdialog calls back with true at once for an empty
            // message, so other packages save without a prompt. A #txtshareusername containing
            // admin (case-sensitive, so sysadmin matches and Administrator does not) asks with its
            // own text, while other names save at once. Otherwise a message asks for confirmation,
            // or becomes a blocking error when validNetbios is set.
            @__w.Write(LS.General.PathPrefix());
            // saveDialog checks form.valid() again, so a confirmed but invalid form never posts,
            // then covers the dialog with a .loading layer and disables its buttons. A form with a
            // file input goes through ajaxSubmit in an iframe, sending extraParam1 as JSON of
            // extraParam2 plus chksm. Other forms post only while submitted is clear, with serial,
            // then &extraParam1=JSON when either extra is given, then &chksm=; for example
            // name=x&ids=[1,2]&chksm=6532. A fonSuccess result loosely equal to false (false, 0 or
            // empty text) keeps the dialog and re-enables it; anything else, undefined included,
            // closes it.
            @__w.Write(@"images/p2.png'/><p style='display:inline-block;margin: 10px;'>This package will shut down/reboot all assets it is executed on.</br>Are you sure you want to proceed?</p>"";
			}
			CustomConfirmdialog(message, function (data) {
				 if (data) {
					saveDialog(src, fonSuccess, extraParam1, extraParam2);
				 }else return false;
			});
		});
	}else if($(""#txtshareusername"",form).val() != undefined){
        var username = $(""#txtshareusername"",form).val();
        if(username.indexOf(""admin"") > -1){
            message = ""This seems to be an admin account. Using an administrator account is a severe security risk! <br/>Are you sure you want to use these credentials?"";
		    CustomConfirmdialog(message, function (data) {
			    if (data) {
			    saveDialog(src, fonSuccess, extraParam1, extraParam2);
			    }else return false;
		    });
        }else{
            saveDialog(src, fonSuccess, extraParam1, extraParam2);
        }
    }else {
		if(message != '' && !validNetbios){
			CustomConfirmdialog(message, function (data) {
				 if (data) {
					saveDialog(src, fonSuccess, extraParam1, extraParam2);
				 }else return false;
			});
		}else if(validNetbios && message != '' ){
            $("".ui-dialog-buttonpane div.verror"").remove();
            $("".ui-dialog-buttonpane"").prepend(""<div class='verror' style='float:left;' data-cy='errormessage'></div>"");                
            $(""div.verror"").html(message);
			$(""div.verror"").show();
            return false;
        }else{
            saveDialog(src, fonSuccess, extraParam1, extraParam2);
        }
	}
}

function saveDialog(src, fonSuccess, extraParam1, extraParam2){
    var form = $(""#DialogLoader"").find(""form"");
	var serial = form.serialize();
    var isValid = form.valid();

    if (isValid) {
        //Add saving overlay
	    $(""#DialogLoader"").append(""<div class='loading' style='width:100%; height:100%; background-color:white; opacity:0.7; position:absolute; top:0;left:0;'></div>"");
        $(""#DialogLoader"").parent().find('button').addClass(""ui-state-disabled"");
        $(""#DialogLoader"").parent().find('button').prop(""disabled"", true);

	    //Save Dialog
		if($('#DialogLoader input[type=file]').length > 0 ) {
			var dataarray = {};
			if(extraParam1 != undefined && extraParam2 != undefined) dataarray[extraParam1] =JSON.stringify(extraParam2);
			dataarray['chksm'] = $('#DialogLoader form #chksm').val();
			$('#DialogLoader form').ajaxSubmit({
				url: src,
				type: 'POST',
				data: dataarray,
                dataType: 'json',
				iframe: true,
				complete: function (xhr) {
					var ret = fonSuccess(xhr.responseText);
					if (ret != false) {
						$(""#DialogLoader"").dialog('close');
						$(""#DialogLoader"").remove();
					} else {
						//remove loading screen and try again
						$(""#DialogLoader .loading"").remove();
                        $(""#DialogLoader"").parent().find('button').removeClass(""ui-state-disabled"");
                        $(""#DialogLoader"").parent().find('button').prop(""disabled"", false);
					}
				},
				error: function(data ) {
                    $(""#DialogLoader"").parent().find('button').removeClass(""ui-state-disabled"");
                    $(""#DialogLoader"").parent().find('button').prop(""disabled"", false); 
                    CustomAlert(data);
                }
			});
		}
		else {
			if(!submitted){
				submitted = true;
				$.post(src, ((extraParam1 === undefined && extraParam2 === undefined) ? serial : serial + ""&"" + extraParam1 + ""="" + JSON.stringify(extraParam2)) + ""&chksm="" + $('#DialogLoader form #chksm').val(), function (data) {
					var ret = fonSuccess(data);
					if (ret != false) {
						$(""#DialogLoader"").dialog('destroy');
						$(""#DialogLoader"").remove();
                        
					} else {
						//remove loading screen and try again
						submitted = false;
						$(""#DialogLoader .loading"").remove();
                        $(""#DialogLoader"").parent().find('button').removeClass(""ui-state-disabled"");
                        $(""#DialogLoader"").parent().find('button').prop(""disabled"", false);
					}
				}).fail(function (xhr, status, error) {
					submitted = false;
					CustomAlert(xhr.responseText);
                    $(""#DialogLoader"").parent().find('button').removeClass(""ui-state-disabled"");
                    $(""#DialogLoader"").parent().find('button').prop(""disabled"", false);
				});
			}
		}
    }
}

function SetCaretAtEnd(elem) {
        var elemLen = elem.value.length;
        // For IE Only
        if (document.selection) {
            // Set focus
            elem.focus();
            // Use IE Ranges
            var oSel = document.selection.createRange();
            // Reset position to 0 & then set at end
            oSel.moveStart('character', -elemLen);
            oSel.moveStart('character', elemLen);
            oSel.moveEnd('character', 0);
            oSel.select();
        }
        else if (elem.selectionStart || elem.selectionStart == '0') {
            // Firefox/Chrome
            elem.selectionStart = elemLen;
            elem.selectionEnd = elemLen;
            elem.focus();
        } // if
    } // SetCaretAtEnd()

// this dialog is used to place over a StandardDialog, and send data back to that dialog once this one closes 
window.numberOfAppendDialogs = 0;
function StandardAppendDialog(src, title, fonSuccess, wide, extraParam, extraParam2) {
    window.numberOfAppendDialogs++;
    //open loading dialogscreen
    $(""body"").append(""<div id='loadingDialogAppend"" + window.numberOfAppendDialogs + ""' class='loadingDialogAppend ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'><style type='text/css'>.appendDialog form {height: 650px;}</style><img style='position:fixed;top:50%;left:50%; z-index: 1003;' src='");
            // SetCaretAtEnd uses document.selection where it exists and otherwise sets
            // selectionStart and selectionEnd; the loose compare with '0' lets a caret at position
            // 0 through. StandardAppendDialog raises window.numberOfAppendDialogs first and builds
            // every id from the counter's value at the moment it runs. Each handler therefore acts
            // on the dialog whose number equals the counter, which is the top dialog while dialogs
            // close in reverse order.
            @__w.Write(LS.General.PathPrefix());
            // Each append level gets its own overlay, numbered like its dialog, so stacked dialogs
            // each have their own loading cover.
            @__w.Write(@"images/loading.gif' /></div>"");
    if (fonSuccess == undefined) fonSuccess = function (data) { };
    $(""body"").append(""<div id='DialogLoaderAppend"" + window.numberOfAppendDialogs + ""' class='appendDialog' style='min-width: 350px;'><img src='");
            // The content div starts with a loading image that the load callback replaces; it is
            // at least 350px wide.
            @__w.Write(LS.General.PathPrefix());
            // The dialog is created closed and opened in the load callback once content has
            // arrived; its width is wide when given, otherwise auto.
            @__w.Write(@"images/loading.gif' /></div>"");

    $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).dialog({
     maxHeight: $(window).height(),
        autoOpen: false,
        modal: ""true"",
        width: wide == undefined ? ""auto"" : wide,
        title: title,
        resizable: false,
        draggable: false,

        buttons: {
            """);
            // The OK key is the translated label; its visible text is set separately below.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            // OK disables this dialog's buttons, which sit in the pane after the content div, and
            // repeats submitAction's class changes and validation. It asks through the browser's
            // confirm when a .netbios value contains a dot. A valid form is posted, through
            // ajaxSubmit when it has a file input. Unless fonSuccess returns something loosely
            // false, the answer is copied into #ToAppend inside the StandardDialog beneath, the
            // dialog is removed and the counter lowered. A failed POST alerts, removes the dialog
            // and lowers the counter as well. The buttons are re-enabled at the end of the
            // handler, before any answer arrives.
            @__w.Write(@""": { click : function () {
                $('#DialogLoaderAppend' + window.numberOfAppendDialogs).next().find('.ui-dialog-buttonset button').button('disable');
                var form = $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).find(""form"");

                var serial = form.serialize();


                if (form.length == 0) form = $(""#dialogpart form""); //if dialog !contain form => form is in dialogpart

                $("".required"", form).addClass(""nospecialsigns""); //auto add specialsign checking on required fields
                //remove no specialsigns from password fields
                $(""#password1"").removeClass(""nospecialsigns"");
                $(""#password"").removeClass(""nospecialsigns"");
                $(""#password2"").removeClass(""nospecialsigns"");
                $(""#password3"").removeClass(""nospecialsigns"");
                $(""#password4"").removeClass(""nospecialsigns"");
                $(""#clientSecret"").removeClass(""nospecialsigns"");
                $(""#certificateThumbprint"").removeClass(""nospecialsigns"");
                $(""#microsoftcloudserviceclientsecret"").removeClass(""nospecialsigns"");
                $(""#microsoftcloudservicecertificatethumbprint"").removeClass(""nospecialsigns"");
                $(""#clientSecretIncoming"").removeClass(""nospecialsigns"");
                $(""#clientSecretOutgoing"").removeClass(""nospecialsigns"");

                $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form input:first-child').trigger('focusout');

                //Validate
                form.validate({
                    errorPlacement: function (error, element) {
                        //error.appendTo(element.parent().next());
                        //element.parent().append(""<span class='rred'>*</span>"");


                    },
                    invalidHandler: function (e, validator) {
                        var errors = validator.numberOfInvalids();
                        if (errors) {
                            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" + div.ui-dialog-buttonpane div.verror"").remove();
                            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" + div.ui-dialog-buttonpane"").prepend(""<div class='verror' style='float:left;' data-cy='errormessage'></div>"");
                            var message = """";
                       
                            $(validator.errorList).each(function (key, val) {
                                //only add unique errors
                                if (message.indexOf(val.message) == -1) message += ""<span class='rred'>* "" + val.message + ""</span><br />"";
                            });
                            $(""div.verror"").html(message);
                            $(""div.verror"").show();
                        } else {
                            $(""div.verror"").hide();
                        }
                    }
                });
                var isValid = form.valid();
                //CONFIRM CHECKS
                var val = $("".netbios"", form).attr(""value"") || """";
                var t = val[0] != ""."";
                if ($("".netbios"", form).hasClass(""windowslogin"")) val = val.substr(1, val.length);
                if (val.indexOf(""."") != -1) {
                    var v = confirm(""A netbiosname normally doesn't contains a '.',\n\r are you sure this is correct?"");
                    if (!v) isValid = false;
                }

                if (isValid) {

                    //Add saving overlay
                    $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).append(""<div class='loading' style='width:100%; height:100%; background-color:white; opacity:0.7; position:absolute; top:0;left:0;'></div>"");

                    //Save Dialog
                    if($('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' input[type=file]').length > 0) {
			            var dataarray = {};
			            dataarray['chksm'] = $('#DialogLoader' + window.numberOfAppendDialogs + ' form #chksm').val();
			            $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form').ajaxSubmit({
				            url: src,
				            type: 'POST',
				            data: dataarray,
                            dataType: 'json',
				            iframe: true,
				            complete: function (xhr) {
					            var ret = fonSuccess(xhr.responseText);
					            if (ret != false) {
                                    $(""#DialogLoader #ToAppend"").val(xhr.responseText);
						            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs ).dialog('close');
						            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs ).remove();
                                    window.numberOfAppendDialogs--;
					            } else {
						            //remove loading screen and try again
						            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" .loading"").remove();
					            }
				            },
				            error: function(data ) { CustomAlert(data); }
			            });
		            }
                    else {
                        $.post(src, serial + ""&chksm="" + $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form #chksm').val(), function (data) {
                            var ret = fonSuccess(data);
                            if (ret != false) {
                                $(""#DialogLoader #ToAppend"").val(data);
                                $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).dialog('destroy');
                                $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).remove();
                                window.numberOfAppendDialogs--;
                            } else {
                                //remove loading screen and try again
                                $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" .loading"").remove();
                            }
                        }).fail(function (xhr, status, error) {
                            CustomAlert(xhr.responseText);
                            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).dialog(""destroy"");
                            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).remove();
                            $(""body"").css(""overflow"", ""auto"");
                            window.numberOfAppendDialogs--;
                        });
                    }
                }
                $('#DialogLoaderAppend' + window.numberOfAppendDialogs).next().find('.ui-dialog-buttonset button').button('enable');
                return false;
            }, 'class': 'dialogOK',
               'text' : (extraParam2 === undefined) ? '");
            // The label is the translated OK, or extraParam2 split at each lower-then-upper letter
            // pair as in StandardDialog; here extraParam2 is the label, because extraParam is the
            // load data.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@"' : extraParam2.replace(/([a-z])([A-Z])/g, '$1 $2') },
            '");
            // Cancel destroys and removes the top dialog and lowers the counter; its key and text
            // are both the translated word.
            @__w.Write(LS.Tr.Do("Cancel", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@"': { click : function () {
                $(this).dialog(""destroy"");
                $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).remove();
               // $(""body"").css(""overflow"", ""auto"");
                window.numberOfAppendDialogs--;
            }, 'class': 'dialogCancel',
               'text' : '");
            // The close handler also removes the dialog and lowers the counter. Content is loaded
            // with {data: extraParam}, and jQuery's load sends a POST when given an object. After
            // loading, the dialog is centred, gets a #chksm computed on focusout as in
            // StandardDialog (radios are counted here), opens, drops its overlay and focuses the
            // first text input.
            @__w.Write(LS.Tr.Do("Cancel", (LS.Tr.TranslationEncoding)2, new object[0]));
            // Autosuggest setup: if suggestns is undefined, base and suggestns become one new
            // object, and an existing base.ajlist triggers an error alert before being replaced.
            // The constructor stops early, binding nothing, without getElementById or when the
            // field is not found. sInp holds the last input handled, nInpC its length, aSug the
            // suggestions, and iHigh the one-based highlighted row, 0 for none. A supplied option
            // is kept only when its type matches the default's, so delay '500' as text becomes
            // 900; options without defaults, such as callback or imageBase, stay as given.
            @__w.Write(@"' }   
        },
        close: function (event, ui) {
            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).remove();
            window.numberOfAppendDialogs--;

        },
        open: function (event, ui) {
            $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form').css('height', 'auto');
        }

    });


    $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).load(src, {data: extraParam}, function () {



        //reset position dialog
        $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).dialog(""widget"").position({
            my: 'center',
            at: 'center',
            of: $(window)
        });
        //disable ENTER SUBMIT and trigger 'Ok' onclick
        $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' input').keypress(function (e) {
            if ( $('#DialogLoaderAppend'+ window.numberOfAppendDialogs).next().find("".dialogOK"").attr('class').indexOf('disabled') < -1) {
                if (e.which == 13) {
                    e.preventDefault();
                    $('#DialogLoaderAppend'+ window.numberOfAppendDialogs).next().find("".dialogOK"").click();
                }
            }
        });

        $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" form"").append('<input style=""display: none;"" id=""chksm"" type=""text"" value=""101010""/>');
        $(document).off('focusout', '#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form input');
        $(document).on('focusout', '#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form input', function() {
            var chksm = '';
            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" form input:not(#chksm):not([type='checkbox'])"").each(function() {
                if(!$(this).parent().hasClass('aspNetHidden')  && $(this).attr('type') != 'hidden' && $(this).attr('id') != 'hiddendata'){
                    var addtochksm = true;
                    switch($('#DialogLoader' + window.numberOfAppendDialogs + ' form').attr('id')) {
                        case 'frmAddRule':
                        case 'editrulefrm':
                            if($(this).attr('id') != 'name' && $(this).attr('id') != 'conditiontext1') addtochksm = false;
                            break;
                        case 'addagentfrm':
                        case 'addclientfrm':
                            if($(this).attr('id') != 'name' && $(this).attr('id') != 'email') addtochksm = false;
                            break;
                    }
                    if(addtochksm) {
                        chksm += $(this).val();
                    }
                }
            });
            var chksm2 = '';
	        for(var j = 0; j < chksm.length; j++) {
                var tempj = j;
                if(j > 14) j = chksm.length;
		        chksm2 += chksm.charCodeAt(tempj);
	        }
            $('#DialogLoaderAppend' + window.numberOfAppendDialogs + ' form #chksm').val(((chksm2 / 15) + """").replace('.', '').replace(',', '').substring(0, 10));
        });  

        $(""#DialogLoaderAppend""+ window.numberOfAppendDialogs).dialog(""open"");
        //close loading dialogscreen
        $(""#loadingDialogAppend""+ window.numberOfAppendDialogs).remove();


        //if not snmp password

        var first = $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs + "" form input[type='text']"").first();
        first.focus(); //focus on first TEXTBOX
      

        //var table = $.fn.dataTable.fnTables(true);
        //for (var i = 0; i < table.length; i++) {
        //    $(table[i]).dataTable().fnAdjustColumnSizing();
        //}

 

    });
}


 if (typeof (suggestns) == ""undefined"")
     base = suggestns = {};
 if (typeof (base.ajlist) == ""undefined"")
     base.ajlist = {};
 else
     CustomAlert(""ajlist is already set!"",""Javascript error!"", ""error"");
 // The main function
 base.ajlist = function (id, param) {
     // no DOM - give up!

     if (!document.getElementById)
         return 0;
     // get field via DOM
     this.fld = base.DOM.gE(id);
     if (!this.fld)
         return 0;
     // init variables
     this.sInp = """";
     this.nInpC = 0;
     this.aSug = [];
     this.iHigh = 0;
     // parameters object
     this.oP = param ? param : {};

     // defaults	
     var k, def =
		{
		    minchars: 1,
		    meth: ""get"",
		    varname: ""input"",
		    className: ""ajlist"",
		    timeout: 10000,
		    delay: 900,
		    offsety: 0,
		    shownoresults: false,
		    noresults: ""No results!"",
		    maxheight: 250,
		    cache: false,
		    maxentries: 25
		};
     // Now take user override
     for (k in def) {
         if (typeof (this.oP[k]) != typeof (def[k]))
             this.oP[k] = def[k];
     }
     // set keyup handler for field
     // and prevent autocomplete from client
     var p = this;
     // NOTE: not using addEventListener because UpArrow fired twice in Safari
     //base.DOM.addEvent( this.fld, 'keyup', function(ev){ return pointer.onKeyPress(ev); } );
     this.fld.onkeypress = function (ev) { return p.onKeyPress(ev); };
     this.fld.onkeyup = function (ev) { return p.onKeyUp(ev); };
     this.fld.onkeydown = function (ev) { return p.onKeyDown(ev); };
     // Disable browser autocomplete option
     this.fld.setAttribute(""autocomplete"", ""off"");
 };

 base.ajlist.prototype.onKeyPress = function (ev) {
     var key = (window.event) ? window.event.keyCode : ev.keyCode;
     // set responses to keydown events in the field
     // this allows the user to use the arrow keys to scroll through the results
     // ESCAPE clears the list
     // TAB sets the current highlighted value
     var RETURN = 13;
     var TAB = 9;
     var ESC = 27;
     var ARRUP = 38;
     var ARRDN = 40;

     var bubble = 1;
     switch (key) {
         case RETURN:
             this.setHighlightedValue();
             bubble = 1;
             break;

         case ESC:
             this.clearSuggestions();
             break;
     }
     return bubble;
 };

 base.ajlist.prototype.onKeyDown = function (ev) {
     var key = (window.event) ? window.event.keyCode : ev.keyCode;
     // set responses to keydown events in the field
     // this allows the user to use the arrow keys to scroll through the results
     // ESCAPE clears the list
     // TAB sets the current highlighted value
     var ARRUP = 38;
     var ARRDN = 40;
     var bubble = 1;

     switch (key) {
         case ARRUP:
             this.changeHighlight(key);
             bubble = 0;
             break;
         case ARRDN:
             this.changeHighlight(key);
             bubble = 0;
             break;
     }
     return bubble;
 };

 base.ajlist.prototype.onKeyUp = function (ev) {
     var key = (window.event) ? window.event.keyCode : ev.keyCode;
     // set responses to keydown events in the field
     // this allows the user to use the arrow keys to scroll through the results
     // ESCAPE clears the list
     // TAB sets the current highlighted value
     var ARRUP = 38;
     var ARRDN = 40;
     var bubble = 1;

     switch (key) {
         /*case ARRUP:
         this.changeHighlight(key);
         bubble = 0;
         break;
         case ARRDN:
         this.changeHighlight(key);
         bubble = 0;
         break;*/ 
         default:
             this.getSuggestions(this.fld.value);
     }
     
     return bubble;
 };

 base.ajlist.prototype.getSuggestions = function (val) {
     // if input stays the same, do nothing
     if (val == this.sInp)
         return 0;
     if (val == """")
     // kill list
         base.DOM.remE(this.idAs);
     this.sInp = val;
     // input length is less than the min required to trigger a request
     // do nothing
     if (val.length < this.oP.minchars) {
         this.aSug = [];
         this.nInpC = val.length;
         return 0;
     }
     var ol = this.nInpC; // old length
     this.nInpC = val.length ? val.length : 0;
     // if caching enabled, and user is typing (ie. length of input is increasing)
     // filter results out of aSuggestions from last request
     var l = this.aSug.length;
     if (this.nInpC > ol && l && l < this.oP.maxentries && this.oP.cache) {
         var arr = [];
         for (var i = 0; i < l; i++) {
             if (this.aSug[i].value.substr(0, val.length).toLowerCase() == val.toLowerCase())
                 arr.push(this.aSug[i]);
         }
         this.aSug = arr;

         this.createList(this.aSug);
         return false;
     }
     else
     // do new request
     {
         var pointer = this;
         var input = this.sInp;
         clearTimeout(this.ajID);
         this.ajID = setTimeout(function () { pointer.doAjaxRequest(input) }, this.oP.delay);
     }
     return false;
 };

 base.ajlist.prototype.doAjaxRequest = function (input) {
     // check that saved input is still the value of the field
     if (input != this.fld.value)
         return false;

     var pointer = this;

     //this.fld.className = this.hoverClass;
     // create ajax request
     if (typeof (this.oP.script) == ""function"")
         var url = this.oP.script(encodeURIComponent(this.sInp));
     else
         var url = this.oP.script + this.oP.varname + ""="" + encodeURIComponent(this.sInp);

     if (!url)
         return false;

     var meth = this.oP.meth;
     var input = this.sInp;

     var onSuccessFunc =
		function (req) {
		    pointer.ResetLoading();
		    pointer.setSuggestions(req, input);
		};
     var onErrorFunc =
		function (status) {
		    pointer.ResetLoading();
		    //CustomAlert(""AJAX error: ""+status);
		};

     // Set loading class
     //this.oP.oldClass = this.fld.className;
     //this.fld.className  = this.oP.loadingClass;

     var myAjax = new base.Ajax();
     myAjax.makeRequest(""");
            // keyup calls getSuggestions with the field value on every key. An unchanged value
            // does nothing, an empty one removes the list, and input shorter than minchars clears
            // aSug. With cache on, a value longer than last time and a previous list shorter than
            // maxentries, the list is filtered by case-insensitive prefix without a request.
            // Otherwise the pending request is cancelled and a new one scheduled delay ms later,
            // so typing abc quickly makes one request 900 ms after the last key. doAjaxRequest
            // drops the request if the field changed meanwhile.
            @__w.Write(LS.General.PathPrefix());
            // The answer is parsed from its text as XML. Every <r> element must contain t, i, s, l
            // and e children, since the first match of each is indexed without a check; l becomes
            // the shown value and e the second line. setSuggestions drops the answer when the
            // field changed in the meantime, and the list element gets the id 'as_' plus the field
            // id. In createList the matched part of each value is wrapped in <em> after both
            // strings are HTML-encoded. An empty info becomes a single space, shown as &nbsp;, so
            // every row keeps two lines and the same height.
            @__w.Write(@"autosuggest.aspx?q="" + encodeURIComponent(input), meth, onSuccessFunc, onErrorFunc);
 };

 base.ajlist.prototype.ResetLoading = function () {
     // Restore old class name
     //this.fld.className = this.oP.oldClass;
 }

 base.ajlist.prototype.ParseResponse = function (req) {
     // Perform AJAX response action
     var xml = req.responseXML;
     xml = req.responseText;
     // traverse xml
     // XML dom is required to parse the response

    try // Firefox, Mozilla, Opera, etc.
	{
        parser = new DOMParser();
        xmlDoc = parser.parseFromString(xml, ""text/xml"");
    }
    catch (e) {
        //CustomAlert(""AJAX error"" + e);
        return null;
    }

     xml = xmlDoc;
     // Get records with <r>
     var list = xml.getElementsByTagName('r');
     // Populate the list
     for (i = 0; i < list.length; i++) {
         var image, name, desc;
         image = name = desc = """";

         sdom = list[i].getElementsByTagName(""t"");
         if (sdom[0].childNodes.length > 0) {
             t = sdom[0].childNodes[0].nodeValue;
         }


         sdom = list[i].getElementsByTagName(""i"");
         if (sdom[0].childNodes.length > 0) {
             image = sdom[0].childNodes[0].nodeValue;
         }

         sdom = list[i].getElementsByTagName(""s"");
         if (sdom[0].childNodes.length > 0) {
             s = sdom[0].childNodes[0].nodeValue;
         }
         sdom = list[i].getElementsByTagName(""l"");
         if (sdom[0].childNodes.length > 0) {
             name = sdom[0].childNodes[0].nodeValue;
         }

         sdom = list[i].getElementsByTagName(""e"");
         if (sdom[0].childNodes.length > 0) {
             desc = sdom[0].childNodes[0].nodeValue;
         }
         // Add this details to the map to show and pass it back to caller
         this.aSug.push(
			{
			    'id': i,
			    'value': name,
			    'info': desc,
			    'image': image, // Follwing are just for passing params back
			    't': t,
			    'i': image,
			    's': s,
			    'l': name,
			    'e': desc
			}
		);
     }
 }

 base.ajlist.prototype.setSuggestions = function (req, input) {
     // if field input no longer matches what was passed to the request
     // don not show the suggestions
     if (input != this.fld.value)
         return false;
     // Clear existing list
     this.aSug = [];
     this.ParseResponse(req);
     this.idAs = ""as_"" + this.fld.id;
     this.createList(this.aSug);
 };

 base.ajlist.prototype.createList = function (arr) {
     var pointer = this;
     // get rid of old list
     // and clear the list removal timeout
     base.DOM.remE(this.idAs);
     this.killTimeout();
     // if no results, and shownoresults is false, do nothing
     if (arr.length == 0 && !this.oP.shownoresults)
         return false;
     // create holding div
     var div = base.DOM.cE(""div"", { id: this.idAs, className: this.oP.className });
     // create and populate ul
     var ul = base.DOM.cE(""ul"", { id: ""as_ul"" });
     // loop throught arr of suggestions
     // creating an LI element for each suggestion
     for (var i = 0; i < arr.length; i++) {
         // format output with the input enclosed in a EM element
         // (as HTML, not DOM)
         var val = htmlEncode(arr[i].value);
          this.sInp = htmlEncode(this.sInp);
         var st = val.toLowerCase().indexOf(this.sInp.toLowerCase());
      
         var output = val.substring(0, st) + ""<em>"" + val.substring(st, st + this.sInp.length) + ""</em>"" + val.substring(st + this.sInp.length);
         var span = base.DOM.cE(""span"", {}, output, true);
         if (arr[i].info == """") {
             arr[i].info = "" ""; //Don't eliminate empty row to make the
             // row height same
         }
         if (arr[i].info != """") {
             var br = base.DOM.cE(""br"", {});
             span.appendChild(br);
             if (arr[i].info != ""."") {
                 var small = base.DOM.cE(""small"", {}, arr[i].info);
                 span.appendChild(small);
             }
         }

         var a = base.DOM.cE('a', { href: '");
            // base.DOM.cE copies attr entries as element properties, so className and id work. It
            // adds cont as HTML when html is set, as &nbsp; for a single space, and as text
            // otherwise. gE accepts an id or an element and returns 0 when neither resolves.
            // getPos adds offsetLeft and offsetTop along the offsetParent chain, so a field 20
            // into a box at 100 gives 120. Each row links to goto.aspx with s, t and l query
            // values.
            @__w.Write(LS.General.PathPrefix());
            // The image and text parts are replaced by a table written as HTML, with a 12 px icon
            // from imageBase plus the image name. a.name holds the one-based row number that
            // setHighlight reads on mouseover. Clicking a row takes its value and submits the
            // page's first form. The list sits under the field, as wide as the field, and is
            // removed after timeout ms (10000 by default) unless the pointer or a highlight stops
            // that; leaving restarts removal at 2000 ms. changeHighlight clamps to 1..rows, so
            // with 3 rows Up on row 1 stays on 1.
            @__w.Write(@"goto.aspx?s=' + (arr[i].s === undefined ? '' : arr[i].s) + '&t=' + (arr[i].t === undefined ? '' : arr[i].t) + '&l=' + (arr[i].name === undefined ? '' : arr[i].name) });
         var iDiv = base.DOM.cE(""div"", { className: ""image"" });
         iDiv.style.backgroundImage = ""url('"" + this.oP.imageBase + arr[i].image + ""')"";
         //CustomAlert(""url('"" + this.oP.imageBase + arr[i].image + ""')"");
         var rDiv = base.DOM.cE(""div"", { className: ""right"" });
         rDiv.appendChild(span);
         a.appendChild(iDiv);
         a.appendChild(rDiv);
         var hc = '';
         hc += '<table width=""100%""><tr><td valign=""top"" width=""16"">';
         hc += '<img src=""' + this.oP.imageBase + arr[i].image + '"" width=""12"" height=""12"" align=""absbottom"" style=""margin-top: 2px;""/>';
         hc += '</td><td><div>' + span.innerHTML + '</div></td></tr></table>';
         //alert(hc);
         a.innerHTML = hc;
         // Set link params
         a.name = i + 1;
         a.onclick = function () {
             pointer.setHighlightedValue();
             document.forms[0].submit();
             return false;

         };
         a.onmouseover = function () { pointer.setHighlight(this.name); };
         // Create list ele
         var li = base.DOM.cE(""li"", {});
         if (i == arr.length - 1)
             li.style.border = ""0px"";
         //span.style.backgroundImage= ""url('"" + this.oP.imageBase + arr[i].image + ""')"";
         li.appendChild(a);
         ul.appendChild(li);
     }

     // no results
     if (arr.length == 0 && this.oP.shownoresults) {
         var li = base.DOM.cE(""li"", { className: ""as_warning"" }, this.oP.noresults);
         ul.appendChild(li);
     }

     div.appendChild(ul);
     // get position of target textfield
     // position holding div below it
     // set width of holding div to width of field
     var pos = base.DOM.getPos(this.fld);
     div.style.left = pos.x + ""px"";
     div.style.top = (pos.y + this.fld.offsetHeight + this.oP.offsety) + ""px"";
     div.style.width = this.fld.offsetWidth + ""px"";
     // set mouseover functions for div
     // when mouse pointer leaves div, set a timeout to remove the list after an interval
     // when mouse enters div, kill the timeout so the list won't be removed
     div.onmouseover = function () { pointer.killTimeout() };
     div.onmouseout = function () { pointer.resetTimeout() };
     // add DIV to document
     //alert(div.innerHTML);
     //CustomAlert(""left: "" + pos.x);
     document.getElementsByTagName(""body"")[0].appendChild(div);
     // currently no item is highlighted
     this.iHigh = 0;
     // remove list after an interval
     var pointer = this;
     this.toID = setTimeout(function () { pointer.clearSuggestions() }, this.oP.timeout);
 };

 base.ajlist.prototype.changeHighlight = function (key) {
     var list = base.DOM.gE(""as_ul"");
     if (!list)
         return false;

     var n;

     if (key == 40)
         n = this.iHigh + 1;
     else if (key == 38)
         n = this.iHigh - 1;
     if (n > list.childNodes.length)
         n = list.childNodes.length;
     if (n < 1)
         n = 1;

     this.setHighlight(n);
 };

 base.ajlist.prototype.setHighlight = function (n) {
     var list = base.DOM.gE(""as_ul"");
     if (!list)
         return false;

     if (this.iHigh > 0)
         this.clearHighlight();

     this.iHigh = Number(n);
     list.childNodes[this.iHigh - 1].className = ""as_highlight"";
     this.killTimeout();
 };

 base.ajlist.prototype.clearHighlight = function () {
     var list = base.DOM.gE(""as_ul"");
     if (!list)
         return false;

     if (this.iHigh > 0) {
         list.childNodes[this.iHigh - 1].className = """";
         this.iHigh = 0;
     }
 };

 base.ajlist.prototype.setHighlightedValue = function () {
     if (this.iHigh) {
         this.sInp = this.fld.value = this.aSug[this.iHigh - 1].value;

         // move cursor to end of input (safari)
         this.fld.focus();
         if (this.fld.selectionStart)
             this.fld.setSelectionRange(this.sInp.length, this.sInp.length);
     }
     // pass selected object to callback function, if exists
     if (typeof (this.oP.callback) == ""function"") {
         if ((this.iHigh - 1) != -1) {
             this.oP.callback(this.aSug[this.iHigh - 1]);
         }
         else {
             this.oP.callback(null);
         }
     }
     if (this.iHigh)
         this.clearSuggestions();
 };

 base.ajlist.prototype.killTimeout = function () {
     clearTimeout(this.toID);
 };

 base.ajlist.prototype.resetTimeout = function () {
     clearTimeout(this.toID);
     var pointer = this;
     this.toID = setTimeout(function () { pointer.clearSuggestions() }, 2000);
 };
 base.ajlist.prototype.clearSuggestions = function () {

     this.killTimeout();
     this.iHigh = -1;
     var ele = base.DOM.gE(this.idAs);
     var pointer = this;
     if (ele) {
         var fade = new base.Fader(ele, 1, 0, 250, function () { base.DOM.remE(pointer.idAs) });
     }
 };

 // AJAX PROTOTYPE _____________________________________________

 if (typeof (base.Ajax) == ""undefined"")
     base.Ajax = {}; base.Ajax = function () {
         this.req = {};
         this.isIE = false;
     }; base.Ajax.prototype.makeRequest = function (url, meth, onComp, onErr) {

         if (meth != ""POST"")
             meth = ""GET"";

         this.onComplete = onComp;
         this.onError = onErr;

         var pointer = this;
         //alert(url);

         // branch for native XMLHttpRequest object
         if (window.XMLHttpRequest) {
             this.req = new XMLHttpRequest();
             this.req.onreadystatechange = function () { pointer.processReqChange() };
             this.req.open(""GET"", url, true); //
             this.req.send(null);
             // branch for IE/Windows ActiveX version
         }
         else if (window.ActiveXObject) {
             this.req = new ActiveXObject(""Microsoft.XMLHTTP"");
             if (this.req) {
                 this.req.onreadystatechange = function () { pointer.processReqChange() };
                 this.req.open(meth, url, true);
                 this.req.send();
             }
         }
     };

 base.Ajax.prototype.processReqChange = function () {

     // only if req shows ""loaded""
     if (this.req.readyState == 4) {
         // only if ""OK""
         //CustomAlert(""response "" + this.req.responseText); 
         if (this.req.status == 200) {
             this.onComplete(this.req);
         } else {
             this.onError(this.req.status);
         }
     }
 };

 // DOM PROTOTYPE _____________________________________________

 if (typeof (base.DOM) == ""undefined"")
     base.DOM = {}; /* create element */
 base.DOM.cE = function (type, attr, cont, html) {
     var ne = document.createElement(type);
     if (!ne)
         return 0;

     for (var a in attr)
         ne[a] = attr[a];

     var t = typeof (cont);
     if (t == ""string"" && !html) {
         if (cont == "" "") {
             // Add blank if it is blank
             ne.innerHTML = ""&nbsp;"";
         }
         else
             ne.appendChild(document.createTextNode(cont));
     }
     else if (t == ""string"" && html) {
         ne.innerHTML = cont;
     }
     else if (t == ""object"")
         ne.appendChild(cont);

     return ne;
 }; /* get element */
 base.DOM.gE = function (e) {
     var t = typeof (e);
     if (t == ""undefined"")
         return 0;
     else if (t == ""string"") {
         var re = document.getElementById(e);
         if (!re)
             return 0;
         else if (typeof (re.appendChild) != ""undefined"")
             return re;
         else
             return 0;
     }
     else if (typeof (e.appendChild) != ""undefined"")
         return e;
     else
         return 0;
 }; /* remove element */
 base.DOM.remE = function (ele) {
     var e = this.gE(ele);

     if (!e)
         return 0;
     else
         e.outerHTML = ""  "";
     try {
         if (e.parentNode.removeChild(e))
             return true;
         else
             return 0;
     }
     catch (err) {
         return 0;
     }
 }; /* get position */
 base.DOM.getPos = function (e) {
     var e = this.gE(e);

     var obj = e;

     var curleft = 0;
     if (obj.offsetParent) {
         while (obj.offsetParent) {
             curleft += obj.offsetLeft;
             obj = obj.offsetParent;
         }
     }
     else if (obj.x)
         curleft += obj.x;

     var obj = e;

     var curtop = 0;
     if (obj.offsetParent) {
         while (obj.offsetParent) {
             curtop += obj.offsetTop;
             obj = obj.offsetParent;
         }
     }
     else if (obj.y)
         curtop += obj.y;

     return { x: curleft, y: curtop };
 };

 // FADER PROTOTYPE 
 base.Fader = {};

 base.Fader = function (ele, from, to, fadetime, callback) {
     if (!ele)
         return 0;

     this.e = ele;

     this.from = from;
     this.to = to;

     this.cb = callback;

     this.nDur = fadetime;

     this.nInt = 50;
     this.nTime = 0;

     var p = this;
     this.nID = setInterval(function () { p._fade() }, this.nInt);
 };
 base.Fader.prototype._fade = function () {
     this.nTime += this.nInt;

     var ieop = Math.round(this._tween(this.nTime, this.from, this.to, this.nDur) * 100);
     var op = ieop / 100;
     this.e.style.opacity = op;

     if (this.nTime == this.nDur) {
         clearInterval(this.nID);
         if (this.cb != undefined)
             this.cb();
     }
 }; base.Fader.prototype._tween = function (t, b, c, d) {
     return b + ((c - b) * (t / d));
 };


 // hover box

 // variable to have cancel timer
 var ct;
 // Timer for closing the popup div
 var popup_close_time = 100;
 // mouse hover wait time to fire AJAX timer
 var popup_hover_wait_time = 40;
 var pcancel = false;
 var popup_dont_show = false;
 var popup_div_id = ""#load"";
 var popup_ajax_pane = ""#ac"";
 var popup_selector = "".popup"";
 var popup_ajax_url = """);
            // setHighlightedValue copies the highlighted value into the field and into sInp, so
            // the next keyup sees no change and sends no request. It then calls the callback
            // option with that item, or with null when iHigh is 0. clearSuggestions fades the list
            // with base.Fader, which moves opacity linearly every 50 ms, rounded to two decimals;
            // 250 ms gives 0.8, 0.6, 0.4, 0.2 and 0, then removal. The fade ends only when elapsed
            // time equals fadetime exactly, so fadetime must be a multiple of 50. The
            // XMLHttpRequest branch of makeRequest always uses GET.
            @__w.Write(LS.General.PathPrefix());
            // Hover popups for .popup elements, bound on document ready: entering one cancels a
            // pending hide, waits 40 ms, loads hoverasset.aspx with the element's URI-encoded rel
            // into #ac, then places and shows #load unless leaving has set pcancel meanwhile.
            // Leaving cancels a load not yet started, and dclear empties and hides the popup 100
            // ms later; entering the popup cancels that. On a page taller than the window, outside
            // Chrome and without #fastactionsbar, entering the popup freezes scrolling: html gets
            // the noscroll class and a top of minus the scroll offset, such as -300px, which
            // leaving reads back to scroll to 300.
            @__w.Write(@"hoverasset.aspx?comp="";
 // Refresh time for ajax div
 var refresh_time = 15000;

 function dclear() {
     // Cancel popup window
     ct = setTimeout(function () {
         // Clear ajax content
         $(popup_ajax_pane).html("""");
         // Hide popup div
         $(popup_div_id).hide();
     }, popup_close_time);
 }

 // Set all init functinos



 $(document).ready(function (parameters) {

     LoadHoverPopup();
 });



 //popup function

 function LoadHoverPopup() {


      $(document).off(""mouseenter"",popup_selector);
     $(document).off(""mouseenter"",popup_selector);



     // Set div refresh function
     //update();
     var timer = 0;
     $(document).on(""mouseenter"",popup_selector,
        function () {

            if(!popup_dont_show)
             {
                pcancel = false;
                // cache current object
                var t = $(this);
                var pelewidth = t.parent().css('width') === undefined || t.parent().css('width') === '' ? t.width() : t.parent().width();
                if(pelewidth > 270) pelewidth = t.width();
                var pp = $(popup_ajax_pane);
                // get the offset            --> //FROM Window, not parent!!! (.position())
                var off = (t.parent().children().length != 1 || t.parent().css('width') === undefined || t.parent().css('width') === '') ? t.offset() : t.parent().offset();
                if($.browser.chrome ) {
                    if(t.parent().css('zoom') != 1) off = {left: parseInt(parseInt(t.offset().left) * t.parent().css('zoom')), top: parseInt(parseInt(t.offset().top) * t.parent().css('zoom'))}
                    if(t.parent().parent().css('zoom') != 1) off = {left: parseInt(parseInt(t.offset().left) * t.parent().parent().css('zoom')), top: parseInt(parseInt(t.offset().top) * t.parent().parent().css('zoom'))}
                    if(t.parent().parent().parent().css('zoom') != 1) off = {left: parseInt(parseInt(t.offset().left) * t.parent().parent().parent().css('zoom')), top: parseInt(parseInt(t.offset().top) * t.parent().parent().parent().css('zoom'))}
                }
                // compute top and left value
                var left = off.left + pelewidth + 5;
                var top = off.top + t.height() / 2;
                // Kill any previos request
                clearTimeout(ct);
                // Get the parameter from the object rel tag
                var param = encodeURIComponent(t.attr(""rel""));

                timer = setTimeout(
                    function () {

                        pp.load(popup_ajax_url + param,
                            function () {
                                
                                var doc = $(document);
                                var popup = $(popup_div_id);

                                var elementX = off.left;
                                var elementY = off.top;
                                var elementHeight = t.height();
                                var elementWidth = pelewidth;
                                var scrollTop = doc.scrollTop();
                                var scrollLeft = doc.scrollLeft();
                
                                var windowHeight = $(window).height();
                                var windowWidth = $(window).outerWidth();
                                var popupWidth = popup.outerWidth();
                                var popupHeight = popup.outerHeight();
                                
                                var gap = 15;
                                var arrowOnTopShift = 22;        //shift to position popuparrow next to a small element
                                var arrowOnBottomShift = popupHeight - (popupHeight * 0.06) - 10;
             
                                var arrowOnLeftShift = 22;        //shift to position popuparrow next to a small element
                                var arrowOnRightShift = 212;
                                popup.removeClass(""leftTopArrow"").removeClass(""rightTopArrow"").removeClass(""bottomLeftArrow"").removeClass(""topLeftArrow"").removeClass(""leftBottomArrow"").removeClass(""rightBottomArrow"").removeClass(""bottomRightArrow"").removeClass(""topRightArrow"");  //reset arrow

                 

                                if(t.hasClass('forceToBottom')) {
                                    top = elementY - scrollTop+ elementHeight + gap;
                                    left = elementX - scrollLeft - arrowOnRightShift;
                                    popup.addClass('topMiddleArrow');
                                }
                                else if((elementX - scrollLeft + elementWidth + gap + popupWidth) < windowWidth && (elementY - scrollTop + popupHeight - arrowOnTopShift) < windowHeight && (elementY - scrollTop - arrowOnTopShift) > 0){ //position right, arrow on top
                                    left = elementX - scrollLeft + elementWidth + gap;
                                    top = elementY - scrollTop - arrowOnTopShift;
                                    popup.addClass(""leftTopArrow"")
                                } else if((elementX - scrollLeft - gap - popupWidth) > 0 && (elementY - scrollTop + popupHeight - arrowOnTopShift) < windowHeight && (elementY - scrollTop - arrowOnTopShift) > 0){                   //position left, arrow on top
                                    left = elementX - scrollLeft- gap - popupWidth;
                                    top = elementY - scrollTop - arrowOnTopShift;
                                    popup.addClass(""rightTopArrow"")
                                } else if((elementY - scrollTop- gap - popupHeight) > 0 && (elementX  - scrollLeft + popupWidth - arrowOnLeftShift) < windowWidth && (elementX - scrollLeft - arrowOnLeftShift) > 0){                    //position top, arrow on left
                                    top = elementY - scrollTop - gap - popupHeight;
                                    left = elementX - scrollLeft - arrowOnLeftShift;
                                    popup.addClass(""bottomLeftArrow"")
                                } else if ((elementY - scrollTop + elementHeight + gap + popupHeight) < windowHeight  && (elementX - scrollLeft + popupWidth - arrowOnLeftShift) < windowWidth && (elementX - scrollLeft - arrowOnLeftShift) > 0){ //position bottom, arrow on left
                                    top = elementY - scrollTop+ elementHeight + gap;
                                    left = elementX - scrollLeft - arrowOnLeftShift;
                                    popup.addClass(""topLeftArrow"")
                                }else if((elementX - scrollLeft + elementWidth + gap + popupWidth) < windowWidth && (elementY - scrollTop + popupHeight - arrowOnBottomShift) < windowHeight && (elementY - scrollTop - arrowOnBottomShift) > 0){ //position right, arrow on bottom
                                    left = elementX - scrollLeft + elementWidth + gap;
                                    top = elementY - scrollTop - arrowOnBottomShift;
                                    popup.addClass(""leftBottomArrow"")
                                } else if((elementX - scrollLeft - gap - popupWidth) > 0 && (elementY - scrollTop + popupHeight - arrowOnBottomShift) < windowHeight && (elementY - scrollTop - arrowOnBottomShift) > 0){                   //position left, arrow on bottom
                                    left = elementX - scrollLeft- gap - popupWidth;
                                    top = elementY - scrollTop - arrowOnBottomShift;
                                    popup.addClass(""rightBottomArrow"")
                                } else if((elementY - scrollTop- gap - popupHeight) > 0 && (elementX  - scrollLeft + popupWidth - arrowOnRightShift) < windowWidth && (elementX - scrollLeft - arrowOnRightShift) > 0){                    //position top, arrow on right
                                    top = elementY - scrollTop - gap - popupHeight;
                                    left = elementX - scrollLeft - arrowOnRightShift;
                                    popup.addClass(""bottomRightArrow"")
                                } else if ((elementY - scrollTop + elementHeight + gap + popupHeight) < windowHeight  && (elementX - scrollLeft + popupWidth - arrowOnRightShift) < windowWidth && (elementX - scrollLeft - arrowOnRightShift) > 0){ //position bottom, arrow on right
                                    top = elementY - scrollTop+ elementHeight + gap;
                                    left = elementX - scrollLeft - arrowOnRightShift;
                                    popup.addClass(""topRightArrow"")
                                }

                                // Set the new position and show it
                                if (pcancel == false) {
                                    popup.hide().css({ ""left"": left , ""top"": top }).show();


                                }
                            });
                    }, popup_hover_wait_time);
             }
        });

    $(document).on(""mouseleave"",popup_selector,
	function () {
	    // Mouser out even, cancel the request if pending
	    pcancel = true;
	    clearTimeout(timer);
	    dclear();
	}
);
     // Keep the popup till mouser is over the popup window
    var oldReptitleMarginTop = 0;
     $(document).on(""mouseenter"",popup_div_id,
	function () {
	    pcancel = false;
	    clearTimeout(ct);
        if ($(document).height() > $(window).height() && !$.browser.chrome && $('#fastactionsbar').length == 0) {
            var scrollTop = ($('html').scrollTop()) ? $('html').scrollTop() : $('body').scrollTop(); // Works for Chrome, Firefox, IE...
            $('html').addClass('noscroll').css('top',-scrollTop);
            $('#assetMenuLeft, .menuleft').css('margin-top', scrollTop + 'px');
            $('#SelectServerTab').css('margin-top', scrollTop + 'px'); 
            var reptitleMarginTop = $('#reptitle').css('margin-top');
            oldReptitleMarginTop = reptitleMarginTop === undefined ? 0 : parseInt(reptitleMarginTop);
            $('#reptitle').css('margin-top', (scrollTop + oldReptitleMarginTop) + 'px');    
            $('body').css('overflow-y', 'hidden');   
            // helpdesk fix
            $('#fastactionsbar').prev().css('top', $('.grtop').height() + 'px');   
            if($('#fastactionsbar').length > 0) $('html').css('overflow-y', 'visible');
        }
	});
     $(document).on(""mouseleave"",popup_div_id,
	function () {
	    pcancel = true;
	    dclear();
        if($(document).height() > $(window).height() && !$.browser.chrome && $('#fastactionsbar').length == 0) {
            var scrollTop = parseInt($('html').css('top'));
            $('html').removeClass('noscroll');
            $('html,body').scrollTop(-scrollTop); 
            $('body').css('overflow-y', '');  
            $('#assetMenuLeft, .menuleft').css('margin-top', '');
            $('#SelectServerTab').css('margin-top', '0px'); 
            $('#reptitle').css('margin-top', oldReptitleMarginTop + 'px');
            // helpdesk fix
            $('#fastactionsbar').prev().css('top', '');   
            $('html').css('overflow-y', '');
        }
	});
}

function runApp(methodid, actionid, assetid, userdomain, username, ask) {
    $.post('");
            // Placement uses window coordinates, the element's offset minus scroll. A
            // forceToBottom element goes below with topMiddleArrow. Otherwise the first of eight
            // layouts that fits is taken: right, then left, with the arrow near the top; above,
            // then below, with the arrow at the left; then the same four with the arrow lower or
            // further right. With no scroll, an element at 100,400 and 50 wide, a 300 by 200 popup
            // and a 1200 by 800 window: 465 < 1200, 578 < 800 and 378 > 0, so left is 165, top
            // 378, with leftTopArrow. If nothing fits, the values set on entry stay.
            @__w.Write(LS.General.PathPrefix());
            // runApp posts the ids to GlobalActions getaction; on success Emsg holds the command
            // text, which is confirmed first only when ask is the string true. runAppGo passes it
            // on. For a user agent containing chrome or edge, initExtension adds a script from the
            // first extension id's version.js and, once loaded, posts {application, command} to
            // this window. If loading fails, the second id is tried, and after that
            // callbackOnBrowserExtensionError. Other browsers post the message when #FFExtension
            // exists, else call the plugin object on window or pluginobj.runApp; any exception
            // falls back to the error callback.
            @__w.Write(@"GlobalActions.aspx?action=getaction', {methodid: methodid, actionid: actionid, assetid: assetid, userdomain: userdomain, username: username}, function(act) {
        var act = JSON.parse(act);
        if(act.Error) CustomAlert(act.Emsg, """", ""error"");
        else {
            if (ask == ""true"") {
                CustomConfirmdialog(""Do you want to run : "" + ""'"" + act.Emsg + ""'?"", function (data) {
                    if (data) {
                        runAppGo(act.Emsg);
                    }
                });
            }
            else runAppGo(act.Emsg);   
        }
    });
}

var initExtension = function (ExtName, ExtID, par, options) {
    var s = document.createElement('script');
    s.onload = function () { window.postMessage({""application"" : ""RalvoRix"", ""command"" : par}, ""*""); };
    s.onerror = function () { 
                    if(options && options.onerror){
                        options.onerror(); 
                    } else{
                        callbackOnBrowserExtensionError();
                    }
                };
    s.src = 'chrome-extension://' + ExtID + '/js/version.js';
    document.body.appendChild(s);
}

function runAppGo(par) {
    try {
        if(/chrome/.test(navigator.userAgent.toLowerCase()) || /edge/.test(navigator.userAgent.toLowerCase())) {
            initExtension('RalvoRix Shell Execute', 'EXTENSION_ID_PRIMARY', par, {onerror: function(){initExtension('RalvoRix Shell Execute', 'EXTENSION_ID_SECONDARY', par)}})
        }
        else 
        {
            if(document.getElementById('FFExtension'))
            {
                window.postMessage({""application"" : ""RalvoRix"", ""command"" : par}, ""*"");
            }
            else
            {
                if (window.ralvorixplugin)
                {
                    window.ralvorixplugin.execute(par);
                } 
                else 
                {
                    pluginobj.runApp(par);
                }
            }
        }
    }
    catch(e) { 
        callbackOnBrowserExtensionError();
    }
}

function callbackOnBrowserExtensionError(errorMessage) {
    Standardpopup('");
            // Opens Asset/ConfigureBrowserExtension.aspx in a 700px Standardpopup with a fixed
            // title.
            @__w.Write(LS.General.PathPrefix());
            // decimalToHexString maps negative numbers into 32-bit two's complement before
            // printing upper-case hex: -1 becomes 4294967295, printed FFFFFFFF, -16 becomes
            // FFFFFFF0, and 255 stays FF. WidgetLoaded counts calls in the global
            // widgetLoadedCount. While that count does not exceed widCount, it binds a click on
            // .widgetTestDialog links that opens ShowDialogWidget with the link's href, shows the
            // href and resets the count to 0.
            @__w.Write(@"Asset/ConfigureBrowserExtension.aspx', 'Web browser configuration issue', undefined, ""700px"");
}

function decimalToHexString(number) {
    if (number < 0) {
        number = 0xFFFFFFFF + number + 1;
    }

    return number.toString(16).toUpperCase();
}

function redirect() {
    window.location = 'http://www.assetvendor.example/kb/customactions.aspx';
}

     function WidgetLoaded(WidgetDivID) {
            if (++widgetLoadedCount <= widCount) {
                $("".widgetTestDialog"").click(function(e) {
                    ShowDialogWidget($(this).attr(""href""), ""Widget-test"");

                    e.preventDefault();
                    alert($(this).attr(""href""));
                    widgetLoadedCount = 0;
                    return false;
                });
            }

        }

        function DeleteWidget(obj) {
            CustomConfirmdialog('Are you sure you want to delete this widget?', function (data) {
                if (data) {
                    var $portlet = $(obj).parents('.dragbox');
                    $.post('");
            // DeleteWidget finds the .dragbox around the clicked element and sends its xml:lang
            // attribute as the widget ID. The box is removed only when the answer arrives, but
            // widCount drops and RefreshGUI runs right after the request is sent, so .pageHeader
            // shows once the count reaches 0.
            @__w.Write(LS.General.PathPrefix());
            // EditWidget toggles the box's .editpanel and focuses its first input. Tab navigates
            // to the clicked element's lang attribute, and SaveTabs only returns false. htmlDecode
            // reads text back out of HTML through a detached div. escapeHtml replaces & < > " '
            // and /, so a<b/c becomes a&lt;b&#x2F;c. fixedEncodeURIComponent also encodes what
            // encodeURIComponent leaves alone, ! ' ( ) through escape and * as %2A, so it's(1)*
            // becomes it%27s%281%29%2A.
            @__w.Write(@"WidgetHandler.ashx', { MethodName: 'DeleteWidgets', ID: $portlet.attr('xml:lang') }, function(data) {
                        $portlet.remove();
                    });
                    widCount--;
                    RefreshGUI();
                }
            });
        }

        function EditWidget(obj) {
            $(obj).parents('.dragbox').find('.editpanel').toggle();
            $(obj).parents('.dragbox').find('.editpanel').find('input').first().focus();
        }

        function ShowWidgets() {
            if (!$('.pageHeader').is("":visible"")) $('.pageHeader').toggle();
        }

        function AddWidgetsToggle() {
            $('.pageHeader').toggle();
            if ($('.pageHeader').is("":visible"")) {
            
                $('.column').css('border', '0px');
                $('.column').css('margin', '0px');

            } else {

                $('.column').css('border', '0px');
                $('.column').css('margin', '0px');
            }
        }

        function RefreshGUI() {
            //If No Widgets => show Addwidgets
            if (widCount <= 0) ShowWidgets();
        }

/*////////////////////////////////
//
//      Tab Functions
//
*/
////////////////////////////////

         function Tab(obj) {
            window.location.href = $(obj).attr(""lang"");
        }



        function SaveTabs() {

            return false;
        }
        
        
        
        
        //VARIOUS FUNCTIONS
        
        
function htmlEncode(value){
  //create a in-memory div, set it's inner text(which jQuery automatically encodes)
  //then grab the encoded contents back out.  The div never exists on the page.
  return $('<div/>').text(value).html();
}

function htmlDecode(value){
  return $('<div/>').html(value).text();
}


window.entityMap = {
    ""&"": ""&amp;"",
    ""<"": ""&lt;"",
    "">"": ""&gt;"",
    '""': '&quot;',
    ""'"": '&#39;',
    ""/"": '&#x2F;'
  };

  function escapeHtml(string) {
    return String(string).replace(/[&<>""'\/]/g, function (s) {
      return window.entityMap[s];
    });
  }
  
function fixedEncodeURIComponent (str) {
  return encodeURIComponent(str).replace(/[!'()]/g, escape).replace(/\*/g, ""%2A"");
}

$(document).on('mouseover', '.infoImageBalloon', function(e) {
    var type = $(this).attr('rel').substring(0,1);
    $('#infoBalloon p').html($(this).attr('rel').substring(1,$(this).attr('rel').length));

    var position = $(this).offset();
    var left = ((position.left + $('#infoBalloon').width()) > $(window).width() ? position.left - 320 + (300 - parseInt($('#infoBalloon').width())) : position.left + 40) - parseInt($(window).scrollLeft());
    var top = position.top - $(window).scrollTop();
    top = top > 10 ? top - 10 : top;
    var toplifted = false;
    if (top + $('#infoBalloon').height() > $(window).height()) {
        top -= ($('#infoBalloon').height() - 30);
        toplifted = true;
    }

    if((position.left + $('#infoBalloon').width()) > $(window).width()) {
        $('#infoBalloon div').addClass('rbblue');
        $('#infoBalloon div').removeClass('lbblue');
        $('#infoBalloon div').css({'top':(top + 10 + (toplifted ? $('#infoBalloon').height() - 40 : 0)) + 'px','left':(left + 1 + parseInt($('#infoBalloon').width())) + 'px'});
    }
    else {
        if(type == 2) {
            left += $(this).width() - 35;
        }
        $('#infoBalloon div').addClass('lbblue');
        $('#infoBalloon div').removeClass('rbblue');
        $('#infoBalloon div').css({'top':(top + 10 + (toplifted ? $('#infoBalloon').height() - 40 : 0)) + 'px','left':(left - 15) + 'px'});
    }

    $('#infoBalloon').css({'top':top + 'px','left':left + 'px'});
    $('#infoBalloon').stop(true,true).hide().fadeIn(500, 'swing', function(){if(parseInt($('#infoBalloon').height()) < 30) $('#infoBalloon').height('30');});
});
            
$(document).on('mouseout', '.infoImageBalloon', function(e) {
    $('#infoBalloon').hide();
});

$(document).on('mouseleave', '#infoBalloon', function(e) {
    if(!$(this).hasClass('prevclosing')) $('#infoBalloon').stop(true,true).show().fadeOut({ duration: 300, queue: false }).slideUp(700, 'swing');
    else $('#infoBalloon').hide();
});

$(document).on('mouseover', '#infoBalloon', function(e) {
    if(!$(this).hasClass('prevclosing')) $('#infoBalloon').css('left', '-9999px').hide();
});

$(document).on('mouseover', '.infoImageBalloon2', function(e) {
    clearTimeout(window.tooltipTimeout);
    var type = $(this).attr('rel').substring(0,1);
    $('#infoBalloonImage p').html($(this).attr('rel').substring(1,$(this).attr('rel').length));
    var position = $(this).offset();
    var left = ((position.left + $('#infoBalloonImage').width()) > $(window).width() ? position.left - 320 + (300 - parseInt($('#infoBalloonImage').width())) : position.left + 40) - parseInt($(window).scrollLeft());
    var top = position.top - $(window).scrollTop();
    top = top > 10 ? top - 10 : top;
    var toplifted = false;
    
    if (top + $('#infoBalloonImage').height() > $(window).height()) {
        top -= ($('#infoBalloonImage').height() - 30);
        toplifted = true;
    }

    if((position.left + $('#infoBalloonImage').width()) > $(window).width()) {
        $('#infoBalloonImage div').addClass('rbblue');
        $('#infoBalloonImage div').removeClass('lbblue');
        $('#infoBalloonImage div').css({'top':(top + 10 + (toplifted ? $('#infoBalloonImage').height() - 40 : 0)) + 'px','left':(left + 1 + parseInt($('#infoBalloonImage').width())) + 'px'});
    }
    else {
        if(type == 2) {
            left += $(this).width() - 35;
        }
        $('#infoBalloonImage div').addClass('lbblue');
        $('#infoBalloonImage div').removeClass('rbblue');
        $('#infoBalloonImage div').css({'top':(top + 10 + (toplifted ? $('#infoBalloonImage').height() - 40 : 0)) + 'px','left':(left - 15) + 'px'});
    }
    $('#infoBalloonImage').height(""350px;"");
    $('#infoBalloonImage').css({'top':top + 'px','left':left + 'px','display':''});
    
    if(parseInt($('#infoBalloonImage').height()) < 30) $('#infoBalloonImage').height('30');
    //$('#infoBalloonImage').width('550');
});
            
$(document).on('mouseout', '.infoImageBalloon2', function(e) {
    window.tooltipTimeout = setTimeout(function(){ 
                                $('#infoBalloonImage p').html('');
                                $('#infoBalloonImage').css('display','none'); 
                            }, 300);
});
                            
$(document).on('mouseover', '#infoBalloonImage', function(e) {      
    clearTimeout(window.tooltipTimeout);                  
});     
                            
$(document).on('mouseout', '#infoBalloonImage', function(e) {      
    clearTimeout(window.tooltipTimeout);   
    window.tooltipTimeout = setTimeout(function(){ 
                                $('#infoBalloonImage p').html('');
                                $('#infoBalloonImage').css('display','none'); 
                            }, 300);               
});                  

function CustomConfirmdialog(message, success, type, btn3, closeCallback, unorderedList, title) {
    if(message != '') {
        //open loading dialogscreen
        //$(""#loadingDialogCC"").remove();
        //$(""body"").append(""<div id='loadingDialogCC' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'><img style='position:fixed;top:50%;left:50%; z-index: 1003;' src='");
            // Tooltips on .infoImageBalloon take the first character of rel as a type and show the
            // rest as HTML. The balloon goes 40 px right of the element, or to its left when it
            // would pass the window edge: at left 900 with a 300 px balloon in a 1100 px window it
            // moves to 900-320+0=580. Top is raised 10 px, and further by the height less 30 when
            // the balloon would pass the bottom. Type 2 on the right adds the element width less
            // 35. The .infoImageBalloon2 variant hides after 300 ms, and hovering the balloon
            // cancels that.
            @__w.Write(LS.General.PathPrefix());
            // CustomConfirmdialog replaces an earlier #DialogLoaderCC and shows message as HTML,
            // followed by unorderedList as bullets when given. type picks the labels: text
            // containing | gives its two parts, such as Save|Discard; -1 gives literal Yes and No;
            // 2 gives translated OK and Cancel; 3 gives OK and Logout; anything else gives
            // translated Yes and No. The buttons call success with true or false, and btn3 adds a
            // third that calls success(3); each then restores scrolling and calls closeCallback.
            // Labels are object keys, so two equal labels leave one button.
            @__w.Write(@"images/loading.gif' /></div>"");

        $(""#DialogLoaderCC"").remove();
        $(""body"").append(""<div id='DialogLoaderCC' style='min-width: 280px; min-height: 100px; z-index: 1002; max-width: 500px; padding: 22px;' ></div>"");
        var listHtml = '';
        if(unorderedList !== undefined) {
            listHtml = '<br/><ul>';
            for(var i = 0; i < unorderedList.length; i++) {
                listHtml += '<li>' + unorderedList[i] + '</li>'
            }
            listHtml += '</ul>';
        }
        $('#DialogLoaderCC').html(message + listHtml);

        var dialogButtons = {};
        var splittedType = type === undefined ? '' : type.toString().split('|');

        var okButton = splittedType.length > 1 ? splittedType[0] : (type == ""-1"" ? ""Yes"" : (type == ""2"" || type == ""3"" ? """);
            // The translated OK and Yes fill branches of one nested conditional expression in the
            // script; which one is used is decided in the browser from type.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""" : """);
            @__w.Write(LS.Tr.Do("Yes", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@"""));
        dialogButtons[okButton] = function () {
                                    $(this).dialog(""close"");
                                    $(""#DialogLoaderCC"").remove();
                                    success(true);
                                    $(""body"").css({ overflow: 'inherit' });
                                    if(closeCallback != undefined) closeCallback();
                                    return true;
                                }

        var cancelButton = splittedType.length > 1 ? splittedType[1] : (type == ""-1"" ? ""No"" : (type == ""2"" ? """);
            // cancelButton follows the same type rules, with one translation for each branch.
            @__w.Write(LS.Tr.Do("Cancel", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""" : (type == ""3"" ? """);
            // Type 3 pairs OK with a translated Logout instead of Cancel.
            @__w.Write(LS.Tr.Do("Logout", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""" : """);
            @__w.Write(LS.Tr.Do("No", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""")));
        dialogButtons[cancelButton] = function () {
                                $(this).dialog(""close"");
                                $(""#DialogLoaderCC"").remove();
                                success(false);
                                $(""body"").css({ overflow: 'inherit' });
                                if(closeCallback != undefined) closeCallback();
                                return false;
                            }
        
        if(btn3 != undefined && btn3 != '') {
            dialogButtons[btn3] = function () {
                                        $(this).dialog(""close"");
                                        $(""#DialogLoaderCC"").remove();
                                        success(3);
                                        $(""body"").css({ overflow: 'inherit' });
                                        if(closeCallback != undefined) closeCallback();
                                        return false;
                                    }
        }

        $(""#DialogLoaderCC"").dialog({
            maxHeight: $(window).height(), 
            autoOpen: true,
            modal: ""true"",
            width: ""auto"",
            title: title ? title : """);
            // A missing or empty title becomes the translated Confirmation.
            @__w.Write(LS.Tr.Do("Confirmation", (LS.Tr.TranslationEncoding)2, new object[0]));
            // On close, a type that is none of -1, 2, 3 or 4, with no btn3 and no | in it, is
            // called as a function, so a function passed as type runs whenever the dialog closes.
            // An off-screen text input takes focus so keys reach the dialog; unless type is 4,
            // Enter and Space click the button whose label contains the OK or Yes text. The title
            // bar's close button is removed. An empty message skips the dialog, calls
            // success(true) at once and returns true.
            @__w.Write(@""",
            resizable: false,
            draggable: false,
            buttons: dialogButtons,
            close: function (event, ui) {
                if(type != undefined && type != ""-1"" && type != ""2"" && type != ""3"" && type != ""4"" && btn3 === undefined && splittedType.length < 2){
                    type();
                }
                $(""body"").css({ overflow: 'inherit' });
                $(""#DialogLoaderCC"").remove();
               // $(""body"").css(""overflow"", ""auto"");
                $(""#loadingDialogCC"").remove();
                if(closeCallback != undefined) closeCallback();
            },
            create: function(event, ui) {
              $(""body"").css({ overflow: 'hidden' });
              $(window).scrollLeft(0);
            },
            beforeClose: function(event, ui) {
              $(""body"").css({ overflow: 'inherit' });
            }
        });

        $('#DialogLoaderCC').append('<input type=""text"" style=""position: absolute; left: -9999px;""/>');
        $('#DialogLoaderCC input').focus();
        if(type != ""4"") {
            $('#DialogLoaderCC input').keypress(function (e) {
                if (e.which == 13) {
                    e.preventDefault();
                    $(""#DialogLoaderCC"").parent().find("":button:contains('"" + (type == ""-1"" ? ""Yes"" : (type == ""2"" || type == ""3"" ? """);
            // The Enter and Space branches repeat okButton's label choice; :contains matches any
            // button whose text includes it.
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""" : """);
            @__w.Write(LS.Tr.Do("Yes", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""")) + ""')"").trigger(""click"");
                }
                else if (e.which == 32) {
                    e.preventDefault();
                    $(""#DialogLoaderCC"").parent().find("":button:contains('"" + (type == ""-1"" ? ""Yes"" : (type == ""2"" || type == ""3"" ? """);
            @__w.Write(LS.Tr.Do("OK", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""" : """);
            @__w.Write(LS.Tr.Do("Yes", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@""")) + ""')"").trigger(""click"");
                }
            });
            $(""#DialogLoaderCC"").parent().find("":button:contains('Yes')"").attr(""data-cy"",""confirmation-yesbutton"");
            $(""#DialogLoaderCC"").parent().find("":button:contains('No')"").attr(""data-cy"",""confirmation-nobutton"");
        }
        $('#DialogLoaderCC').prev().find('button').remove();
    }
    else {
        $(""#DialogLoaderCC"").remove();
        success(true);
        $(""body"").css({ overflow: 'inherit' });
        return true;
    }
}

    String.prototype.hashify = function() {
            return this.replace(/#([A-Za-z0-9\/\.]*)/g, function(m) {
                return '<a target=""_blank"" href=""http://twitter.com/search?q=' + m.replace('#','') + '"">' + m + ""</a>"";
            });
        };

        String.prototype.linkify = function(){
            return this.replace(/[A-Za-z]+:\/\/[A-Za-z0-9-_]+\.[A-Za-z0-9-_:%&\?\/.=]+/, function(m) {
               var l = '<a target=""_blank"" href=""'+m+'"">' + m + ""</a>"";
                return l;
            });
        };

        String.prototype.atify = function() {
            return this.replace(/@[\w]+/g, function(m) {
                return '<a target=""_blank"" href=""http://www.twitter.com/' + m.replace('@','') + '"">' + m + ""</a>"";
            });
        }; 
        
        
            
    function timeSince(date) {

    var seconds = Math.floor((new Date() - date) / 1000);

    var interval = Math.floor(seconds / 31536000);

    if (interval >= 1) {
        return interval + "" years"";
    }
    interval = Math.floor(seconds / 2592000);
    if (interval >= 1) {
        return interval + "" months"";
    }
    interval = Math.floor(seconds / 86400);
    if (interval >= 1) {
        return interval + "" days"";
    }
    interval = Math.floor(seconds / 3600);
    if (interval >= 1) {
        return interval + "" hours"";
    }
    interval = Math.floor(seconds / 60);
    if (interval >= 1) {
        return interval + "" min"";
    }
    return Math.floor(seconds) + "" sec"";
}

function rgb2hex(rgb) {
    if (rgb.search(""rgb"") == -1 ) {
        return rgb;
    }
    rgb = rgb.match(/^rgb\((\d+),\s*(\d+),\s*(\d+)\)$/);
    function hex(x) {
        return (""0"" + parseInt(x).toString(16)).slice(-2);
    }
    return ""#"" + hex(rgb[1]) + hex(rgb[2]) + hex(rgb[3]);
}
function cleditorOptions(width, height, internal) {

    return {
        width:        width, // width not including margins, borders or padding
        height:       height, // height not including margins, borders or padding
        controls:     // controls to add to the toolbar
            ""bold italic underline strikethrough subscript superscript | font size "" +
            ""style | color highlight removeformat | bullets numbering | outdent "" +
            ""indent | alignleft center alignright justify | undo redo | "" +
            ""rule image link unlink pastecode | cut copy paste pastetext | source | "",
        colors:       // colors in the color popup
            ""FFF FCC FC9 FF9 FFC 9F9 9FF CFF CCF FCF "" +
            ""CCC F66 F96 FF6 FF3 6F9 3FF 6FF 99F F9F "" +
            ""BBB F00 F90 FC6 FF0 3F3 6CC 3CF 66C C6C "" +
            ""999 C00 F60 FC3 FC0 3C0 0CC 36F 63F C3C "" +
            ""666 900 C60 C93 990 090 399 33F 60C 939 "" +
            ""333 600 930 963 660 060 366 009 339 636 "" +
            ""000 300 630 633 330 030 033 006 309 303"",
        fonts:        // font names in the font popup
            ""Arial,Arial Black,Comic Sans MS,Courier New,Narrow,Garamond,"" +
            ""Georgia,Impact,Sans Serif,Serif,Tahoma,Trebuchet MS,Verdana"",
        sizes:        // sizes in the font size popup
            ""1,2,3,4,5,6,7"",
        styles:       // styles in the style popup
            [[""Paragraph"", ""<p>""], [""Header 1"", ""<h1>""], [""Header 2"", ""<h2>""],
            [""Header 3"", ""<h3>""],  [""Header 4"",""<h4>""],  [""Header 5"",""<h5>""],
            [""Header 6"",""<h6>""]],
        useCSS:       false, // use CSS to style HTML when possible (not supported in ie)
        docType:      // Document type contained within the editor
            '<!DOCTYPE HTML>',
        docCSSFile:   '");
            // cleditorOptions returns the editor settings: toolbar, colour grid, fonts, sizes and
            // paragraph styles, and the stylesheet loaded into the editor's frame.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"css/cleditorstyles.css?");
            // The web version is HTML-encoded and added as the stylesheet's query, so a new
            // version gives a new stylesheet URL.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // Clicks on editor toolbar buttons or popup entries trigger a click on #dropzone, and
            // clicking the link of an attachment row removes that row. textwriter empties each
            // element and types its text back one character per delay ms, adding delimiter on
            // every other step. hideContextMenu, run on every mouse move over the body, updates
            // the textarea of the editor whose context menu was opened, then forgets it.
            // createCLeditor caps height at 600 and lays a drop zone over the editor frame at
            // z-index 3; a click lowers it to 1 so the frame takes input, and the editor's blur
            // raises it again.
            @__w.Write(@"',
        bodyStyle:    // style to assign to document body contained within the editor
            ""margin:4px; font:10pt Arial,Verdana; cursor:text""
    };
}

$(document).on('click', '.cleditorButton, .cleditorPopup div', function() {
    $('#dropzone').trigger('click');
});

$(document).on('click', '.inlineattachment a, .templateattachment a', function(e) {
    e.preventDefault();
    $(this).parent().remove();
});

$.fn.textwriter = function(delimiter, delay) {
    this.each(function() {
        var $ele = $(this), str = $ele.text(), progress = 0;
        $ele.text('');
        var timer = setInterval(function() {
            $ele.text(str.substring(0, progress++) + (progress & 1 ? delimiter : ''));
            if (progress >= str.length) clearInterval(timer);
        }, delay);
    });
    return this;
};

window.inlineattachmentteller = 0;
window.templateattachmentteller = 0;
window.pastedimageteller = 0;

function hideContextMenu(){
    if(window.contextMenuEditor != undefined){
        var editor = $(window.contextMenuEditor).cleditor()[0];
        if(editor != undefined) editor.updateTextArea();
    }
    window.contextMenuEditor = undefined;
}
$(document).on('mousemove', 'body', function() {hideContextMenu();});

function createCLeditor(textareaid, file_wrap_list, inlineattachments, width, height, internal) {

    if(height > 600) height = 600;

    $('#' + textareaid).cleditor(cleditorOptions(width, height, internal));
    $('#' + textareaid).closest('.cleditorMain').css('position', 'relative').append('<div id=""dropzone' + textareaid + '"" style=""position: absolute; left: 0px; top: 26px; width: 100%; height: ' + (height - 25) + 'px; z-index: 3;""></div>');
    $('#' + textareaid).closest('.cleditorMain').find('iframe').css({ 'z-index': '2', 'position': 'absolute' });

    $('#' + textareaid).closest('.cleditorMain').attr('id', 'dropeditor' + textareaid);
    $(document).on('click', '#dropzone' + textareaid + ', #'+textareaid+""iframe"", function () { 
        $(this).css('z-index', '1'); 
        if(window.chrome){
                var win = $('#' + textareaid).cleditor()[0].$frame[0].contentWindow;
                var range = win.document.createRange();
                range.setStart(win.document.body, 0);
                range.setEnd(win.document.body, 0);
                win.document.body.focus();
        }else{
            $('#' + textareaid).cleditor()[0].focus(); 
        }

    });
    if($('#' + textareaid).cleditor()[0] != undefined) $('#' + textareaid).cleditor()[0].blurred(function () { $('#dropzone' + textareaid).css('z-index', '3'); });
    
    DragUpload('dropeditor' + textareaid, function (e, file) {
        if (file.type.indexOf('image') > -1 && file.name.indexOf('.tiff') == -1) {
            var imagetext = '<span><img style=""max-width: 950px;"" src=""' + this.result + '"" alt=""' + file.name + '""/></span>';
            $('#' + textareaid).cleditor()[0].execCommand('inserthtml', imagetext);
            $('#' + textareaid).cleditor()[0].updateFrame();
            $('#' + textareaid).cleditor()[0].focus();
        }
        else {
            window.inlineattachmentteller++;
            $('#' + textareaid).closest('form').find('.MultiFile-list').append('<div class=""MultiFile-label inlineattachment""><a class=""MultiFile-remove"" href=""#"">x</a><span class=""MultiFile-title"" title=""File selected: ' + file.name + '""><b>' + file.name + '</b></span><input type=""hidden"" id=""inlineattachment' + window.inlineattachmentteller + '"" name=""inlineattachment' + window.inlineattachmentteller + '"" value=""' + this.result + '""/><input type=""hidden"" id=""inlineattachmentname' + window.inlineattachmentteller + '"" name=""inlineattachmentname' + window.inlineattachmentteller + '"" value=""' + file.name + '""/></div>');
            $('#' + textareaid).closest('form').find('.MultiFile-list').find('> div:last-child').effect('highlight', 1000);
            $('#' + inlineattachments).val(window.inlineattachmentteller);

            $.post('");
            // A dropped file whose type contains image and whose name lacks .tiff is inserted
            // inline as a data URL. Any other file becomes an attachment row in the form's
            // .MultiFile-list, with hidden inputs holding its data and name under the next
            // inlineattachmentteller number, and that number is stored in the inlineattachments
            // field.
            @__w.Write(LS.General.PathPrefix());
            // teller sends the row's own number and then raises the counter again. The answer's
            // AddedRows[0][0] names the row whose icon gets filled in, and page_white.png is used
            // when the answer has Error.
            @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=geticon', {file:file.name, teller:window.inlineattachmentteller++}, function(data) {
                data = JSON.parse(data);
                var icon = 'page_white.png';
                if(!data.Error) {
                    icon = data.Emsg;
                }
                $('#' + textareaid).closest('form').find('.MultiFile-list').find('#inlineattachment' + data.AddedRows[0][0]).prev().html('&nbsp;<img width=""16"" height=""16"" align=""absbottom"" src=""");
            // The icon is put in front of the existing title HTML of the row found by the returned
            // number.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"images/' + icon + '"" alt=""""/>' + $('#' + textareaid).closest('form').find('.MultiFile-list').find('#inlineattachment' + data.AddedRows[0][0]).prev().html());
            }); 
        }
        $('#' + textareaid).cleditor()[0].updateTextArea();
    });
    $('#dropeditor' + textareaid + ' textarea').css({ 'position': 'absolute', 'z-index': '2' });
    /*$('#dropeditor' + textareaid).resizable({ handles: 's', minHeight: '150', resize: function () { 
            $('#dropeditor' + textareaid + ' iframe, #dropeditor' + textareaid + ' #dropzone' + textareaid + ', #dropeditor' + textareaid + ' textarea').css('height', $('#dropeditor' + textareaid).height() - 27 + 'px'); 
        } 
    });*/
    
    if($('#' + textareaid).closest('.ui-dialog-content').length === 0) cleditorAutoResize(textareaid);
    
    ");
            // Server side: the toolbar link for inserting a template is written into the script
            // only when LS.User.Current().IsAgent() returns true, so other users' copies of the
            // script lack that statement.
            if (LS.User.Current().IsAgent()) {
                // The appended span floats left beside the toolbar buttons and holds a link with
                // the id inserttemplate.
                @__w.Write("$('#' + textareaid).closest('.cleditorToolbar').append('<span id=\"insertemplatespan\" style=\"float: left; padding-left: 5px; margin-top: 5px; position: relative;\"><a href=\"#\" style=\"margin-top: -4px; color: black;\" id=\"inserttemplate\">");
                // The link text is translated on the server and ends up inside a single-quoted
                // string of the script.
                @__w.Write(LS.Tr.Do("Insert template", (LS.Tr.TranslationEncoding)2, new object[0]));
                @__w.Write("</a></span>');");
            }
            // The editor frame gets the id textareaid plus iframe, and every paste syncs the
            // textarea on the next tick. When window.chrome exists, a paste is handled by hand:
            // clipboard HTML is inserted without its StartFragment and EndFragment markers,
            // otherwise plain text, and a pasted file such as an image is read and inserted as a
            // data-URL image. Focus sets window.isActive 200 ms later. Links get their href as
            // title on hover, and scrolling repositions the toolbar when the editor is in
            // DialogLoader or DialogLoaderAppend. Editor popups are raised one z-index above the
            // first popup's value.
            @__w.Write(@"

    // handle contextmenu paste
    $('#dropeditor' + textareaid + ' iframe').attr('id', textareaid + 'iframe');
    $('#dropeditor' + textareaid + ' iframe').contents().find(""body"").unbind('paste');
    $('#dropeditor' + textareaid + ' iframe').contents().find(""body"").bind('paste', function() {
        setTimeout(function() { $('#' + textareaid).cleditor()[0].updateTextArea();}, 0);
    });

    $('.cleditorPopup').find('input, textarea').addClass('stylish');

    $('#' + textareaid).cleditor()[0].focus(function() {
        setTimeout(function() {window.isActive = true;}, 200);
    });
    var iframe = $('#' + textareaid + 'iframe').contents();
    iframe.on(""paste"", function(event){
        if (window.chrome){

            event.preventDefault();

            var htmlContent = $((event.clipboardData || event.originalEvent.clipboardData).getData(""text/html""));

            var editor = $('#'+textareaid).cleditor()[0];
            editor.focus();

            /*$.each(htmlContent, function(){ 
                if($(this).is(""style"")){
                    $('#' + textareaid + 'iframe').contents().find('body').prepend($(this));
                }
            });*/

            if((event.clipboardData || event.originalEvent.clipboardData).getData(""text/html"") != '') editor.execCommand('inserthtml', (event.clipboardData || event.originalEvent.clipboardData).getData(""text/html"").replace(/<!--StartFragment-->/g, '').replace(/<!--EndFragment-->/g, ''));
            else if((event.clipboardData || event.originalEvent.clipboardData).getData(""text/plain"") != '') editor.execCommand('inserttext', (event.clipboardData || event.originalEvent.clipboardData).getData(""text/plain""));

            var items = (event.clipboardData || event.originalEvent.clipboardData).items;
            if(items != undefined) {
                var reader = new FileReader();
                reader.onload = function(event) {
                    editor.execCommand('inserthtml', '<img src=\""' + event.target.result + '\"" alt=\""\"">', false);
                };
                
                if(items[0] != undefined) {
                    var blob = items[0].getAsFile();
                    if(blob != null){
                        reader.readAsDataURL(blob);
                        event.preventDefault();
                    }
                }
            }
            
            $('#' + textareaid).cleditor()[0].updateFrame();
        }  
    });
    
    $('#dropeditor' + textareaid + ' iframe').contents().find(""body"").unbind('contextmenu');
    $('#dropeditor' + textareaid + ' iframe').contents().find(""body"").bind('contextmenu', function() {
        window.contextMenuEditor = '#' + textareaid;
    });
    
    iframe.on('mouseover', 'a',  function () { if($(this).attr(""title"") === undefined || $(this).attr(""title"") == """") { $(this).attr(""title"", $(this).attr(""href"")); } });

    $('#dropeditor' + textareaid).parents().find("".ui-dialog-content"").scroll(function () {
        calculateEditorBarPosition(textareaid);
    });

    $(window).scroll(function () {
        if($('#dropeditor' + textareaid).parents().find("".ui-dialog[aria-describedby='DialogLoader']"").length != 0 || $('#dropeditor' + textareaid).parents().find("".ui-dialog[aria-describedby='DialogLoaderAppend']"").length != 0){
            calculateEditorBarPosition(textareaid);
        }
    });
    
    //setTimeout(function() {$('#' + textareaid).cleditor().trigger('change')}, 1);

    var popupZIndex = $('.cleditorPopup').first().css('z-index');
    if(popupZIndex !== undefined && popupZIndex !== '') {
        $('.cleditorPopup').css('z-index', parseInt(popupZIndex) + 1);
    }
}

    function calculateEditorBarPosition(textareaid){
        var editor = $('#dropeditor' + textareaid);
            if (editor.length != 0) {
                var bar = editor.find('.cleditorToolbar');
                var dialog = editor.parents().find("".ui-dialog[aria-describedby='DialogLoader']"");
                if(dialog.length == 0 ) dialog = editor.parents().find("".ui-dialog[aria-describedby='DialogLoaderAppend']"");
                var header = dialog.find("".ui-dialog-titlebar"");
                var headerBottom = header.offset().top + header.outerHeight() - $(window).scrollTop();
                var editorTop = editor.offset().top - $(window).scrollTop(); 
                var barBottom = bar.offset().top + bar.outerHeight() - $(window).scrollTop();
                var editorBottom = editor.offset().top + editor.outerHeight() - $(window).scrollTop();
                var buttonPaneTop = dialog.find("".ui-dialog-buttonpane"").offset().top - $(window).scrollTop();
                var leftPos = editor.offset().left + 2;
                var width = editor.outerWidth()-2;
                if (headerBottom < 0 && (editorTop <= headerBottom || editorTop <= 0) && bar.outerHeight() <= editorBottom && bar.outerHeight() < buttonPaneTop) {
                    bar.css(""top"", 0);
                    bar.css(""left"", leftPos);
                    bar.css(""width"", width);
                    bar.css(""position"", ""fixed"");
                    bar.css(""z-index"", 89);
                } else if (editorTop <= headerBottom && headerBottom + bar.outerHeight() <= editorBottom && headerBottom + bar.outerHeight()< buttonPaneTop) {
                    bar.css(""top"", headerBottom);
                    bar.css(""left"", leftPos);
                    bar.css(""width"", width);
                    bar.css(""position"", ""fixed"");
                    bar.css(""z-index"", 89);
                } else if (barBottom >= editorBottom && editorBottom > 0 && editorBottom - bar.outerHeight() < buttonPaneTop) {
                    bar.css(""top"", editorBottom - bar.outerHeight());
                    bar.css(""left"", leftPos);
                    bar.css(""width"", width);
                    bar.css(""position"", ""fixed"");
                    bar.css(""z-index"", 89);
                }
                else {
                    bar.css(""top"", '');
                    bar.css(""left"", '');
                    bar.css(""width"", '');
                    bar.css(""position"", '');
                    bar.css(""z-index"", '');
                }
            }
    }

function replaceSelectedText(replacementText) {
    var sel, range;
    if (window.getSelection) {
        sel = window.getSelection();
        if (sel.rangeCount) {
            range = sel.getRangeAt(0);
            range.deleteContents();
            range.insertNode(document.createTextNode(replacementText));
        }
    } else if (document.selection && document.selection.createRange) {
        range = document.selection.createRange();
        range.text = replacementText;
    }
}


function makeTicketHistoryItem(typeID, action, actionName, type, iconColor, name, newValue, ruleName) {
    var ruleText = ruleName === undefined || ruleName === null || ruleName === '' ? '' : (' (' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Dispatching rule", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(@": ' + ruleName + ')'));
    var text = '';
    switch(typeID) {
        case historyType.StatusChanged:
            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("State changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b class=\"ticketstate\" style=\"' + iconColor + ' float: none;\">' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;\n        case historyType.TypeChanged:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Type changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("helpdesk/icons/' + iconColor + '\" align=\"absbottom\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;\n        case historyType.PriorityChanged:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Priority changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b style=\"border-radius: 6px; color: #ffffff; font-weight: bold; box-shadow: 1px 1px 4px #BBBBBB; padding: 2px;' + iconColor + '\">' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;\n        case historyType.TeamChanged:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Team changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b style=\"color:' + iconColor + '; font-weight: normal;\">' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;\n        case historyType.AgentAssigned:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user--arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Assigned to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b>' + actionName + '<\\/b>';\n            break;\n        case historyType.DeadlineChanged:\n            text = '<img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/clock.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Deadline changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' ' + action;\n            break;\n        case historyType.AssetAdded:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Asset", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/' + iconColor + '\" align=\"absbottom\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + actionName + '<\\/b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TaskAdded:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date_add.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Event added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ': <b>' + action + '<\\/b>';\n            break;\n        case historyType.Merged:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/arrow-merge.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp<b>#' + type + '<\\/b>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("merged into this ticket", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.Flagged:\n            text = (action == '1' || action == 'True' ) ? ('<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_' + iconColor + '.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Follow up added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + (type > 0 ? (': ' + type + ' ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("days", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("')) : (type == 0 ? ': ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("today", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') : ''))) : '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/flag_grey.png\" height=\"16\" width=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Follow up removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.AddedPublicNote:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note3.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Note added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.AddedInternalNote:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note.gif\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Internal note added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TicketCreated:\n            text = '<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/startnew16.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket created", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.AssetRemoved:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Asset", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/' + iconColor + '\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;<b>' + actionName + '<\\/b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TaskRemoved:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date_delete.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Event removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ': <b>' + action + '<\\/b>';\n            break;\n        case historyType.CustomfieldAdded:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Custom field", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/customfields.png\"\\/>&nbsp;<b>' + actionName + '<\\/b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(" ");
            @__w.Write(LS.Tr.Do("by", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b>' + name + '<\\/b>';\n            if($.trim(newValue) != '') text += '<br />' + '<img alt=\"\" width=\"10\" height=\"10\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/disc.png\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Value", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp;' + newValue + (newValue.indexOf(\"<ul\") >= 0 ? '' : '<br/>');\n            break;\n        case historyType.CustomfieldRemoved:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Custom field", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/customfields.png\"\\/>&nbsp;<b>' + actionName + '<\\/b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(" ");
            @__w.Write(LS.Tr.Do("by", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b>' + name + '<\\/b>';\n            if($.trim(action) != '') text += '<br />' + '<img alt=\"\" width=\"10\" height=\"10\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/disc.png\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Old value", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp;' + action + (action.indexOf(\"<ul\") >= 0 ? '' : '<br/>');\n            break;\n        case historyType.CustomfieldAltered:\n            text = htmlEncode('");
            @__w.Write(LS.Tr.Do("Custom field", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/customfields.png\"\\/>&nbsp;<b>' + actionName + '<\\/b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("altered", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(" ");
            @__w.Write(LS.Tr.Do("by", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b>' + name + '<\\/b>';\n            if($.trim(newValue) != $.trim(action)) {\n                text += '<br />' + '<img alt=\"\" width=\"10\" height=\"10\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/disc.png\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Old value", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp;' + action + (action.indexOf(\"<ul\") >= 0 ? '' : '<br/>');\n                text += '<img alt=\"\" width=\"10\" height=\"10\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/disc.png\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("New value", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp;' + newValue + (newValue.indexOf(\"<ul\") >= 0 ? '' : '<br/>');\n            }\n            break;\n        case historyType.DispatcherRuleApplied:\n            text = '<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/application--arrow.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket dispatching rule applied", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ': ' + actionName;\n            break;\n        case historyType.DeclaredAsSpam:\n            text = '<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layout_ignore.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ignored", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.NotSpam:\n            text = '<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layout_enabled.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Undo ignore", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.EditedNote:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note_edit.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Note edited", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.EditedTask:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date_edit.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Event edited", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.UserDataAltered:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user-edit.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("User data altered", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TicketuserAltered:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/groups.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket user altered", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("from", (LS.Tr.TranslationEncoding)2, new object[0]).ToLowerInvariant());
            @__w.Write("') + ' <b>' + iconColor + '</b> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("to", (LS.Tr.TranslationEncoding)2, new object[0]).ToLowerInvariant());
            @__w.Write("') + ' <b>' + newValue + '</b>';\n            break;\n        case historyType.TicketSLAchanged:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/alarm-clock-select-remain.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket SLA changed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TicketSLAtimeincreased:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/alarm-clock-select-remain.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket SLA changed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.CustomSLAadded:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/alarm-clock-select-remain.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Custom SLA added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.SLARemoved:\n            text += '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/alarm-clock-select-remain.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("SLA removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.NoteAddedAndStateChanged:\n            text = '<img alt=\"\" align=\"absmiddle\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note3.png\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Note added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("and", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("State changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;<b class=\"ticketstate\" style=\"' + iconColor + ' float: none;\">' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;\n        case historyType.TicketCreatedAndAgentAssigned:\n            text = '<img width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/startnew16.png\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket created", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("and", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user--arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Assigned to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ' <b>' + actionName + '<\\/b>';\n            break;\n        case historyType.SubscriberAdded:\n        case historyType.Subscribertypealtered:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layer--arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + actionName + '<\\/b>&nbsp;' + (typeID == 32 ? htmlEncode('");
            @__w.Write(LS.Tr.Do("subscribed as", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') : htmlEncode('");
            @__w.Write(LS.Tr.Do("ticket subscription changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("')) + ': ';\n            switch (type) {\n                case 1:\n                    text += '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/agent.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Secondary agent", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n                    break;\n                case 2:\n                    text += '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note.gif\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Limited to internal notes", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n                    break;\n                case 3:\n                    text += '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/eye.png\" width=\"16\" height=\"16\"/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Can only view ticket", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            }\n            break;\n        case historyType.Subscriberremoved:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layer--minus.png\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + actionName + '<\\/b>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("ticket subscription removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.Unassigned:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user--minus.png\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + actionName + '<\\/b>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("unassigned", (LS.Tr.TranslationEncoding)2, new object[0]).ToLowerInvariant());
            @__w.Write("');\n            break;\n        case historyType.AgentTransferClient:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/agent_transfer.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Agent transfer", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;(' + htmlEncode('");
            @__w.Write(LS.Tr.Do("user", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '): <b>' + actionName + '<\\/b>&nbsp;to&nbsp;<b>' + iconColor + '<\\/b>';\n            break;\n        case historyType.AgentTransferAgent:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/agent_transfer.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Agent transfer", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;(' + htmlEncode('");
            @__w.Write(LS.Tr.Do("agent", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '): <b>' + actionName + '<\\/b>&nbsp;to&nbsp;<b>' + iconColor + '<\\/b>';\n            break;\n        case historyType.CreatedDuplicate:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/startnew16_arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Created duplicate", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;<b>#' + action + '<\\/b>';\n            break;\n        case historyType.DuplicatedFrom:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/startnew16_arrow.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Duplicated from", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;<b>#' + action + '<\\/b>';\n            break;\n        case historyType.CCClientRemoved:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user-delete.png\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + iconColor + '<\\/b>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("removed as CC user", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.CCClientAdded:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/users--plus.png\" width=\"16\" height=\"16\"\\/>&nbsp;<b>' + iconColor + '<\\/b>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("added as CC user", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.SetPersonal:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_comment.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Set personal", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.UnsetPersonal:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_comment_del.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Unset personal", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TaskRemovedFromTicket:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/date_link.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Event removed from ticket", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.UserTransfer:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/user_transfer.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("User transfer", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ': <b>' + actionName + '<\\/b>&nbsp;to&nbsp;<b>' + iconColor + '<\\/b>';\n            break;\n        case historyType.TicketEdited:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/layout_wrench.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Ticket subject/description edited", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.TimeWorkedEdited:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/hammer.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Time worked of note set to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp' + $(\"<textarea/>\").html(action).text();\n            break;\n        case historyType.TimeWorkedRemoved:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/hammer--minus.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Time worked of note removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("');\n            break;\n        case historyType.InternalNoteAddedAndStateChanged:\n            text = '<img alt=\"\" align=\"absmiddle\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/note.gif\" width=\"16\" height=\"16\"\\/> ' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Internal note added", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("and", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("State changed to", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + '&nbsp;<b class=\"ticketstate\" style=\"' + iconColor + ' float: none;\">' + capitalizeFirstLetter(actionName) + '<\\/b>';\n            break;    \n        case historyType.AttachmentRemoved:\n            text = '<img alt=\"\" align=\"absbottom\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/attachment_delete.png\" width=\"16\" height=\"16\"\\/>&nbsp;' + htmlEncode('");
            @__w.Write(LS.Tr.Do("Attachment removed", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("') + ':&nbsp<b>' + action + '<\\/b>';\n            break;\n    }\n    return text + ruleText;\n}\n                \nfunction capitalizeFirstLetter(string) {\n    return string.charAt(0).toUpperCase() + string.slice(1);\n}\n\nfunction SelectText(element) {\n    var doc = document\n        , text = doc.getElementById(element)\n        , range, selection\n    ;    \n    if (doc.body.createTextRange) {\n        range = document.body.createTextRange();\n        range.moveToElementText(text);\n        range.select();\n    } else if (window.getSelection) {\n        selection = window.getSelection();        \n        range = document.createRange();\n        range.selectNodeContents(text);\n        selection.removeAllRanges();\n        selection.addRange(range);\n    }\n}\n\n$(document).on('focus', '.cleditorPopup input, .cleditorPopup textarea', function(e) {\n    e.stopPropagation();\n});\n\nwindow.onerror = function (errorMsg, url, lineNumber, column, errorObj) {\n    $.post('");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("GlobalActions.aspx?action=jserror', {error: 'Url:'+window.location.href+'\\nError: ' + errorMsg + '\\nStackTrace: ' +  (errorObj == undefined ? '' : (errorObj.stack == undefined ? errorObj : errorObj.stack)) });\n}\n\n$(document).on('mousedown', '#DialogLoader a, .cleditorMain div, #DialogLoader button', function(e){\n    e.preventDefault();\n    e.stopPropagation();\n});\n\n$(document).on('mousedown', '#DialogLoader .cleditorToolbar div', function(e){\n    e.preventDefault();\n    e.stopPropagation();\n    var dialogtop = $('#DialogLoader').scrollTop();\n    setTimeout(function() { $('#DialogLoader').scrollTop(dialogtop);}, 175);\n    setTimeout(function() { $('#DialogLoader').scrollTop(dialogtop);}, 200);\n    setTimeout(function() { $('#DialogLoader').scrollTop(dialogtop);}, 250);\n});\n\n                \nfunction htmlEncode(value) {            \n  return value === undefined ? value :\n        value.toString()\n        .replace(/&/g, '&amp;')\n        .replace(/\"/g, '&quot;')\n        .replace(/'/g, '&#39;')\n        .replace(/</g, '&lt;')\n        .replace(/>/g, '&gt;');\n}\n                \nfunction UploadImgx(event, ui) {\n    //reload iframe\n    $(\"#fileUploadContainer iframe\").attr(\"src\", $(\"#fileUploadContainer iframe\").attr(\"src\"));\n}\n\n\nfunction closeIframex(data) {\n    if (data == \"error: no file selected\") {\n        CustomAlert(\"please select file\", \"Error\", \"error\");\n        //reload iframe\n        $(\"#fileUploadContainer iframe\").attr(\"src\", $(\"#fileUploadContainer iframe\").attr(\"src\"));\n        $('#fileUploadContainer iframe').contents().find('#btnOK2').css(\"display\", \"none\");\n    } else if (data == \"Error: during uploading script\") {\n        CustomAlert(\"error during uploading file\", \"Error\", \"error\");\n        //reload iframe\n        $(\"#fileUploadContainer iframe\").attr(\"src\", $(\"#fileUploadContainer iframe\").attr(\"src\"));\n        $('#fileUploadContainer iframe').contents().find('#btnOK2').css(\"display\", \"none\");\n    } else if (data == \"Error: filesize exeeded\") {\n        CustomAlert(\"Max size exceeded(standard 4MB)\", \"Error\", \"error\");\n        $(\"#fileUploadContainer iframe\").attr(\"src\", $(\"#fileUploadContainer iframe\").attr(\"src\"));\n        $('#fileUploadContainer iframe').contents().find('#btnOK2').css(\"display\", \"none\");\n    }\n    else {\n        $('#pictureHidden').val(data);\n        $('#picture').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tempuserpic&mm=' + Math.round(Math.random() * 10000) + '&ddd=' + Math.round(Math.random() * 10000));\n        $('#fileUploadContainer').dialog('close');\n    }\n}\n                \nfunction initFileUpload(url) {\n    if($(\"#fileUploadContainer\").length == 0){ \n        $(\"body\").append(\"<div id='fileUploadContainer'><iframe src='\"+url+\"' marginheight='0' marginwidth='0' frameborder='0' style='height: 200px'></iframe></div>\");\n    }\n\n    $(\"#fileUploadContainer iframe\").attr(\"src\", url);\n\n    $(\"#fileUploadContainer\").dialog({\n        autoOpen: false,\n        title: \"");
            @__w.Write(LS.Tr.Do("Upload user image", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("\",\n        width: \"440px\",\n        close: function (event, ui) { UploadImgx(event, ui); },\n        modal: true,\n        draggable: false,\n        buttons: {\n            \"");
            @__w.Write(LS.Tr.Do("Ok", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("\": function () {\n                //access iframe trick\n                $('#fileUploadContainer iframe').contents().find('#btnOK2').click();\n                $('#fileUploadContainer iframe').contents().find('#loading').css(\"visibility\", \"visible\");\n            },\n            \"");
            @__w.Write(LS.Tr.Do("Cancel", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write("\": function () {\n                $(this).dialog(\"close\");\n            }\n        }\n    });\n                \n    $('#picture').attr('src', $('#picture').attr('src') + '&ddd=' + Math.round(Math.random() * 10000));\n}\n\nfunction openFileUploadDialog(){\n    $('#fileUploadContainer iframe').contents().find('#btnOK2').css(\"display\", \"none\");\n    $(\"#fileUploadContainer\").dialog('open');\n}\n\n$(document).on('focusout', '.ui_tpicker_minute_slider .ui-slider-handle', function(event, ui){\n    $('.ui_tpicker_minute_slider').slider({\n                step: 1,\n                min: 0\n                });\n})\n\n$(document).on('focusin', '.ui_tpicker_minute_slider .ui-slider-handle', function(event, ui){\n    $('.ui_tpicker_minute_slider ').slider({\n                step: 5,\n                min: 0\n                });\n})\n\n$(document).on('focusout', '.ui_tpicker_second_slider .ui-slider-handle', function(event, ui){\n    $('.ui_tpicker_second_slider').slider({\n                step: 1,\n                min: 0\n                });\n})\n\n$(document).on('focusin', '.ui_tpicker_second_slider .ui-slider-handle', function(event, ui){\n    $('.ui_tpicker_second_slider ').slider({\n                step: 5,\n                min: 0\n                });\n})\n\n$.fn.LSTimePicker = function(steps){\n    $(this).timepicker({\n        timeFormat: 'HH:mm',\n        stepMinute: steps ? steps : 1,\n        stepSecond: steps ? steps : 1,\n        onClose: function (dateText, inst) {\n            var parts = $(this).val().split(':');\n            var part1 = parts.length > 0 && parts[0] != '' ? (parseInt(parts[0]) < 0 ? '00' : (parseInt(parts[0]) > 23 ? '23' : parseInt(parts[0]))) : '00';\n            var part2 = parts.length > 1 && parts[1] != '' ? (parseInt(parts[1]) < 0 ? '00' : (parseInt(parts[1]) > 59 ? '59' : parseInt(parts[1]))) : '00';\n            if (parseInt(part1) < 10) part1 = '0' + parseInt(part1);\n            if (parseInt(part2) < 10) part2 = '0' + parseInt(part2);\n            $(this).val((part1 === '' ? '00' : part1) + ':' + (part2 === '' ? '00' : part2));\n        }\n    });\n}\n\nfunction maxFiltersError() {\n    CustomAlert('");
            @__w.Write(LS.Tr.Do("Maximum amount of filter tabs reached", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(". ");
            @__w.Write(LS.Tr.Do("Maximum amount of filter tabs", (LS.Tr.TranslationEncoding)2, new object[0]));
            @__w.Write(": 30.');\n}\n\nfunction checkInputFileSizes(inputs) {\n    var filesError = '';\n    if(window.maxFileSize != undefined && window.maxFileSize != '') {\n        inputs.each(function() {\n            var inputElement = $(this).get(0);\n            if(inputElement.files)\n            {           \n                for(var i = 0; i < inputElement.files.length; i++) {\n                    if (parseInt(inputElement.files[i].size) / 1024 > window.maxFileSize) \n                    {\n                        filesError += '<li>' + inputElement.files[i].name + ' (' + (parseFloat(parseInt(inputElement.files[i].size) / 1024 / 1024).toFixed(2)) + 'MB)<\\/li>';\n                    }\n                }\n            }\n        });\n    \n        if(filesError != \"\") filesError = '<ul>' + filesError + '<\\/ul>';\n    }\n    return filesError;\n}\n\nfunction resetFormElement(e) {\n  e.wrap('<form>').closest('form').get(0).reset();\n  e.unwrap();\n}\n      \nfunction initiateColorpicker(element, callback) {\n\telement.ColorPicker({\n\t\tcolor: rgb2hex(element.css('background-color')),\n\t\tonShow: function(colpkr) {\n\t\t\t$(colpkr).fadeIn(500);\n\t\t\treturn false;\n\t\t},\n\t\tonHide: function(colpkr) {\n\t\t\tcallback(colpkr);\n\t\t},\n\t\tonChange: function(hsb, hex, rgb) {\n\t\t\telement.css('background-color', '#' + hex);\n\t\t\telement.css('color', '#' + hex);\n\t\t},\n        onBeforeShow: function () {\n\t\t    $(\".colorpicker\").hide();\n\t    }\n\n\t});\n}\n\nfunction changeCulumnNames(table) {\n    //change header name of custom hyperlinks\n    $(\"#\" + table + \" thead tr th\").each(function() {\n        if ($(this).text().toLowerCase().indexOf(\"hyperlink_\") == 0) {\n            var headerName = $(this).text().toLowerCase();\n            var newHeaderName = headerName.replace(\"hyperlink_\", \"\");\n            $(this).text(newHeaderName);\n        }\n    });\n    //change header name of custom images\n    $(\"#\" + table + \" thead tr th\").each(function() {\n        if ($(this).text().toLowerCase().indexOf(\"image_\") == 0) {\n            var headerName = $(this).text().toLowerCase();\n            var newHeaderName = headerName.replace(\"image_\", \"\");\n            $(this).text(newHeaderName);\n        }\n    });\n}\n\nfunction sortSelectOptions(selectElement) {\n    var my_options = selectElement.find('option');\n    var selected = selectElement.val();\n\n    my_options.sort(function(a,b) {\n        if (a.text > b.text) return 1;\n        if (a.text < b.text) return -1;\n        return 0\n    })\n\n    selectElement.empty().append(my_options);\n    selectElement.val(selected);\n}\n      \n\n//fileDrop\nfunction handleFileSelect(evt, element) {\n    evt.preventDefault();\n\n    var files = evt.dataTransfer.files; // FileList object.\n    if (files.length > 0) {\n        var reader = new FileReader();  \n        reader.onload = function(event) {            \n            var dropElement = element;\n            dropElement.value = event.target.result;\n            var eventTrigger = \"input\"            \n            $(dropElement).trigger(eventTrigger);\n        }        \n        reader.readAsText(files[0],\"UTF-8\");\n    }\n}\n\nfunction handleDragOver(evt) {\n    evt.stopPropagation();\n    evt.preventDefault();\n    evt.dataTransfer.dropEffect = 'copy'; // Explicitly show this is a copy.\n}\n\nfunction initiateFileDrop(element) {\n    var dropZone = element[0];\n    dropZone.addEventListener('dragover', handleDragOver, false);\n    dropZone.addEventListener('drop', function(evt){\n        handleFileSelect(evt, dropZone) \n    }, false);\n\n    window.addEventListener(\"dragover\",function(e){\n        e = e || event;\n        e.preventDefault();\n    },false);\n\n    window.addEventListener(\"drop\",function(e){\n        e = e || event;\n        e.preventDefault();\n    },false);\n}\n      \n\n//Start unlock ralvorix\n      \nvar apiKey = \"YOUR_API_KEY\";\nvar activationUrl;\nvar unlocked = false;\n\nfunction unlockRalvorix(isUnlocked, iconElement){\n    if(isUnlocked){\n        iconElement.attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/Unlock_Icon_Valid.png');\n        var submitBtn = $('#btnSubmitKey');\n        $('.errorBlock').html('');\n    }else{\n        iconElement.attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/Unlock_Icon_Invalid.png');\n        var submitBtn = $('#btnSubmitKey');\n    }\n}\n\nfunction initiateUnlockArea(areaElement, check, validCall, invalidCallback){\n    var container = areaElement.parents(\"div\").first();\n    var unlockIcon = container.find(\".unlockIcon\");\n    var errorBlock = container.find(\".errorBlock\");\n\n    initiateFileDrop(areaElement);\n\n    $(areaElement).on('input', function(e) {\n        var value = areaElement.val();\n        errorBlock.empty()\n        var valid = check(value);\n        \n        if(valid){\n            if(validCall) validCall();\n            $('.keyArea').closest('fieldset').css('border-color', '#d5d7d7');\n            $('.keyArea').css('color', 'inherit');\n        }else{\n            if(invalidCallback) invalidCallback();\n            $('.keyArea').closest('fieldset').css('border-color', '#ff0000');\n            $('.keyArea').css('color', '#ff0000');\n        }\n\n        unlockRalvorix(valid, unlockIcon);\n    });\n}\n\nfunction checkIsValidLicense(license, errorBlock){\n    if(license == ''){\n        errorBlock.html('Trial or license key is required.');\n        return false;\n    }    \n\n    var returnObject = getIsValidLicense(license);\n    if(!returnObject.Error){\n        errorBlock.html('');\n        $('.keyArea').closest('fieldset').css('border-color', '#d5d7d7');\n        $('.keyArea').css('color', 'inherit');\n        return true; \n    } else{\n        if(returnObject.Emsg === 'HttpAntiForgeryException') {\n            window.location.reload();\n        }\n        errorBlock.html(returnObject.Emsg);\n        $('.keyArea').closest('fieldset').css('border-color', '#ff0000');\n        $('.keyArea').css('color', '#ff0000');\n        return false; \n    }\n    return success;\n}\n\nfunction isValidLicense(license){\n    var returnObject = getIsValidLicense(license);\n    if(returnObject.ReturnValue){\n        activationUrl = returnObject.ReturnValue;\n    }else{\n        activationUrl = \"\";\n    }\n\n    unlocked = !returnObject.Error;\n\n    return !returnObject.Error;\n}\n\nfunction getIsValidLicense(license){\n    var returnObject;\n    $.ajax({\n        type: 'POST',\n        url: '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("licenseActions.aspx',\n        data: { action: \"isvalidlicense\", license: license },\n        success: function (result) {\n            returnObject = JSON.parse(result);\n        },\n        async: false,\n        cache: false,\n    });\n    return returnObject;\n}\n\nfunction getIsLicenseFilledIn(){\n    var isLicenseFilledIn;\n    $.ajax({\n    url: '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("licenseActions.aspx?action=islicensefilledin',\n    success: function (result) {\n        isLicenseFilledIn = JSON.parse(result);\n    },\n    async: false,\n    cache: false,\n    });\n    \n    //unless false is explicitly returned the popup should not be shown, this prevents server errors from showing the popup\n    return isLicenseFilledIn != false;\n}\n\nfunction getAreAdminCredentialsFilledIn(){\n    var areAdminCredentialsFilledIn;\n    $.ajax({\n        url: '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("Firstrun/FirstRunActions.aspx?action=areadmincredentialsfilledin',\n        success: function (result) {\n            var data = JSON.parse(result);\n            areAdminCredentialsFilledIn = data.ReturnValues.areAdminCredentialsFilledIn;\n        },\n        async: false,\n        cache: false,\n    });\n    return areAdminCredentialsFilledIn;\n}\n\nfunction saveLicense(license){\n    var returnObject;\n\n    $.ajax({\n        type: 'POST',\n        url: '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("licenseActions.aspx',\n        data: { action: \"savelicense\", license: license },\n        success: function (result) {\n            returnObject = JSON.parse(result);\n        },\n        async: false,\n        cache: false,\n    });\n\n    return returnObject;\n}\n\nfunction isValidEmail(email) {\n    var re = /^(([^<>()\\[\\]\\\\.,;:\\s@\"]+(\\.[^<>()\\[\\]\\\\.,;:\\s@\"]+)*)|(\".+\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))$/;\n    return re.test(String(email).toLowerCase());\n}\n\nfunction checkIsEmail(email, errorBlock){\n    var success = isValidEmail(email);\n    if(email == ''){\n        errorBlock.html('Email is required');\n        return false;\n    }\n\n    if(success){\n        errorBlock.empty();\n    } else{\n        errorBlock.html('This is an invalid email address.');\n    }\n    return success;\n}\n\nfunction openActivationTab(url){\n    if (url) {\n        window.open(url, '_blank');\n    }\n}\n\nfunction validateLicenseOnChange(selector){\n    $(document).on('input', selector, function (e) {\n        var license = $(this).val();\n        isValidLicense(license);\n    });\n}\n      \n//End unlock Ralvorix\n      \n$.ajaxPrefilter(function (options, originalOptions, jqXHR) {\n    if (options.type.toLowerCase() == 'post') {\n      var verificationToken = $('input[name=\"__RequestVerificationToken\"]').val();\n      if (verificationToken) {\n        var dataType = Object.prototype.toString.call(options.data).toLowerCase();\n        if(dataType === '[object string]') {\n            if(options.data.indexOf('__RequestVerificationToken=') === -1) {\n                options.data += '&__RequestVerificationToken=' + encodeURIComponent(verificationToken);\n                if (options.data.charAt(0) == '&') {\n                    options.data = options.data.substr(1);\n                }\n            }\n        }\n        else if(dataType === '[object formdata]') {\n            options.data.append('__RequestVerificationToken', verificationToken);\n        }\n        else if(dataType === '[object undefined]') {\n            options.data = '__RequestVerificationToken=' + encodeURIComponent(verificationToken);\n        }\n        else {\n            console.info(dataType);\n        }\n      }\n    }\n});\n\n$.fn.LSSlimSelect = function(showSearch = true, selectStyle, addDataCy = false){\n    var element = $(this);\n    var dataId = element.attr('id');\n    if (dataId === undefined) return undefined;\n\n    var slimElement = new SlimSelect({\n        select: '#' + dataId,\n        onChange: (info) => {\n            element.next().find('.placeholder').attr('style', element.find('option[value=\"' + info.value + '\"]').attr('style'));\n        },\n        showSearch: showSearch === undefined || showSearch === true\n    });\n    var slimSelect = element.next();\n    slimSelect.find('.placeholder').attr('style', element.find('option').filter(function () { return $(this).text() === slimSelect.find('.placeholder').text(); }).attr('style'));\n    if(selectStyle !== undefined) {\n      slimSelect.attr('style', selectStyle);\n    }\n\n    slimSelect.attr('data-id', dataId);\n\n    if(addDataCy) {\n        var optionsCount = 0;\n        var slimSelectList = slimSelect.find('.ss-list'); \n        element.find('option').each(function() {\n            optionsCount++;\n            optionDataCy = $(this).attr('data-cy');\n            if(optionDataCy !== undefined && optionDataCy !== '') {\n                var dataCy = $(this).attr('data-cy');\n                var slimOption =  slimSelectList.find('.ss-option:nth-child(' + optionsCount + ')');\n                slimOption.attr('data-cy', dataCy);\n            }\n        });\n    }\n\n    return slimElement;\n}\n\n$(document).on('mouseover', '.left-menu-chevron', function (e) {\n    clearTimeout(window.leftmenupopup);\n    var targetId = $(this).attr('data-target');\n    var bottomdrop = $(this).attr('data-bottomdrop') === '1';\n    var left = $(this).offset().left + $(this).width();\n    var top = $(this).offset().top - 2 - $(window).scrollTop();\n\n    $('.left-menu-chevron').each(function() {\n        var chevronTarget = $(this).attr('data-target');\n        if(chevronTarget !== targetId) {\n            $('#' + chevronTarget).hide();\n        }\n    });\n\n    $('#' + targetId).show();\n    $('#' + targetId).css({ 'left': left + 'px', 'top': (bottomdrop ? (top - 12) : (top - parseInt($('#' + targetId).height()) - 5)) + 'px' });\n    $('#' + targetId + ' div').css('height', ($('#' + targetId + ' table').height() - 11) + 'px');\n    if (left + $('#' + targetId).width() + 5 > $(window).width()) {\n        $('#' + targetId).css({ 'left': $(this).offset().left - $('#' + targetId).width() - 5 + 'px' });\n        $('#' + targetId + ' div').hide();\n    } else {\n        $('#' + targetId + ' div').show();\n    }\n});\n\n$(document).on('mouseout', '.left-menu-chevron', function (e) {\n    var targetId = $(this).attr('data-target');\n    window.leftmenupopup = setTimeout(function () {\n        $('#' + targetId).hide();\n        $('#' + targetId).css('left', '-999px;');\n    }, 200);\n});\n\n$(document).on('mouseover', '.navigation-popup', function (e) {\n    var targetId = $(this).attr('id');\n    clearTimeout(window.leftmenupopup);\n    $('#' + targetId).show();\n});\n\n$(document).on('mouseout', '.navigation-popup', function (e) {\n    var targetId = $(this).attr('id');\n    window.leftmenupopup = setTimeout(function () {\n        $('#' + targetId).hide();\n        $('#' + targetId).css('left', '-999px;');\n    }, 200);\n});\n\nfunction copyTextToClipboard(text) {\n    var $temp = $(\"<input>\");\n    $(\"body\").append($temp);\n    $temp.val(text).select();\n    document.execCommand(\"copy\");\n    $temp.remove();\n}\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_ralvorix_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -1770398530;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

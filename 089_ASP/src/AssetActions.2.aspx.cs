/*
 * Writes the HTML fragments that asset pages load into popup dialogs, choosing one fragment per
 * request from the action request value. FrameworkInitialize builds every server form through
 * AddForm. Most forms get a render delegate that writes the form's inner markup and places the
 * upload, text and hidden controls created alongside it. Render checks website access and then, on
 * non-postback requests only, writes an action-specific block of style and client script followed
 * by the matching form, so each request renders at most one form. Several fragments fill lists
 * from database queries while rendering, and their scripts call back into this page with further
 * actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class AssetActions
{
    /// <summary>
    /// Rendered for action addcomment. It has no render delegate, so its single literal child,
    /// holding the required comment textarea, renders through the normal control tree.
    /// </summary>
    protected HtmlForm frmAddComment;
    /// <summary>
    /// Multipart form for action addDoc. Its delegate lays out fileup, txtdocname and btnOK inside
    /// a table, so those three controls must stay children of this form for the delegate to place
    /// them.
    /// </summary>
    protected HtmlForm adddocfrm;
    /// <summary>
    /// File input placed by RenderAddDocForm in the File location cell; its 250px width is set here
    /// as an inline style and not in the delegate's markup.
    /// </summary>
    protected FileUpload fileup;
    protected TextBox txtdocname;
    /// <summary>
    /// Submit button that RenderAddDocForm writes inside an invisible div, so it is part of the
    /// posted form without being shown in the dialog.
    /// </summary>
    protected Button btnOK;
    /// <summary>
    /// Rendered for action addtogroup after that branch's script, which expects the
    /// AddToGroupSelect list this form's delegate writes.
    /// </summary>
    protected HtmlForm addtogroupfrm;
    /// <summary>
    /// Rendered for action editcomment; RenderEditCommentForm fills it with a textarea holding the
    /// comment member's value.
    /// </summary>
    protected HtmlForm Form1;
    /// <summary>
    /// Rendered for action qrcodes; RenderQrCodesForm writes the settings table that the branch's
    /// script drives.
    /// </summary>
    protected HtmlForm getqrcodes;
    /// <summary>
    /// Rendered for action labeldocs; RenderLabelDocsForm fills it with the list of label document
    /// types.
    /// </summary>
    protected HtmlForm Form2;
    protected HtmlForm getqrcodessingle;
    protected HtmlForm frmAssetfieldschange;
    /// <summary>
    /// Rendered for action selectasset. It has no class and no delegate and carries only the
    /// addingassets hidden input, so that value is what this form posts.
    /// </summary>
    protected HtmlForm Form3;
    /// <summary>
    /// Hidden input that the selectasset script sets to the comma-separated row ids of checked,
    /// visible rows, or to an empty string when none are checked.
    /// </summary>
    protected HtmlInputHidden addingassets;
    /// <summary>
    /// Rendered for action selectuser; its delegate writes the optional tab bar, the paging
    /// controls, the domain list and the five list boxes.
    /// </summary>
    protected HtmlForm selectuserfrm;
    protected HtmlForm frmAddRelation;
    /// <summary>
    /// Multipart form for action imgupload; RenderUploadImgForm places FileText and btnOKimg in its
    /// layout.
    /// </summary>
    protected HtmlForm frmUploadImg;
    /// <summary>
    /// Image file input of frmUploadImg. The accept attribute narrows the browser's file picker to
    /// .jpg, .gif, .bmp and .png; size 35 sets the width of the input box in characters.
    /// </summary>
    protected FileUpload FileText;
    /// <summary>
    /// Upload button written inside an invisible div by RenderUploadImgForm; its class is set to
    /// btn through Attributes rather than CssClass.
    /// </summary>
    protected Button btnOKimg;
    protected HtmlForm frmaddtolocation;
    protected HtmlForm masseditinfoform;

    /// <summary>
    /// Builds the whole control tree in code when the page is constructed, before request
    /// processing starts. Every form is created here whatever the action is, because only Render
    /// decides which one gets written. Controls that a delegate places by hand (fileup, txtdocname,
    /// btnOK, FileText, btnOKimg) are still added to their form's Controls, so they join the page
    /// lifecycle and can receive posted data. The delegate then decides where in the markup each of
    /// them appears.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        // With view state off, no control values travel between requests in the view-state field,
        // so each render starts from the values assigned in this method.
        EnableViewState = false;
        EnableEventValidation = false;
        // InitializeCulture is called here explicitly, so any culture it sets is in place before
        // Render formats culture-dependent output. The currency symbol in the assetfieldschange
        // script is one example.
        InitializeCulture();

        // No delegate is passed for this form, so the LiteralControl added next is exactly what
        // renders inside it. The textarea's id txtComment differs in case from the txtcomment id
        // used by the edit form, but both post under the name txtcomment.
        frmAddComment = AddForm("frmAddComment", null, "frmConfigPopup", null, null);
        frmAddComment.Controls.Add(new LiteralControl(@"
      <label>Comment:&nbsp;</label>
      <textarea name=""txtcomment"" cols=""60"" rows=""6"" id=""txtComment"" class=""required""></textarea>
  "));

        // Forms that upload files pass multipart/form-data as enctype. The children below are
        // added in the order fileup, txtdocname, btnOK, but their visual order comes from
        // RenderAddDocForm, not from this order.
        adddocfrm = AddForm("adddocfrm", "multipart/form-data", "frmConfigPopup", null, RenderAddDocForm);
        fileup = new FileUpload();
        // ApplyStyleSheetSkin applies any stylesheet-theme skin of the page to the new control. It
        // is called before ID and the attributes are set, so the explicit values assigned
        // afterwards override whatever the skin set.
        fileup.ApplyStyleSheetSkin(this);
        fileup.ID = "fileup";
        fileup.Attributes["style"] = "width:250px;";
        adddocfrm.Controls.Add(fileup);
        txtdocname = new TextBox();
        txtdocname.ApplyStyleSheetSkin(this);
        txtdocname.ID = "txtdocname";
        txtdocname.CssClass = "filename";
        txtdocname.Attributes["style"] = "width:250px;";
        adddocfrm.Controls.Add(txtdocname);
        btnOK = new Button();
        btnOK.ApplyStyleSheetSkin(this);
        btnOK.ID = "btnOK";
        btnOK.Text = "Upload";
        adddocfrm.Controls.Add(btnOK);

        // Each of these forms is written entirely by its delegate. The style argument adds inline
        // sizing, such as max-width: 280px for the QR and label-document dialogs. A null argument
        // leaves that attribute out, because AddForm only applies non-null values.
        addtogroupfrm = AddForm("addtogroupfrm", "multipart/form-data", "frmConfigPopup", "max-width: 570px;", RenderAddToGroupForm);
        Form1 = AddForm("Form1", null, "frmConfigPopup", null, RenderEditCommentForm);
        getqrcodes = AddForm("getqrcodes", "multipart/form-data", "frmConfigPopup", "max-width: 280px;", RenderQrCodesForm);
        Form2 = AddForm("Form2", "multipart/form-data", "frmConfigPopup", "max-width: 280px;", RenderLabelDocsForm);
        getqrcodessingle = AddForm("getqrcodessingle", "multipart/form-data", "frmConfigPopup", "max-width: 280px;", RenderQrCodeSingleForm);
        frmAssetfieldschange = AddForm("frmAssetfieldschange", "multipart/form-data", "frmConfigPopup", "width: 420px;", RenderAssetFieldsChangeForm);

        // Form3 is the only form created without a CSS class. It renders its children normally: a
        // whitespace literal, the addingassets hidden input, and another whitespace literal.
        Form3 = AddForm("Form3", null, null, null, null);
        addingassets = new HtmlInputHidden();
        addingassets.ID = "addingassets";
        Form3.Controls.Add(new LiteralControl("\n        "));
        Form3.Controls.Add(addingassets);
        Form3.Controls.Add(new LiteralControl("\n    "));

        // The select-user and add-relation forms get position: relative, which the absolutely
        // placed elements in their fragments position against.
        selectuserfrm = AddForm("selectuserfrm", "multipart/form-data", "frmConfigPopup", "max-width: 700px; position: relative;", RenderSelectUserForm);
        frmAddRelation = AddForm("frmAddRelation", "multipart/form-data", "frmConfigPopup", "max-width: 350px; position: relative;", RenderAddRelationForm);

        // The image upload form mirrors adddocfrm: FileText and btnOKimg are added as children
        // here, and RenderUploadImgForm writes them into its own layout.
        frmUploadImg = AddForm("frmUploadImg", "multipart/form-data", "frmConfigPopup", "height: 100px;", RenderUploadImgForm);
        FileText = new FileUpload();
        FileText.ApplyStyleSheetSkin(this);
        FileText.ID = "FileText";
        FileText.Attributes["size"] = "35";
        FileText.Attributes["accept"] = ".jpg, .gif, .bmp, .png";
        frmUploadImg.Controls.Add(FileText);
        btnOKimg = new Button();
        btnOKimg.ApplyStyleSheetSkin(this);
        btnOKimg.ID = "btnOKimg";
        btnOKimg.Text = "Upload";
        btnOKimg.Attributes["class"] = "btn";
        frmUploadImg.Controls.Add(btnOKimg);

        frmaddtolocation = AddForm("frmaddtolocation", "multipart/form-data", "frmConfigPopup", null, RenderAddToLocationForm);
        masseditinfoform = AddForm("masseditinfoform", "multipart/form-data", "frmConfigPopup", null, RenderMassEditInfoForm);
    }

    /// <summary>
    /// Creates a form that posts, gives it the id, adds it to the page's Controls and returns it so
    /// the caller can add children. A null enctype, class or style leaves that setting out, and a
    /// null render method keeps normal child rendering. A non-null method is passed to
    /// SetRenderMethodDelegate, which makes ASP.NET call it instead of rendering the form's
    /// children. The form's own tag and attributes are still written around the delegate's output,
    /// but the delegate must render every child control itself.
    /// </summary>
    private HtmlForm AddForm(string id, string enctype, string cssClass, string style, RenderMethod render)
    {
        HtmlForm form = new HtmlForm();
        form.ID = id;
        form.Method = "post";
        if (enctype != null) form.Enctype = enctype;
        if (cssClass != null) form.Attributes["class"] = cssClass;
        if (style != null) form.Attributes["style"] = style;
        if (render != null) form.SetRenderMethodDelegate(render);
        // Adding each form to Controls here means every form exists on every request; only the
        // RenderControl calls in Render decide which one produces output. Writing only one per
        // request also fits ASP.NET's rule that at most one server form renders on a page.
        Controls.Add(form);
        return form;
    }

    /// <summary>
    /// Returns the base address pre-filled in both QR code dialogs. It starts from the current
    /// request's scheme, host and port, followed by the result of LS.General.PathPrefix(). The port
    /// is always written, even when it is the scheme's default, such as 443 for https. A non-empty
    /// Qrcodehostname from the TsysConfig row whose Config is LSW replaces that computed value
    /// completely, and no prefix is added to it.
    /// </summary>
    private static string GetQrCodeHostname()
    {
        Uri url = HttpContext.Current.Request.Url;
        string hostname = url.Scheme + Uri.SchemeDelimiter + url.Host + ":" + url.Port + LS.General.PathPrefix();
        // The query takes no parameters, so an empty parameter array is passed. The scalar result
        // is converted with ToString and compared with the empty string, so only a non-empty
        // configured value takes over.
        string configured = LS.DB.ExecuteScalar("SELECT Qrcodehostname FROM TsysConfig WHERE Config='LSW' ", new IDbDataParameter[0]).ToString();
        if (configured != "")
        {
            hostname = configured;
        }
        return hostname;
    }

    /// <summary>
    /// Replaces page rendering and never calls base.Render, so only what is written here reaches
    /// the response. Each branch requires a non-postback request and an exact, case-sensitive match
    /// on action, which Request's indexer looks up in the query string, then the form, cookies and
    /// server variables. On a postback, or when action is missing or unmatched, nothing but the
    /// access check runs. A branch typically writes its style and script, then its form, then any
    /// markup that follows the form.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        // The access check runs first on every request, postbacks included, before any fragment is
        // chosen.
        LS.General.CheckWebsiteAccess();

        if (!IsPostBack && Request["action"] == "addcomment")
        {
            // The comment form has no delegate, so this writes the form tag around its literal
            // textarea.
            frmAddComment.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "addDoc")
        {
            // The hidden loading block written after the form uses visibility: hidden, so it keeps
            // its space in the layout while invisible; its image path is built from the
            // LS.General.PathPrefix() result.
            adddocfrm.RenderControl(writer);
            writer.Write(@"

<div style=""visibility:hidden; text-align: center; vertical-align: central"" id=""loading"" >
    <img src=""" + LS.General.PathPrefix() + @"images/loading.gif"" />
    <br class=""clear""/>
    <span>Uploading File to the webserver ...</span>
</div>
");
        }
        else if (!IsPostBack && Request["action"] == "addtogroup")
        {
            // The script disables the dialog's first button until a group is selected, reaching it
            // by climbing three parents from addtogroupfrm. The select is hidden when no groups
            // were listed. The Add new group link opens its href through StandardAppendDialog. On
            // success, the reply's AddedRows[0][2] becomes the new option's value and
            // AddedRows[0][0] its text; the option is selected, scrolled into view, and the button
            // is enabled. On error, Emsg is shown in that dialog's button pane. Handlers bound on
            // document are removed with off first, so reloading the dialog does not stack them.
            writer.Write(@"
  
    <style type=""text/css"">

        addtogroupfrm.verror {
            margin-left: 10px;
        }
    
        select.verror {
            box-shadow: 0 0 1px 1px red;
        }

    </style>

    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);

            if ($(""#AddToGroupSelect option"").length == 0) {
                $(""#AddToGroupSelect"").hide();
            }

            $('#addAssetGroup').on('click', function (e) {
                e.preventDefault();
                StandardAppendDialog(this.href, ""Add Assetgroup"", function (data) {
                    var obj = jQuery.parseJSON(data);
                    if (!obj.Error) {
                        $('#AddToGroupSelect').append('<option selected=""selected"" value=""' + obj.AddedRows[0][2] + '"" title=""' + obj.AddedRows[0][0] + '"">' + obj.AddedRows[0][0] + '</option>');
                        var optionTop = $('#AddToGroupSelect').find('[value=""' + obj.AddedRows[0][2] + '""]').offset().top;
                        var selectTop = $('#AddToGroupSelect').offset().top;
                        $('#AddToGroupSelect').scrollTop($('#AddToGroupSelect').scrollTop() + (optionTop - selectTop));
                        $(""#AddToGroupSelect"").show();
                        $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
                        $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
                    } else {
                        $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents("".ui-dialog"").first().find("".ui-dialog-buttonpane .verror"").remove();
                        $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents("".ui-dialog"").first().find("".ui-dialog-buttonpane"").append(""<div class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> "" + obj.Emsg + ""</span><br></div>"");
                        return false;
                    }
                });
            });

            $(document).off('click', '#AddToGroupSelect');
            $(document).on('click', '#AddToGroupSelect', function () {
                if($(""#AddToGroupSelect :selected"").length > 0) {
                    $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
                    $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
                }
                else {
                    $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
                    $('#addtogroupfrm').parent().parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
                }
            });
        });
    </script>

    ");
            // The form follows the script and supplies AddToGroupSelect, the ToAppend hidden input
            // and the addAssetGroup link that the script binds to.
            addtogroupfrm.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "editcomment")
        {
            // Form1 has a delegate, so its textarea comes from RenderEditCommentForm, prefilled
            // with the comment member.
            Form1.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "qrcodes")
        {
            // Loads the color picker stylesheet and script, then wires the QR options dialog.
            // enableOptions takes the document type from ToAppend, or the type returned by the
            // labeldocs dialog, plus the orientation. From these it decides which checkboxes are
            // usable and sets the preview classes. With the defaults, type 5x3 and orientation 1,
            // the default case disables and unchecks textalign and enables url. With textalign
            // unchecked, titleposition is enabled. The preview becomes lblNormal with codeTop,
            // miniTitleBottom and, because url is checked, miniURLBottom.
            writer.Write(@"
   
   <link rel=""stylesheet"" media=""screen"" type=""text/css"" href=""" + LS.General.PathPrefix() + @"css/colorpicker/colorpicker.css"" />
   <script type=""text/javascript"" src=""" + LS.General.PathPrefix() + @"js/colorpickerv2.js""></script>

   <script type=""text/javascript"">
       $(document).ready(function () {

           enableOptions();

           $('#colorSelect').ColorPicker({
               color: '#000000',
               onShow: function (colpkr) {
                   $(colpkr).show();
                   if (!$(colpkr).parent().hasClass('.ui-dialog')) $(colpkr).appendTo($('#DialogLoader').parent());
                   $(colpkr).css({ 'top': parseInt($('#colorSelect').position().top) + 65 + 'px', 'left': parseInt($('#colorSelect').position().left) + 7 + 'px' });
                   return false;
               },
               onHide: function (colpkr) {
                   $(colpkr).fadeOut(500);
                   return false;
               },
               onChange: function (hsb, hex) {
                   $('#colorSelect').css('backgroundColor', '#' + hex);
                   $('#colorSelect').css('color', '#' + hex);
                   $('#miniCode').css('backgroundColor', '#' + hex);
                   $('#color').val(hex);
               }
           });

           $(document).off('click', '#ToAppend');
           $(document).on('click', '#ToAppend', function () {
               StandardAppendDialog('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=labeldocs&current=' + $('#ToAppend').val() + '&orientation=' + $('#orientation').val() + '&col=' + $('#color').val(), ""Select Document Type"", function (data) {
                   enableOptions(data);
                   $('#ToAppend').focus();
               });
           });

           $(document).off('change', '#orientation');
           $(document).on('change', '#orientation', function () {
               enableOptions();
           });

           $(document).off('click', '#textalign');
           $(document).on('click', '#textalign', function () {
               enableOptions();
           });

           $(document).off('change', '#url');
           $(document).on('change', '#url', function () {
               enableOptions();
           });

           $(document).off('change', '#titleposition');
           $(document).on('change', '#titleposition', function () {
               enableOptions();
           });

           function enableOptions(dat) {
               var doc = dat === undefined ? $('#ToAppend').val() : dat;
               switch (doc) {
                   case '2x2':
                   case '4x3':
                   case '5x4':
                       if ($('#orientation').val() == '2') disableCheckbox('textalign');
                       else enableCheckbox('textalign');
                       enableCheckbox('url');
                       break;
                   case '7x3':
                       if ($('#textalign').prop('checked')) disableCheckbox('url');
                       else enableCheckbox('url');
                       if ($('#orientation').val() == '1') disableCheckbox('textalign');
                       else enableCheckbox('textalign');
                       break;
                   case '8x3':
                   case '8x2':
                       disableCheckbox('textalign', 1);
                       enableCheckbox('url');
                       break;
                   default:
                       if ($('#orientation').val() == '1') disableCheckbox('textalign');
                       else enableCheckbox('textalign');
                       enableCheckbox('url');
                       break;
               }

               if ($('#textalign').prop('checked')) disableCheckbox('titleposition', 1);
               else enableCheckbox('titleposition');

               // will show how labels will look like
               $('#previewLabel').removeClass();
               if (doc == '2x2' || doc == '4x3' || doc == '5x4') {
                   if ($('#orientation').val() == 2) $('#previewLabel').addClass('lblNormal');
                   else $('#previewLabel').addClass('lblSideways');
               }
               else {
                   if ($('#orientation').val() == 2) $('#previewLabel').addClass('lblSideways');
                   else $('#previewLabel').addClass('lblNormal');
               }

               $('#miniCode').removeClass();
               if ($('#previewLabel').hasClass('lblNormal')) {
                   $('#miniCode').addClass('codeTop');
               }
               else {
                   if ($('#textalign').prop('checked')) $('#miniCode').addClass('codeLeft');
                   else $('#miniCode').addClass('codeCenter');
               }

               $('#miniTitle').removeClass();
               if ($('#previewLabel').hasClass('lblNormal')) {
                   if ($('#titleposition').prop('checked')) $('#miniTitle').addClass('miniTitleTop');
                   else $('#miniTitle').addClass('miniTitleBottom');

               }
               else {
                   if ($('#miniCode').hasClass('codeCenter')) {
                       if ($('#titleposition').prop('checked')) $('#miniTitle').addClass('miniTitleSideTop');
                       else $('#miniTitle').addClass('miniTitleSideBottom');
                   }
                   else $('#miniTitle').addClass('miniTitleRight');
               }

               $('#miniURL').removeClass();
               if ($('#url').prop('checked')) {
                   if ($('#previewLabel').hasClass('lblNormal')) {
                       if ($('#titleposition').prop('checked')) $('#miniURL').addClass('miniURLTop');
                       else $('#miniURL').addClass('miniURLBottom');

                   }
                   else {
                       if ($('#miniCode').hasClass('codeCenter')) {
                           if ($('#titleposition').prop('checked')) $('#miniURL').addClass('miniURLSideTop');
                           else $('#miniURL').addClass('miniURLSideBottom');
                       }
                       else $('#miniURL').addClass('miniURLRight');
                   }
               }
               else {
                   $('#miniURL').addClass('hide');
               }
           }

           // disables a checkbox, extra = should it be checked?
           function disableCheckbox(control, extra) {
               $('#' + control).parent().prev().children().addClass('grey');
               $('#' + control).attr('disabled', true);
               if (extra === undefined) $('#' + control).attr('checked', false);
               else $('#' + control).attr('checked', true);
           }

           // (re-)enable checkbox
           function enableCheckbox(control) {
               $('#' + control).parent().prev().children().removeClass('grey');
               $('#' + control).removeAttr('disabled');
           }

       });
   </script>
   
   <style type=""text/css"">
       .frmConfigPopup label {
           width: 110px;
       }
       #ToAppend:hover {
           background-color: lightblue;
           cursor: pointer;
       }
       .grey {
           color: grey;
       }
       .hide {
           display: none;
       }
       
       .lblSideways {
           width: 50px;
           height: 35px;
       }
       .lblNormal {
           width: 35px;
           height: 50px;
       }
       
       .codeCenter {
           left: 16px;
           top: 8px;
       }
       .codeLeft {
           left: 4px;
           top: 8px;
       }
       .codeTop {
           left: 8px;
           top: 8px;
       }
       
       .miniTitleRight {
           left: 33px;
           top: 12px;
       }
       .miniTitleTop {
           left: 13px;
           top: 3px;
       }
       .miniTitleSideTop {
           left: 22px;
           top: 3px;
       }
       .miniTitleBottom {
           left: 14px;
           top: 29px;
       }
       .miniTitleSideBottom {
           left: 22px;
           top: 29px;
       }
       
       .miniURLRight {
           left: 31px;
           top: 16px;
       }
       .miniURLTop {
           left: 12px;
           top: 31px;
       }
       .miniURLSideTop {
           left: 20px;
           top: 30px;

       }
       .miniURLBottom {
           left: 12px;
           top: 32px;
       }
       .miniURLSideBottom {
           left: 20px;
           top: 32px;
       }
       
       .colorpicker {
           z-index: 10000;
           position: absolute;
           left: 100px;
           top: 100px;
       }
       #colorSelect:hover {
           cursor: pointer;
       }
   </style>

    ");
            // The form comes after the script. Clicking ToAppend opens this page with action
            // labeldocs, passing current, orientation and col, and the dialog's callback value is
            // treated as the new type by enableOptions. The picker's onChange stores the hex value
            // without a # in the hidden color input and tints colorSelect and the preview's
            // miniCode.
            getqrcodes.RenderControl(writer);
            // The preview starts as lblSideways with codeLeft, miniTitleRight and miniURLRight,
            // but enableOptions replaces these classes when the document is ready. Its children
            // are absolutely placed by the class coordinates defined above: codeCenter, for
            // example, puts the code at left 16px and top 8px inside the 50 by 35 sideways label.
            writer.Write(@"
    
    <div id=""previewLabel"" class=""lblSideways"" style=""border: solid 1px grey; position: absolute; bottom: 50px; left: 180px;"">
        <img id=""miniCode"" src=""" + LS.General.PathPrefix() + @"images/ralvorixQR.png"" width=""20"" height=""20"" class=""codeLeft"" style=""position: absolute; background-color: #000000;""/>
        <span id=""miniTitle"" class=""miniTitleRight"" style=""border-top:solid 1px black; width: 7px; position: absolute;""></span>
        <span id=""miniURL"" class=""miniURLRight"" style=""border-bottom:solid 1px blue; width: 12px; position: absolute;""></span>
    </div>
   ");
        }
        else if (!IsPostBack && Request["action"] == "labeldocs")
        {
            // When orientation is 1, the example image is rotated by -90 degrees. The HTML-encoded
            // current value preselects the matching option and names the image as
            // images/labeldocs/ plus the value plus .png. The assets-per-sheet count is computed
            // on the server from the first and third characters of current, so those must be
            // digits: 5x3 gives 5*3=15. A missing value, or one shorter than three characters,
            // makes ToString, Substring or int.Parse throw while rendering. The change handler
            // recomputes the same product in the browser.
            writer.Write(@"
      
      <style type=""text/css"">
          " + (Request["orientation"] == "1" ? @"
              #exampleIMG {
                transform: rotate(-90deg);
              }
          " : "") + @"
          </style>
      
      <script type=""text/javascript"">
          $(document).ready(function () {
              $('#LabelDocSelect').find('option[value=""" + HttpUtility.HtmlEncode(Request["current"]) + @"""]').attr('selected', 'selected');
              $('#exampleIMG').attr('src', '" + LS.General.PathPrefix() + @"' + 'images\/labeldocs\/' + $('#LabelDocSelect').find('option[value=""" + HttpUtility.HtmlEncode(Request["current"]) + @"""]').val() + '.png');
              $('#assetsPerSheet').html(" + HttpUtility.HtmlEncode(int.Parse(Request["current"].ToString().Substring(0, 1)) * int.Parse(Request["current"].ToString().Substring(2, 1))) + @");
              $('#LabelDocSelect').focus();
              $(document).on('change', '#LabelDocSelect', function () {
                  $('#exampleIMG').attr('src', '" + LS.General.PathPrefix() + @"' + 'images\/labeldocs\/' + $('#LabelDocSelect').find("":selected"").val() + '.png');
                  $('#assetsPerSheet').html($('#LabelDocSelect').find("":selected"").val().substr(0, 1) * $('#LabelDocSelect').find("":selected"").val().substr(2, 1));
              });
          });
      </script>

        ");
            // Form2 renders the LabelDocSelect list box, whose option values have spaces removed
            // so they match the values the script multiplies and uses as image names.
            Form2.RenderControl(writer);
            // The example image and the assets-per-sheet paragraph follow the form. The paragraph
            // is absolutely positioned, and both start empty until the ready handler fills them.
            writer.Write(@"

        <img id=""exampleIMG"" alt=""exampleIMG"" style=""margin-left: 30px; margin-top: 15px;""/>
        <p id=""assetsPerSheet"" style=""font-size: 24px; position: absolute; top: 110px; left: 335px;""></p>
");
        }
        else if (!IsPostBack && Request["action"] == "qrcodesingle")
        {
            // Uses the same color picker wiring as the qrcodes dialog, but sets the picker's
            // z-index to 10005 and has no preview logic. The picker is moved next to DialogLoader
            // when shown and offset by 65px down and 7px right from colorSelect, and onChange
            // stores the hex value without a # in the hidden color input.
            writer.Write(@"

<style type=""text/css"">
    .colorpicker {
        z-index: 10005;
    }
    #colorSelect:hover {
        cursor: pointer;
    }
</style>

<link rel=""stylesheet"" media=""screen"" type=""text/css"" href=""" + LS.General.PathPrefix() + @"css/colorpicker/colorpicker.css"" />
<script type=""text/javascript"" src=""" + LS.General.PathPrefix() + @"js/colorpickerv2.js""></script>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#colorSelect').ColorPicker({
            color: '#000000',
            onShow: function (colpkr) {
                $(colpkr).show();
                if (!$(colpkr).parent().hasClass('.ui-dialog')) $(colpkr).appendTo($('#DialogLoader').parent());
                $(colpkr).css({ 'top': parseInt($('#colorSelect').position().top) + 65 + 'px', 'left': parseInt($('#colorSelect').position().left) + 7 + 'px' });
                return false;
            },
            onHide: function (colpkr) {
                $(colpkr).fadeOut(500);
                return false;
            },
            onChange: function (hsb, hex, rgb) {
                $('#colorSelect').css('backgroundColor', '#' + hex);
                $('#colorSelect').css('color', '#' + hex);
                $('#miniCode').css('backgroundColor', '#' + hex);
                $('#color').val(hex);
            }
        });
    });
</script>

    ");
            // The form after the script supplies colorSelect and the hidden color input that the
            // picker writes to.
            getqrcodessingle.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "assetfieldschange")
        {
            // Clones the dialog's first button as newdialogconfbtn and hides the original.
            // Confirming then first posts the form, plus the hiddendata value URI-decoded and
            // re-serialized as JSON under the name assets, to action testfieldschange. A reply
            // without Error triggers a click on the hidden original button. So does an Emsg
            // containing Continue anyway? once the user accepts; accepting also disables every
            // dialog button first, so a second submit cannot start. Other errors, and failed
            // requests, are shown with CustomAlert.
            writer.Write(@"
    <style type=""text/css"">
        #customfieldtr .removeCustomField 
        {
            display: none;
        }
        .customfieldtd .ss-main {
            height: auto;
        }
        #DialogLoader
        {
            overflow-x: hidden;
        }
    </style>

<script type=""text/javascript"">
    $(document).ready(function () {

        var confbtn = $('#DialogLoader').next().find('.ui-dialog-buttonset button:first-child');
        var newbtn = confbtn.clone();
        newbtn.attr('id', 'newdialogconfbtn');
        confbtn.css('display', 'none');
        $('#DialogLoader').next().find('.ui-dialog-buttonset').prepend(newbtn);

        $(document).off('click', '#newdialogconfbtn');
        $(document).on('click', '#newdialogconfbtn', function(e) {
            e.preventDefault();
            var formdata = $('#DialogLoader form').serializeArray();
            formdata.push({ name: ""assets"", value: JSON.stringify(JSON.parse(decodeURIComponent($('#hiddendata').val()))) });
            $.post('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=testfieldschange', formdata, function(data) {
                var dat = JSON.parse(data);
                if(dat.Error) {
                    if(dat.Emsg.indexOf('Continue anyway?') > -1) {
                        CustomConfirmdialog(dat.Emsg, function (cont) {
                            if (cont) {
                                $('#DialogLoader').next().find('.ui-dialog-buttonset button').prop('disabled', true);
                                confbtn.trigger('click');
                            }
                            else return false;
                        });
                    }
                    else CustomAlert(dat.Emsg, ""Error"", ""error"");
                }
                else confbtn.trigger('click');
            }).fail(function (xhr, status, error) {
                CustomAlert(xhr.responseText, ""error"", ""error"");
            });
        });
        
        var nrfields = 1;
        
        $('.fieldSelect').unbind('change');
        $('.fieldSelect').bind('change', selectField);
        
        var customFieldTeller = 0;
        var fieldValues = {};
        ");
            // Writes one fieldValues assignment per CustomFieldValues row, keyed by Customname and
            // holding the Values string. The list, radio and smart-list cases later split that
            // string on commas, so a value containing a comma becomes two options. Both parts go
            // through HtmlEncode, which turns a single quote into &#39;, so it cannot close the
            // JavaScript string literal.
            foreach (DataRow dr in CustomFieldValues.Rows)
            {
                writer.Write("\n        fieldValues['" + HttpUtility.HtmlEncode(dr["Customname"]) + "'] = '" + HttpUtility.HtmlEncode(dr["Values"]) + "' ;\n        ");
            }
            // addCustomField adds a row only while nrfields, which starts at 1 for the template
            // row, is below the number of custom fields. The count is written as a quoted string,
            // and < converts it, so with 3 fields at most 3 rows exist. Removing a row lowers
            // nrfields and moves the dialog 14px down. dialogtop - (0-14) subtracts to force
            // numbers, because dialogtop is a string and + would concatenate: a top of 130 becomes
            // 144, not 13014. addField moves the dialog up 14px only while its top exceeds 45.
            writer.Write(@"

        $('#addCustomField').click(function (e) {
            e.preventDefault();
            if(nrfields < '" + HttpUtility.HtmlEncode(CustomFieldValues.Rows.Count) + @"') {
                addField();
            }
        });

        $(document).on('click', '.removeCustomField', function (e) {
            e.preventDefault();
            $(this).parent().parent().remove();
            var dialogtop = $('#DialogLoader').parent().css('top').replace('px', '');
            $('#DialogLoader').parent().css('top', dialogtop - (0-14) + 'px');
            nrfields--;
        });
        
        function addField() {
            $('#customFieldsTable').append('<tr>' + $('#customfieldtr').html() + '</tr>');
            $('#customFieldsTable tr:last-child .fieldFillIn').html('');
            $('#customFieldsTable tr:last-child .fieldSelect').val('-1');
            $('#customFieldsTable tr:last-child .fieldSelect').bind('change', selectField);
            nrfields++;
            var dialogtop = $('#DialogLoader').parent().css('top').replace('px', '');
            if(dialogtop > 45) {
                $('#DialogLoader').parent().css('top', dialogtop - 14 + 'px');
            }
        }
        
        function selectField() {
            $(this).parent().find('.fieldFillIn').html('');
            if ($(this).val() != '-1') {
                if($('#customFieldsTable').find('#xx' + $(this).val()).length != 0) {
                    $(this).val('-1');
                    $(this).parent().find('.fieldFillIn').html('');
                    CustomAlert('This asset field is already used!', '', 'error');
                }
                else if ($(this).parent().find('.fieldFillIn').html() == '' || $(this).find("":selected"").data('type') != $(this).parent().find('.fieldFillIn input').data('type')) {
                    customFieldTeller++;
                    $(this).parent().find('.fieldFillIn').html('');
                    var typeHtml = '';
                    switch ($(this).find("":selected"").data('type')) {
                    case 0:
                        typeHtml = '<input class=""maxlength255"" data-type=""' + $(this).find("":selected"").data('type') + '"" name=""xx' + $(this).val() + '"" type=""text"" id=""xx' + $(this).val() + '"" style=""width:178px;""/>';
                        break;
                    case 1:
                        typeHtml = '<textarea data-type=""' + $(this).find("":selected"").data('type') + '"" name=""xx' + $(this).val() + '"" multiple=""true"" maxlength=""255"" rows=""5"" type=""text"" id=""xx' + $(this).val() + '"" style=""width:174px;"" placeholder=""Max 255 characters""></textarea>';
                        break;
                    case 2:
                        typeHtml = '<input class=""customdate"" type=""text"" name=""xx' + $(this).val() + '"" id=""xx' + $(this).val() + '"" style=""width:80px;""/>' +
                            '<label style=""width: 85px; color:red;"" class=""hide"">Invalid Date.</label>';
                        break;
                    case 3:
                        typeHtml = '<input type=""checkbox"" style=""margin-left: 1px;"" name=""xx' + $(this).val() + '"" id=""xx' + $(this).val() + '""/>';
                        break;
                    case 4:
                        typeHtml = '<select id=""xx' + $(this).val() + '"" name=""xx' + $(this).val() + '"" style=""width:180px;""><option value=""-1"">None selected...</option>';
                        var values = fieldValues[$(this).val()].split(',');
                        for (var i = 0; i < values.length; i++) {
                            typeHtml += '<option value=""' + values[i] + '"">' + values[i] + '</option>';
                        }
                        typeHtml += '</select>';
                        break;
                    case 5:
                        typeHtml = '<div style=""width: 180px; position: relative;"">';
                        var values = fieldValues[$(this).val()].split(',');
                        for (var i = 0; i < values.length; i++) {
                            typeHtml += '<label style=""width: 180px;"" for=""xx' + ($(this).val() + 'r' + i) + '""><input type=""radio"" style=""margin-left: 1px; float: left;"" name=""xx' + $(this).val() + '"" value=""' + values[i] + '"" id=""xx' + ($(this).val() + 'r' + i) + '""/>' + values[i] + '</label>';
                        }
                        typeHtml += '</div>';
                        break;
                    case 7:
                        typeHtml = '<input class=""number"" name=""xx' + $(this).val() + '"" type=""text"" id=""xx' + $(this).val() + '"" style=""width:80px;""/>" + HttpUtility.HtmlEncode(HttpContext.Current.Server.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)) + @"';
                        break;
                    case 8:
                        typeHtml = '<input class=""number"" name=""xx' + $(this).val() + '"" type=""text"" id=""xx' + $(this).val() + '"" style=""width:80px;""/>';
                            break;
                    case 9:
                        typeHtml = '<input type=""time"" name=""xx' + $(this).val() + '"" type=""text"" id=""xx' + $(this).val() + '"" style=""width:80px;""/>';
                        break;
                    case 'state':
                        typeHtml = '<select id=""xx' + $(this).val() + '"" name=""xx' + $(this).val() + '"" style=""width:180px;"">';
                        ");
            // Options for the state case are generated here on the server: one per tblState row
            // whose CloudId is null, ordered by Statename. Each is written into the script as
            // another typeHtml append inside that case.
            DataTable states = LS.DB.ExecuteDataset("SELECT State, Statename FROM tblState WHERE CloudId IS NULL ORDER BY Statename ASC", new IDbDataParameter[0]);
            foreach (DataRow dr in states.Rows)
            {
                // State and Statename are HTML-encoded, and the option's value attribute uses
                // escaped double quotes so it sits inside the single-quoted JavaScript string.
                writer.Write("\n                        typeHtml += '<option value=\"" + HttpUtility.HtmlEncode(dr["State"]) + "\">" + HttpUtility.HtmlEncode(dr["Statename"]) + "</option>';\n                        ");
            }
            // Closes the state case and emits a case labelled with the numeric value of
            // LS.Enums.CustomFieldType.CustomFieldSmartList. Its multiple select is passed to
            // LSSlimSelect once inserted. Type 2 inputs get a datepicker using the current user's
            // JDateFormat and Firstdayofweek. Types without a case, type 6 among them, fall to
            // default and get a customLink text input.
            writer.Write(@"
                        typeHtml += '</select>';
                        break;
                    case " + HttpUtility.HtmlEncode((int)LS.Enums.CustomFieldType.CustomFieldSmartList) + @":
                        typeHtml = '<select id=""xx' + $(this).val() + '"" name=""xx' + $(this).val() + '"" style=""width:180px;"" multiple>';
                        var values = fieldValues[$(this).val()].split(',');
                        for (var i = 0; i < values.length; i++) {
                            typeHtml += '<option value=""' + values[i] + '"">' + values[i] + '</option>';
                        }
                        typeHtml += '</select>';
                        break;
                    default:
                        typeHtml = '<input class=""customLink"" type=""text"" style=""color:#0084B4; width:178px;"" name=""xx' + $(this).val() + '""id=""xx' + $(this).val() + '"" style=""width:175px;""/>';
                        break;
                    }
                    $(this).parent().find('.fieldFillIn').append(typeHtml);
                    if ($(this).find("":selected"").data('type') === " + HttpUtility.HtmlEncode((int)LS.Enums.CustomFieldType.CustomFieldSmartList) + @") {
                        $('#xx' + $(this).val()).LSSlimSelect(false, 'width: 180px;');
                    }
                    if ($(this).find("":selected"").data('type') == 2) $('#xx' + $(this).val()).datepicker({ dateFormat: '" + LS.User.Current().JDateFormat + "', firstDay: '" + LS.User.Current().Firstdayofweek + @"' });
                }
            }
        };
    });
</script>

    ");
            // The form writes customFieldsTable with its template row. addField copies that row's
            // inner HTML, so editing the template changes every row added later.
            frmAssetfieldschange.RenderControl(writer);
            // The addCustomField plus button is written after the form and outside it, so it is
            // never part of the posted data.
            writer.Write(@"

    <div style=""margin-top: 10px; margin-bottom: 5px;"">
        <a style=""margin-left: 3px; margin-top: -4px;"" href=""#"" id=""addCustomField"" class=""btn"" title=""add field""><img src=""" + LS.General.PathPrefix() + @"images/plus.png"" alt=""add field""/></a>
    </div>
");
        }
        else if (!IsPostBack && Request["action"] == "selectasset")
        {
            // Drives a paged, filterable and sortable asset table loaded with getJSON from this
            // page's getassets action. The URL carries type and typeexclusion from this request,
            // top as page size, page, one parameter per filtercol in header order (s0, s1, ...),
            // and orderby as the sorted header's index, with dir=desc when descending. The reply's
            // AddedRows become rows: the first value is the row id, the second an icon file name.
            // Emsg carries the total count. When multiple is not 1, checking a row unchecks all
            // others.
            writer.Write(@"
   
    <script type=""text/javascript"">
        var scrollleft = 0;
        var scrollleftappend;
        var headerlengths = [20,16,50,60,175,150,250,95,95,95,50];
        
        function setAddingAssets() {
            var arr = """";
            $(""#assetsnotingroup tbody tr:visible input.chkadd:checked"").each(function (index, obj) {
                arr += ($(obj).closest(""tr"")[0].id + "","");
            });
            arr = arr.substring(0, arr.length - 1);
            $(""input#addingassets"").val(arr);

            if(arr === """") {
                $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
                $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
            } else {
                $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").removeClass(""ui-state-disabled"");
                $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", false);
            }
        }
        
        $(document).ready(function () {

            $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);

            getassetsnotingroup(true);
            //check -> add to form
            $(document).off(""change"", ""input.chkadd, #assetsnotingroup input#selectAllInGroup"");
            $(document).on(""change"", ""input.chkadd, #assetsnotingroup input#selectAllInGroup"", function (parameters) {
                setAddingAssets();
            });
            
            //checkall
            $(document).off(""change"", ""#assetsnotingroup input#selectAllInGroup"");
            $(document).on(""change"", ""#assetsnotingroup input#selectAllInGroup"", function (event) {
                if (this.checked) {
                    $(""#assetsnotingroup tbody tr:visible input.chkadd"").prop(""checked"", true);
                }
                else $(""#assetsnotingroup tbody tr:visible input.chkadd"").prop(""checked"", false);

                setAddingAssets();
            });
            //filter keyup
            //search
            $(document).off(""keyup"", ""#assetsnotingroup thead input.filtercol"");
            $(document).on(""keyup"", ""#assetsnotingroup thead input.filtercol"", function (event) {
                clearTimeout(window.timeout);
                window.timeout = setTimeout(function () {
                    $(""#assetsnotingrouptitle #curpagenot"").text(""1""); //reset page
                    getassetsnotingroup();
                }, 500);

            });
            //assettype select
            $(document).off(""change"", ""#assetsnotingroup thead select.filtercol"");
            $(document).on(""change"", ""#assetsnotingroup thead select.filtercol"", function (event) {
                $(""#assetsnotingrouptitle #curpagenot"").text(""1""); //reset page
                getassetsnotingroup();
            });
            $(""#pagesizenot"").off(""change"");
            $(""#pagesizenot"").on(""change"", function (event) {
                $(""#assetsnotingrouptitle #curpagenot"").text(""1""); //reset page
                getassetsnotingroup();
            });
            //paging
            $(""#nextpnot"").off(""click"");
            $(""#nextpnot"").on(""click"", function (event) {
                event.preventDefault();
                if ($(this).hasClass(""disabled"")) return;
                $(""#prevpnot"").removeClass(""disabled"");
                var p = parseInt($(""#assetsnotingrouptitle #curpagenot"").text());
                $(""#assetsnotingrouptitle #curpagenot"").text(++p);
                getassetsnotingroup();
            });
            $(""#prevpnot"").off(""click"");
            $(""#prevpnot"").on(""click"", function (event) {
                event.preventDefault();
                var p = parseInt($(""#assetsnotingrouptitle #curpagenot"").text());
                if (p == 1) return;
                $(""#assetsnotingrouptitle #curpagenot"").text(--p);
                if (p == 1) $(""#prevpnot"").addClass(""disabled"");
                getassetsnotingroup();
            });

            //orderby
            $(document).off(""click"", ""#assetsnotingroup thead tr:nth-child(1) th:not(:first-child,:nth-child(2))"");
            $(document).on(""click"", ""#assetsnotingroup thead tr:nth-child(1) th:not(:first-child,:nth-child(2))"", function (event) {
                var th = $(this);
                if (th.hasClass(""sorting_desc"")) {
                    $(""#assetsnotingroup th"").removeClass(""sorting_desc"");
                    $(""#assetsnotingroup th"").removeClass(""sorting_asc"");
                    th.addClass(""sorting_asc"");
                } else {
                    $(""#assetsnotingroup th"").removeClass(""sorting_desc"");
                    $(""#assetsnotingroup th"").removeClass(""sorting_asc"");
                    th.addClass(""sorting_desc"");
                }
                $(""#assetsnotingrouptitle #curpagenot"").text(""1""); //reset page
                getassetsnotingroup();

            });

            CreateFixedheadnot();
            $('.appendDialog').css('max-height', parseInt($(window).height()) - 200 + 'px');
        });

        function getassetsnotingroup(firstrun) {
            scrollleft = $('#DialogLoader').scrollLeft();
            scrollleftappend = $('#DialogLoaderAppend' + window.numberOfAppendDialogs).scrollLeft();
            ShowLoadingx();
            var top = parseInt($(""#pagesizenot"").val());
            var p = parseInt($(""#curpagenot"").text());
            var url = '" + LS.General.PathPrefix() + @"AssetActions.aspx?action=getassets&type=" + HttpUtility.HtmlEncode(Request["type"]) + @"&typeexclusion=" + HttpUtility.HtmlEncode(Request["typeexclusion"]) + @"';

            var sea = false;
      
            url += (""&top="" + top);
            url += (""&page=""+p);
            //add search
            $(""#assetsnotingroup thead .filtercol"").each(function (key, obj) {
                url += (""&s"" + key + ""="" + obj.value);
                if(obj.value != """") sea = true;
            
            });
            //add orderby
            var orderby = $(""#assetsnotingroup thead th.sorting_desc"").index();
            if (orderby == -1) {
                orderby = $(""#assetsnotingroup thead th.sorting_asc"").index();
            }
            else url += ""&dir=desc"";
            
            url += (""&orderby="" + orderby);

            $.ajaxSetup(({ cache: false }));
            $.getJSON(url, function (data) {
            

                var buffer = """";
                $.each(data.AddedRows, function (key, row) {
                    buffer += ""<tr id="" + row[0] + ""><td><input type='checkbox' class='chkadd' ></td><td><img src='" + LS.General.PathPrefix() + @"images/"" + row[1] + ""' width='16' height='16' alt='' /></td><td>"" + row[2] + ""</td><td>"" + row[3] + ""</td><td>"" + row[4] + ""</td><td>"" + row[5] + ""</td><td>"" + row[6] + ""</td><td>"" + row[7] + ""</td><td>"" + row[8] + ""</td><td>"" + row[9] + ""</td><td>"" + row[10] + ""</td></tr>"";
                });
                $(""#assetsnotingroup tbody tr"").remove();
                $(""#assetsnotingroup tbody"").append(buffer);

           
                /*
           //TODO: only do first load
            //reset position dialog
            $(""#DialogLoader"").dialog(""widget"").position({
                my: 'center',
                at: 'center',
                of: $(window)
            });
                //fix w+h
                $(""#DialogLoader"").height($(""#DialogLoader"").height());
                $(""#DialogLoader"").width($(""#DialogLoader"").width());
            */

                //calc totals
                var nrassets = parseInt(data.Emsg);
                var pInt = ((parseInt(p) - 1) * top) + 1;
                top *= parseInt(p);
                if (nrassets < top) top = nrassets;
                $(""#assetsnotingroup_total"").text(""(""+pInt + ""-"" + top + ""/"" + nrassets +"")"");

                //disable next page
                if (top == nrassets) $(""#nextpnot"").addClass(""disabled"");
                else $(""#nextpnot"").removeClass(""disabled"");

                $('#curpagenottotal').text(Math.ceil(nrassets / parseInt($('#pagesizenot').val())));

                adjustheadernot();
                $('#DialogLoaderAppend' + window.numberOfAppendDialogs).scrollLeft(scrollleftappend);
                $('#DialogLoader').scrollLeft(scrollleft);
                HideLoadingx();
            });

            $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").addClass(""ui-state-disabled"");
            $('#assetsnotingrouppopup').parent().parent().find("".ui-dialog-buttonset button:first-child"").prop(""disabled"", true);
        }
    

        function CreateFixedheadnot() {

            var head = $(""#assetsnotingroup thead"").clone();
            var table = ""<table id='assetsnotingroupfixedhead' style='table-layout: fixed;' ></table>"";
            table = $(table).append(head);

            $(""#ui-dialog-title-DialogLoaderAppend"").after($(""#assetsnotingroup_total""));       //#ui-dialog-title-DialogLoaderAppend no longer existing?
              

            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).before(""<div id='dialogbef' style='float:left;width:100%;float:left;background-color: white; border-bottom: 1px solid #B6B6B6;' />"");
            $(""#dialogbef"").append($(""#assetsnotingrouptitle""));
            $(""#dialogbef"").append(table);
           

            //reroute clicks and vals

            $(document).off(""click"",""#assetsnotingroupfixedhead thead tr:first th"");
            $(document).on(""click"",""#assetsnotingroupfixedhead thead tr:first th"",function (event) {
                var index = $(this).index()+1;
                $(""#assetsnotingroup thead tr:first th:nth-child("" + index + "")"").trigger(""click"");
                //sorting icon
                var th = $(this);
                if (th.hasClass(""sorting_desc"")) {
                    $(""#assetsnotingroupfixedhead th"").removeClass(""sorting_desc"");
                    $(""#assetsnotingroupfixedhead th"").removeClass(""sorting_asc"");
                    th.addClass(""sorting_asc"");
                } else {
                    $(""#assetsnotingroupfixedhead th"").removeClass(""sorting_desc"");
                    $(""#assetsnotingroupfixedhead th"").removeClass(""sorting_asc"");
                    th.addClass(""sorting_desc"");
                }
            });


            //search
            $(document).off(""keyup"",""#assetsnotingroupfixedhead thead input.filtercol"");
            $(document).on(""keyup"", ""#assetsnotingroupfixedhead thead input.filtercol"",function (event) {

                //copy val
                $(""#assetsnotingroup thead tr:nth-child(2) th:nth-child("" + ($(this).parent().index()+1) + "") input.filtercol"").val(this.value);

                //trigger
                $(""#assetsnotingroup thead input.filtercol"").trigger(""keyup"");
            });
            $(document).off(""change"",""#assetsnotingroupfixedhead thead select.filtercol"");
            $(document).on(""change"",""#assetsnotingroupfixedhead thead select.filtercol"", function (event) {
                //copy val
                $(""#assetsnotingroup thead th:nth-child("" + ($(this).parent().index() + 1) + "") select.filtercol"").val($(this).val());
                
                //trigger
                $(""#assetsnotingroup thead th:nth-child("" + ($(this).parent().index() + 1) + "") select.filtercol"").trigger(""change"");
            });
            //chackall
            $(document).off(""change"",""#assetsnotingroupfixedhead thead input#selectAllInGroup"");
            $(document).on(""change"",""#assetsnotingroupfixedhead thead input#selectAllInGroup"" ,function (event) {

                if ($(this).prop(""checked"")) $(""#assetsnotingroup thead input#selectAllInGroup"").prop(""checked"", true);
                else $(""#assetsnotingroup thead input#selectAllInGroup"").prop(""checked"", false);
                $(""#assetsnotingroup thead input#selectAllInGroup"").trigger(""change"");

            });
            


            $(""#assetsnotingroup thead"").hide();


            //Scroll -> also scroll head ...
            $(""#DialogLoaderAppend"" + window.numberOfAppendDialogs).scroll(function () {
                //if left/right
                $('#assetsnotingroupfixedhead').css({ 'margin-left': 13 - $(this).scrollLeft() });
            });
        }
        function adjustheadernot() { 
            $('#assetsnotingroup tr:first-child td').each(function () {
                if($(this).width() < headerlengths[$(this).index()]) $('#assetsnotingroup tr td:nth-child(' + ($(this).index() + 1) + ')').css({ 'min-width': headerlengths[$(this).index()] + 'px', 'width': 'expression(this.width < ' + headerlengths[$(this).index()] + '?' + headerlengths[$(this).index()] + ': true)' });
                else headerlengths[$(this).index()] = $(this).width();
            });
            
            $(""#assetsnotingroupfixedhead thead tr:first th"").each(function (key, obj) {
                var w = $(""#assetsnotingroup tbody tr:first td:nth-child("" + (key+1) + "")"").width();
                $(this).css(""width"", w + ""px"");
            });

            $(""#assetsnotingroupfixedhead"").width($(""#assetsnotingroup"").width());


            // if($(""#DialogLoader"").width()< $(""#assetsnotingroupfixedhead"").width())
            // $(""#DialogLoader"").width($(""#assetsnotingroupfixedhead"").width());
        }
        
        
        $(document).on('change, click', '.chkadd', function(e) {
            if($(this).prop('checked')) {
                " + (Request["multiple"] != "1" ? @"
                $('.chkadd').prop('checked', false);
                $('.chkadd').parent().parent().removeClass('selectedrow');
                " : "") + @"
                    
                $(this).prop('checked', true);
                $(this).parent().parent().addClass('selectedrow');
            }
            else {
                $(this).prop('checked', false);
                $(this).parent().parent().removeClass('selectedrow');
            }
            setAddingAssets();
        });
        
        function ShowLoadingx() {
            $(""#loadingDialogx"").show();
            $(""#loadingDialogx2"").show();
        }
        function HideLoadingx() {
            $(""#loadingDialogx"").hide();
            $(""#loadingDialogx2"").hide();
        }

        $(document).off('click', '#assetsnotingroup tr td');
        $(document).on('click', '#assetsnotingroup tr td', function() {
            if($(this).find('input').length == 0) {
                $(this).parent().find('input').trigger('click');
            }
        });
    </script>
<style type=""text/css"">
    #dialogbef {
        overflow: hidden;
    }
    #assetsnotingroupfixedhead th
    {
        overflow: hidden;
    }
    #assetsnotingroupfixedhead {
        
        cursor: pointer;
       
        margin-left: 1em;
        text-align: left;
    } 
    #dialogbef {
        background: url(""" + LS.General.PathPrefix() + @"images/table_header_gradient_1.png"") repeat scroll 0 0 transparent;
        
    }
    
    #assetsnotingrouptitle {
        background-image: url(""" + LS.General.PathPrefix() + @"images/topbar.png"");
        background-repeat: repeat-x;
   
        font-weight: bold; 
        text-align: left;
        white-space: nowrap;
        float: left;
        height: 37px;
        width: 100%;
        
    }
    #assetsnotingrouptitle div {
        float: right;   
        
    }
    
    .ui-widget-content a 
    {
        color: #0084B4;
        text-decoration: none;
   
    }
    
    a.disabled {
        cursor: default;
        color: grey;
    }
    #assetsnotingroup td {
        white-space: nowrap;
    }
    #assetsnotingroup tr td:nth-child(3) { min-width: 50px; width: expression(this.width < 50 ? 50: true);} /* CHROME no text fix, TODO: IE8- no support nthchild */
    #assetsnotingroup tr td:nth-child(4) { min-width: 60px; width: expression(this.width < 60 ? 60: true);}
    #assetsnotingroup tr td:nth-child(5) { min-width: 175px; width: expression(this.width < 175 ? 175: true);}
    #assetsnotingroup tr td:nth-child(6) { min-width: 150px; width: expression(this.width < 150 ? 150: true);}
    #assetsnotingroup tr td:nth-child(7) { min-width: 250px; width: expression(this.width < 250 ? 250: true);}
    #assetsnotingroup tr td:nth-child(8) { min-width: 95px; width: expression(this.width < 95 ? 95: true);}
    #assetsnotingroup tr td:nth-child(9) { min-width: 95px; width: expression(this.width < 95 ? 95: true);}
    #assetsnotingroup tr td:nth-child(10) { min-width: 95px; width: expression(this.width < 95 ? 95: true);}
    #assetsnotingroup tr td:nth-child(11) { min-width: 50px; width: expression(this.width < 50 ? 50: true);}
    #assetsnotingroup {
        empty-cells: show;
        width: 100%;
    }
    #assetsnotingrouppopup {
        height: 900px;
        width: 900px;
    }
    #assetsnotingroup_total {
        float: left;
    }
    .filtercol 
    {
        border: 1px solid #CCCCCC;
        font-size: 10px;
        width: 100%;  
    }
    .filtercol:not(select) {
        background: url(""" + LS.General.PathPrefix() + @"images/search.png"") no-repeat scroll right center #FFFFFF;
    }
       
    .sorting_asc {
        background: url(""" + LS.General.PathPrefix() + @"images/sort_desc.png"") no-repeat scroll right center transparent;
    }
    .sorting_desc {
        background: url(""" + LS.General.PathPrefix() + @"images/sort_asc.png"") no-repeat scroll right center transparent;
    }
</style>

    <div id='loadingDialogx' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'></div>
<div id='loadingDialogx2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009;'><img style='float:left;margin-right:5px;' src='" + LS.General.PathPrefix() + @"images/loading.gif' /><div style='float:left;'>Processing ...</div></div>

    ");
            // Form3 holds only the addingassets hidden input, whose value lists the chosen row
            // ids; the table markup that follows sits outside the form.
            Form3.RenderControl(writer);
            // The range text is a placeholder until the first load. For page 2, page size 100 and
            // an Emsg total of 150, the start is (2-1)*100+1=101 and the end, 200, is capped to
            // 150, so the text reads (101-150/150). Next is disabled because the end equals the
            // total, and the page count shows ceil(150/100)=2. Previous is disabled on page 1 and
            // disabled again on paging back to 1.
            writer.Write(@"

    <div id=""assetsnotingrouppopup"">
             <div id=""assetsnotingrouptitle"" style=""width: 100%; height: 22px; float:left; border-bottom: 1px solid #b6b6b6;padding-top: 5px;"">
                <span id=""assetsnotingroup_total"" style=""margin-left: 5px;"">(1-100/494)</span>
                <div style=""margin-right: 5px;"">
                    <span>Display: </span>
                    <select id=""pagesizenot"" class=""stylish"" style=""margin-top: -4px;""><option value=""100"">100</option><option value=""500"">500</option><option value=""1000"">1000</option><option value=""5000"">5000</option></select>
                </div>
                <div style=""text-align: center; float:left; margin-left:30%;"">
                    <a class=""disabled prevbtn"" id=""prevpnot"" href=""#"" style=""margin-top: -3px;""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css\images\back_enabled.png"">&nbsp;Previous</a>
                    <span> - </span>
                    <span style=""margin-left: 5px;"" id=""curpagenot"">1</span>
                    <span>/</span>
                    <span style=""margin-right: 5px;"" id=""curpagenottotal"">1</span>
                    <span> - </span>
                    <a id=""nextpnot"" class=""nextbtn"" href=""#"" style=""margin-top: -3px;"">Next&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css\images\forward_enabled.png""></a>
                </div>
            </div>

             <table id=""assetsnotingroup"" style=""float: left; "" >
                <thead>
                    <tr>
                        <th></th>
                        <th></th>
                        <th>Asset</th>
                        <th>Domain</th>
                        <th>AssetType</th>
                        <th>State</th>
                        <th>OU</th>
                        <th>Ipaddress</th>
                        <th>Model</th>
                        <th>Manufacturer</th>
                        <th>OS</th>
                    </tr> 
                    <tr>
                        " + (Request["multiple"] == "1" ? "<th><input type=\"checkbox\" class=\"headerCheckbox\" id=\"selectAllInGroup\"></th> " : @"<th>&nbsp;</th>") + @"
                        <th></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><select class=""filtercol stylish"">
                            <option value="""">All</option>
                            ");
            // Asset type filter options are type names, optionally excluding the type given in
            // typeexclusion. The @typeExclusion parameter is always supplied, defaulting to -2
            // when typeexclusion is null, but the SQL only refers to it when typeexclusion is
            // non-empty.
            DataTable assetTypes = LS.DB.ExecuteDataset("SELECT AssetTypename FROM tsysAssetTypes " + (string.IsNullOrEmpty(Request["typeexclusion"]) ? "" : "WHERE AssetType <> @typeExclusion") + " ORDER BY AssetTypename ASC", new IDbDataParameter[] { LS.DB.NewDBParameter("@typeExclusion", Request["typeexclusion"] ?? "-2") });
            foreach (DataRow dr in assetTypes.Rows)
            {
                // Option value and text are both the encoded type name, so this filter sends names
                // rather than ids; the All option sends an empty value.
                writer.Write("\n                                <option value=\"" + HttpUtility.HtmlEncode(dr["AssetTypename"]) + "\">" + HttpUtility.HtmlEncode(dr["AssetTypename"]) + "</option>\n                            ");
            }
            // The first header row drives sorting. Clicking any header except the first two sets
            // sorting_desc, unless it already had sorting_desc, in which case it switches to
            // sorting_asc. Every other header is cleared, and the page resets to 1 before
            // reloading. With no sorted header, orderby is sent as -1.
            writer.Write(@"
                            </select>
                        </th>
                        <th><select class=""filtercol stylish"">
                            ");
            // The state filter is the fourth filtercol in the header, so its value is sent as s3.
            DataTable dt = LS.DB.ExecuteDataset("SELECT State, Statename FROM tblstate ORDER BY Statename ASC", new IDbDataParameter[0]);
            // Filter text inputs reload the table after a 500 ms pause in typing, while the select
            // filters and the page-size select reload at once. Each of these reloads resets the
            // page number to 1 first.
            writer.Write(@"
                            <option value="""" >All</option>
                            ");
            foreach (DataRow dr in dt.Rows)
            {
                // The row whose State is 1 is preselected, so the very first load already filters
                // on that state instead of sending an empty value.
                writer.Write("\n                                <option value=\"" + HttpUtility.HtmlEncode(dr["State"]) + "\" " + (dr["State"].ToString() == "1" ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(dr["Statename"]) + "</option>\n                            ");
            }
            // CreateFixedheadnot clones this thead into a separate fixed-layout table above the
            // scrolling dialog and hides the original. It forwards clicks, filter input, select
            // changes and the select-all checkbox to the hidden original, which alone builds
            // requests. adjustheadernot keeps each column at least its headerlengths width, such
            // as 175px for the AssetType column, records wider widths, and copies body cell widths
            // to the clone. Scrolling shifts the clone left by the scroll offset from a 13px
            // margin. Clicking a cell without an input clicks that row's checkbox.
            writer.Write(@"
                            </select>
                        </th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                        <th><input type=""text"" class=""filtercol stylish""/></th>
                    </tr>
                </thead>
                <tbody>

                </tbody>
             </table>

    </div>

  ");
        }
        else if (!IsPostBack && Request["action"] == "selectuser")
        {
            // Fills list boxes from this page's showusers, getous, getadgroups and getlocalusers
            // actions, plus a fifth action for the toggled tab. A shared busy flag allows only one
            // load at a time. disableAll disables the search box, the page and size selects and
            // every button element on the page, and shows the loadingHider overlay until
            // enableAll. loadTab calls the loader of the tab whose class is selectedtab. Search
            // input reloads after a 1000 ms pause, and a size or domain change reloads at once.
            // When ready, the first users page loads and the search box gets focus.
            writer.Write(@"
   
        <style type=""text/css"">
            .appendDialog
            {
                padding: 0 !important;
            }
            
             #selectuserfrm a.nextbtn, #selectuserfrm a.prevbtn {
                 color: #0084B4;
                 font-weight: bold;
             }
            
            #selectuserfrm a.disabled 
            {
                color: grey;
                cursor: default;
            }
            
            #selectuserfrm a.disabled:hover 
            {
                color: #555;  
            }

            #selectFromAllUsers {
                padding: 20px;
                padding-top: 10px;
            }

            #loadingHider {
                position: absolute;
                top: 0px;
                left: 0px;
                height: 486px;
                width: 416px;
            } 

            #loadingHider div:first-child {
                position: absolute;
                top: 0px;
                left: 0px;
                height: 486px;
                width: 416px;
                background-color: #aaaaaa;
                opacity: 0.6;
            }

            #loadingHider div:nth-child(2) {
                width: 360px;
                height: 47px;
                background-color: #FFFFFF;
                border: 1px solid #000000;
                position: absolute;
                top: 230px;
                left: 28px;
                text-align: center;
                z-index: 1005;
            }
        
            #loadingHider div span
            {
                top: 16px;
                left: 163px;  
                position: absolute;
            }

            .changeuserpage
            {
                margin-top: 0;
            }
        </style>
   
        <script type=""text/javascript"">

            var busy = false;

            $(document).ready(function () {

                if ($('#selectuserfrm').parent().attr('id') != 'DialogLoaderAppend' + window.numberOfAppendDialogs) $('#DialogLoader' + window.numberOfAppendDialogs).parent().append('<div id=""loadingHider""><span>Loading ...</span></div>');
                else $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parent().append('<div id=""loadingHider""><div></div><div><span>Loading ...</span></div></div>');

                showUsers(1);

                $('#usertxt').focus();
            });

            function disableAll() {
                $('#usertxt').attr('disabled', 'disabled');
                $('#userPageSelect').attr('disabled', 'disabled');
                $('button').attr('disabled', 'disabled');
                $('#displayUsersSelect').attr('disabled', 'disabled');
                $(""#loadingHider"").show();
            }

            function enableAll() {
                $(""#loadingHider"").hide();
                $('#displayUsersSelect').removeAttr('disabled');
                $('#usertxt').removeAttr('disabled');
                $('#userPageSelect').removeAttr('disabled');
                $('button').removeAttr('disabled');
                $('#usertxt').focus();
            }

            function loadTab(page) {
                switch ($('#selectuserfrm #SelectServerTab .selectedtab').attr('id')) {
                    case 'userstab':
                            showUsers(page);
                        break;
                    case 'oustab':
                            showOus(page);
                        break;
                    case 'adgroupsstab':
                            showAdGroups(page);
                        break;
                    case 'localuserstab':
                            showLocalUsers(page);
                            break;
                    case 'azureaduserstab':
                        showAzureAdUsers(page);
                    break;
                }
            }

            $(document).on('keyup', '#usertxt', function (e) {
                clearTimeout(window.timeout);
                window.timeout = setTimeout(function () {
                    loadTab();
                }, 1000);
            });

            $(document).on('click', '.changeuserpage', function (e) {
                e.preventDefault();
                if (!$(this).hasClass('disabled')) {
                    loadTab($(this).attr('href'));
                }
            });

            $(document).on('change', '#displayUsersSelect', function () {
                loadTab();
            });

            $(document).on('change', '#domselect', function () {
                loadTab();
            });

            function showUsers(page) {
                if (!busy) {
                    busy = true;
                    disableAll();
                    $('#userSelect').html('');
                    if (page === undefined) page = 1;
                    $.get('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=showusers&username=' + $(""#usertxt"").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val() + '&dom=' + $('#domselect').val() + '&type=" + HttpUtility.HtmlEncode(Request["type"]) + @"', function (data) {
                        $('#userPageSelect').html('');
                        var dat = JSON.parse(data);
                        var amount = Math.ceil(parseInt(dat[0]) / $('#displayUsersSelect').val());
                        for (var i = 0; i < amount; i++) {
                            $('#userPageSelect').append('<option value=""' + (i + 1) + '"">' + (i + 1) + '</option>');
                        }
                        if (page != undefined) $('#userPageSelect').val(page);
                        for (var i = dat.length - 1; i > 0; i--) {
                            var adStatusText = '';
                            var disabledStyle = '';
                            if (dat[i][4].toLowerCase() === ""false"") {
                                adStatusText = ' *';
                                disabledStyle = 'style=""color:red""';
                            }
                            $('#userSelect').append('<option ' + disabledStyle + ' title=""' + dat[i][3] + '"" value=""' + dat[i][0] + '|||' + dat[i][2] + '|||||"">' + dat[i][1] + ' - (' + dat[i][2] + '\\' + dat[i][0] + ')' + adStatusText + '</option>');
                        }
                        $('#userSelect option').each(function () {
                            $(this).attr('value', $(this).attr('value').replace(/\^/g, ""&#94;""));
                        });

                        $('#totalusers').html('(' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + 1) + '-' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + (dat.length - 1)) + '/' + dat[0] + ')');

                        $('#userPages').html(('<a id=""prevusers"" class=""changeuserpage prevbtn ' + (parseInt(page) === 1 ? 'disabled' : '') + '"" href=""' + (parseInt(page) - 1) + '""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/back_enabled.png"">&nbsp;Previous</a>') + ' - <b style=""margin-left: 5px; margin-right: 5px;"">' + parseInt(page) + '/' + amount + '</b> - ' + ('<a id=""nextusers"" class=""changeuserpage nextbtn ' + (parseInt(page) < amount ? '' : 'disabled') + '"" href="" ' + (parseInt(page) + 1) + '""><span>Next</span>&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/forward_enabled.png""></a>'));

                        enableAll();
                        busy = false;
                    });
                }
            }

            function showOus(page) {
                if (!busy) {
                    busy = true;
                    disableAll();
                    $('#ouSelect').html('');
                    if (page === undefined) page = 1;
                    $.get('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=getous&ou=' + $(""#usertxt"").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val() + '&userdomain=' + $('#domselect').val(), function (data) {
                        $('#userPageSelect').html('');
                        var dat = JSON.parse(data);
                        var amount = Math.ceil(parseInt(dat[0]) / $('#displayUsersSelect').val());
                        for (var i = 0; i < amount; i++) {
                            $('#userPageSelect').append('<option value=""' + (i + 1) + '"">' + (i + 1) + '</option>');
                        }
                        if (page != undefined) $('#userPageSelect').val(page);
                        for (var i = 1; i < dat.length; i++) {
                            $('#ouSelect').append('<option title=""' + dat[i] + '"" value=""' + dat[i] + '"">' + dat[i] + '</option>');
                        }
                        $('#ouSelect option').each(function () {
                            $(this).attr('value', $(this).attr('value').replace(/\^/g, ""&#94;""));
                        });

                        $('#totalusers').html('(' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + 1) + '-' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + (dat.length - 1)) + '/' + dat[0] + ')');

                        $('#userPages').html(('<a id=""prevusers"" class=""changeuserpage prevbtn ' + (parseInt(page) === 1 ? 'disabled' : '') + '"" href=""' + (parseInt(page) - 1) + '""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/back_enabled.png"">&nbsp;Previous</a>') + ' - <b style=""margin-left: 5px; margin-right: 5px;"">' + parseInt(page) + '/' + amount + '</b> - ' + ('<a id=""nextusers"" class=""changeuserpage nextbtn ' + (parseInt(page) < amount ? '' : 'disabled') + '"" href="" ' + (parseInt(page) + 1) + '""><span>Next</span>&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/forward_enabled.png""></a>'));

                        enableAll();
                        busy = false;
                    });
                }
            }

            function showAdGroups(page) {
                if (!busy) {
                    busy = true;
                    disableAll();
                    $('#adgroupSelect').html('');
                    if (page === undefined) page = 1;
                    $.get('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=getadgroups&ou=' + $(""#usertxt"").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val() + '&userdomain=' + $('#domselect').val(), function (data) {
                        $('#userPageSelect').html('');
                        var dat = JSON.parse(data);
                        var amount = Math.ceil(parseInt(dat[0]) / $('#displayUsersSelect').val());
                        for (var i = 0; i < amount; i++) {
                            $('#userPageSelect').append('<option value=""' + (i + 1) + '"">' + (i + 1) + '</option>');
                        }
                        if (page != undefined) $('#userPageSelect').val(page);
                        for (var i = 1; i < dat.length; i++) {
                            $('#adgroupSelect').append('<option title=""' + dat[i][1] + '"" value=""' + dat[i][0] + '#' + dat[i][1] + '"">' + dat[i][1] + '</option>');
                        }

                        $('#adgroupSelect option').each(function () {
                            $(this).attr('value', $(this).attr('value').replace(/\^/g, ""&#94;""));
                        });

                        $('#totalusers').html('(' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + 1) + '-' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + (dat.length - 1)) + '/' + dat[0] + ')');

                        $('#userPages').html(('<a id=""prevusers"" class=""changeuserpage prevbtn ' + (parseInt(page) === 1 ? 'disabled' : '') + '"" href=""' + (parseInt(page) - 1) + '""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/back_enabled.png"">&nbsp;Previous</a>') + ' - <b style=""margin-left: 5px; margin-right: 5px;"">' + parseInt(page) + '/' + amount + '</b> - ' + ('<a id=""nextusers"" class=""changeuserpage nextbtn ' + (parseInt(page) < amount ? '' : 'disabled') + '"" href="" ' + (parseInt(page) + 1) + '""><span>Next</span>&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/forward_enabled.png""></a>'));

                        enableAll();
                        busy = false;
                    });
                }
            }

            function showLocalUsers(page) {
                if (!busy) {
                    busy = true;
                    disableAll();
                    $('#localusersSelect').html('');
                    if (page === undefined) page = 1;
                    $.get('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=getlocalusers&username=' + $(""#usertxt"").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val(), function (data) {
                        $('#userPageSelect').html('');
                        var dat = JSON.parse(data);
                        var amount = Math.ceil(parseInt(dat[0]) / $('#displayUsersSelect').val());
                        for (var i = 0; i < amount; i++) {
                            $('#userPageSelect').append('<option value=""' + (i + 1) + '"">' + (i + 1) + '</option>');
                        }
                        if (page != undefined) $('#userPageSelect').val(page);
                        for (var i = 1; i < dat.length; i++) {
                            $('#localusersSelect').append('<option title=""' + dat[i][0] + '\\' + dat[i][1] + '"" value=""' +dat[i][0] + '\\' + dat[i][1] + '"">' + dat[i][0] + '\\' + dat[i][1] + '</option>');
                        }

                        $('#localusersSelect option').each(function () {
                            $(this).attr('value', $(this).attr('value').replace(/\^/g, ""&#94;""));
                        });

                        $('#totalusers').html('(' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + 1) + '-' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + (dat.length - 1)) + '/' + dat[0] + ')');

                        $('#userPages').html(('<a id=""prevusers"" class=""changeuserpage prevbtn ' + (parseInt(page) === 1 ? 'disabled' : '') + '"" href=""' + (parseInt(page) - 1) + '""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/back_enabled.png"">&nbsp;Previous</a>') + ' - <b style=""margin-left: 5px; margin-right: 5px;"">' + parseInt(page) + '/' + amount + '</b> - ' + ('<a id=""nextusers"" class=""changeuserpage nextbtn ' + (parseInt(page) < amount ? '' : 'disabled') + '"" href="" ' + (parseInt(page) + 1) + '""><span>Next</span>&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/forward_enabled.png""></a>'));

                        enableAll();
                        busy = false;
                    });
                }
            }

            function showAzureAdUsers(page) {
                if (!busy) {
                    busy = true;
                    disableAll();
                    $('#azureadusersSelect').html('');
                    if (page === undefined) page = 1;
                    $.get('" + LS.General.PathPrefix() + @"AssetActions.aspx?action=getazureadusers&upn=' + $(""#usertxt"").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val(), function (data) {
                        $('#userPageSelect').html('');
                        var azureUsersDto = JSON.parse(data);
                        var amount = Math.ceil(azureUsersDto.Count / $('#displayUsersSelect').val());
                        for (var i = 0; i < amount; i++) {
                            $('#userPageSelect').append('<option value=""' + (i + 1) + '"">' + (i + 1) + '</option>');
                        }
                        if (page != undefined) $('#userPageSelect').val(page);
                        $.each(azureUsersDto.AzureAdUsers,
                            (index, user) => {
                                $('#azureadusersSelect').append('<option title=""' + user.DisplayName + '"" value=""' + user.UserPrincipalName + '"">' + user.DisplayName + '</option>');
                            }
                        );

                        $('#azureadusersSelect option').each(function () {
                            $(this).attr('value', $(this).attr('value').replace(/\^/g, ""&#94;""));
                        });

                        $('#totalusers').html('(' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + 1) + '-' + ((parseInt(page) - 1) * $('#displayUsersSelect').val() + azureUsersDto.AzureAdUsers.length) + '/' + azureUsersDto.Count + ')');

                        $('#userPages').html(('<a id=""prevusers"" class=""changeuserpage prevbtn ' + (parseInt(page) === 1 ? 'disabled' : '') + '"" href=""' + (parseInt(page) - 1) + '""><img width=""12"" height=""12"" align=""middle"" style="" margin-left: -1px; margin-right: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/back_enabled.png"">&nbsp;Previous</a>') + ' - <b style=""margin-left: 5px; margin-right: 5px;"">' + parseInt(page) + '/' + amount + '</b> - ' + ('<a id=""nextusers"" class=""changeuserpage nextbtn ' + (parseInt(page) < amount ? '' : 'disabled') + '"" href="" ' + (parseInt(page) + 1) + '""><span>Next</span>&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""" + LS.General.PathPrefix() + @"css/images/forward_enabled.png""></a>'));

                        enableAll();
                        busy = false;
                    });
                }
            }

            $(document).on('click', '#selectuserfrm #SelectServerTab .selectedtab', function (e) {
                e.preventDefault();
            });

            $(document).on('click', '#selectuserfrm #SelectServerTab .unselectedtab', function (e) {
                e.preventDefault();

                var selectedTab = $('#selectuserfrm #SelectServerTab .selectedtab');
                
                selectedTab.find('div:first-child img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabl.png');
                selectedTab.find('div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabback.png)', 'border-bottom': '1px solid #cccccc' });
                selectedTab.find('div:nth-child(3) img').css('border-bottom', '1px solid #cccccc').attr('src', '" + LS.General.PathPrefix() + @"images/tabr.png');
                selectedTab.attr('class', 'unselectedtab');

                $(this).find('div:first-child img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tablw.png');
                $(this).find('div:nth-child(2)').css({ 'background-image': 'url(" + LS.General.PathPrefix() + @"images/tabbackw.png)', 'border-bottom': '1px solid #ffffff' });
                $(this).find('div:nth-child(3) img').css('border-bottom', '1px solid #ffffff').attr('src', '" + LS.General.PathPrefix() + @"images/tabrw.png');
                $(this).attr('class', 'selectedtab');

                $('#selectuserfrm #usertxt').val('');

                switch ($(this).attr('id')) {
                    case 'userstab':
                        $('.userSelectList').hide();
                        $('#userSelect').show();
                        $('#selectUsersTitle').html('All Users ');
                        $('#domSelectDiv').show();
                        $('#selectuserfrm #selectedType').val('" + HttpUtility.HtmlEncode((int)LS.Enums.AssetSelectionType.User) + @"');
                        $('#ADLegend').show();
                        showUsers(1);
                        break;
                    case 'oustab':
                        $('.userSelectList').hide();
                        $('#ouSelect').show();
                        $('#selectUsersTitle').html('All OUs ');
                        $('#domSelectDiv').show();
                        $('#selectuserfrm #selectedType').val('" + HttpUtility.HtmlEncode((int)LS.Enums.AssetSelectionType.Ou) + @"');
                        $('#ADLegend').hide();
                        showOus(1);
                        break;
                    case 'adgroupsstab':
                        $('.userSelectList').hide();
                        $('#adgroupSelect').show();
                        $('#selectUsersTitle').html('All AD groups ');
                        $('#domSelectDiv').show();
                        $('#selectuserfrm #selectedType').val('" + HttpUtility.HtmlEncode((int)LS.Enums.AssetSelectionType.AdGroup) + @"');
                        $('#ADLegend').hide();
                        showAdGroups(1);
                        break;
                    case 'localuserstab':
                        $('.userSelectList').hide();
                        $('#localusersSelect').show();
                        $('#selectUsersTitle').html('All local users ');
                        $('#domSelectDiv').hide();
                        $('#selectuserfrm #selectedType').val('" + HttpUtility.HtmlEncode((int)LS.Enums.AssetSelectionType.WorkgroupUser) + @"');
                        $('#ADLegend').hide();
                        showLocalUsers(1);
                        break;
                    case 'azureaduserstab':
                        $('.userSelectList').hide();
                        $('#azureadusersSelect').show();
                        $('#selectUsersTitle').html('All " + HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)") + @" users ');
                        $('#domSelectDiv').hide();
                        $('#selectuserfrm #selectedType').val('" + HttpUtility.HtmlEncode((int)LS.Enums.AssetSelectionType.AzureAdUser) + @"');
                        $('#ADLegend').hide();
                        showAzureAdUsers(1);
                        break;
                }
            });
        </script>
    ");
            // Most replies are arrays whose element 0 is the total and whose later elements are
            // rows; the page count is ceil(total / page size). For page 2 with 250 per page and
            // 250 rows, the range reads (251-500/total). User rows are appended from the last
            // element back to index 1, so they show in reverse reply order. A user whose fifth
            // value is false shows red with an asterisk. Every option value has ^ replaced by
            // &#94;. The fifth tab's reply is an object with Count and a user list.
            selectuserfrm.RenderControl(writer);
            writer.Write("\n  ");
        }
        else if (!IsPostBack && Request["action"] == "addrelation")
        {
            // When ready, the script disables the dialog's first button. The datepickers use the
            // current user's JDateFormat and Firstdayofweek; they are disabled right after
            // creation and re-enabled 100 ms later.
            writer.Write(@"

<script type=""text/javascript"">
    $(document).ready(function () {
        $('#frmAddRelation').parent().parent().find('.ui-dialog-buttonset button:first-child').button('disable');
    });

    $("".datepicker"").datepicker({ dateFormat: '" + LS.User.Current().JDateFormat + @"', firstDay: '" + LS.User.Current().Firstdayofweek + @"' });
    $("".datepicker"").datepicker('disable');
    setTimeout(function() { $("".datepicker"").datepicker('enable'); }, 100);
</script>

        ");
            // The form holds the startdate and enddate inputs with class datepicker that the
            // script above targets.
            frmAddRelation.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "imgupload")
        {
            // This branch writes no script; the form's delegate supplies the file input, error
            // text, hidden button and loading block.
            frmUploadImg.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "addtolocation")
        {
            // Opens a script block that is always written, even when empty, so the form below
            // always follows a complete script element.
            writer.Write(@"
    <script type=""text/javascript"">
        ");
            // assetid must parse as an int, or int.Parse throws and rendering stops. When
            // HasLocation is true for that asset, a ready handler is emitted that alerts, closes
            // the DialogLoader dialog and removes it; the location form is still written below.
            if (new LS.Controllers.AssetRelationController(new LS.DAL.AssetRelationRepository()).HasLocation(int.Parse(Request["assetid"])))
            {
                writer.Write(@"
            $(document).ready(function () {
                CustomAlert('This asset has already been added to a location.', 'Error', 'error');
                $(""#DialogLoader"").dialog('close');
                $(""#DialogLoader"").remove();
            });
        ");
            }
            // Closes the script block opened above, whether or not the alert handler was written
            // into it.
            writer.Write(@"
    </script>
    ");
            // The form lists the other assets that can serve as locations and a link for adding
            // the asset to a new one.
            frmaddtolocation.RenderControl(writer);
            writer.Write("\n");
        }
        else if (!IsPostBack && Request["action"] == "masseditinfo")
        {
            // Adds a shadow to the help images. When ready, removes the second button from the
            // button set of the dialog element that follows the form's parent.
            writer.Write(@"
    <style type=""text/css"">
        #masseditinfoform img 
        {
            box-shadow: 2px 2px 2px #ccc;   
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#masseditinfoform').parent().next().find('.ui-dialog-buttonset button:nth-child(2)').remove();
        });
    </script>
    ");
            masseditinfoform.RenderControl(writer);
            writer.Write("\n");
        }
    }

    /// <summary>
    /// Writes the markup returned by LS.General.GetCsrfHtml(), then a table with fileup and
    /// txtdocname in their cells and an error row, then btnOK inside an invisible div. The three
    /// controls are rendered explicitly because the delegate replaces the form's normal child
    /// rendering, so dropping one of these RenderControl calls drops that control from the page.
    /// </summary>
    private void RenderAddDocForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
    " + LS.General.GetCsrfHtml() + @"
    <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"">
        <tr>
            <td>File location:</td>
            <td>");
        // The file input must stay inside this multipart form for the chosen file to be posted.
        fileup.RenderControl(writer);
        writer.Write(@"</td>
        </tr>
        <tr>
            <td><label>Display name:</label></td>
            <td>");
        txtdocname.RenderControl(writer);
        // The error row compares the error value with the empty string, so a missing value also
        // takes the span branch. HtmlEncode of null then adds nothing, leaving an empty red span.
        writer.Write(@"</td>
        </tr>
        <tr class=""ui-state-error"">      
            <td colspan=""2"">
               " + (Request["error"] != "" ? @" <span class=""ui-state-error-text"" style=""color: red;"">" + HttpUtility.HtmlEncode(Request["error"]) + @"</span>  " : "") + @"  
            </td>
        </tr>
    </table>
    <div style=""visibility: hidden"">
    ");
        // The button sits in a div with visibility: hidden, so it is still part of the form while
        // not shown.
        btnOK.RenderControl(writer);
        writer.Write(@"
    </div>
");
    }

    /// <summary>
    /// Queries the asset groups and writes them as options of the multi-select AddToGroupSelect,
    /// ordered by group name. After the list come a hidden ToAppend input and the Add new group
    /// link, whose href the addtogroup script opens in a further dialog.
    /// </summary>
    private void RenderAddToGroupForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        DataTable groups = LS.DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE Builtin=0 AND Dynamic = 0 OR Dynamic IS NULL ORDER BY AssetGroup", new IDbDataParameter[0]);
        // The select carries class required and allows several selections; its width stays between
        // 160px and 550px, and a size of 10 shows ten rows at a time.
        writer.Write(@"
        <select class=""required"" name=""AddToGroupSelect"" id=""AddToGroupSelect"" size=""10"" multiple=""multiple"" style=""float: left; margin-right: 20px; max-height: 160px; margin-left: 10px;max-width: 550px;overflow: auto;width:auto;min-width:160px;"">
            ");
        foreach (DataRow dr in groups.Rows)
        {
            writer.Write("\n                <option value=\"");
            // The group id is written through the object overload of Write, which writes the
            // value's string form.
            writer.Write(dr["AssetGroupID"]);
            // Title and text are the group name passed through Server.HtmlEncode, so a long name
            // clipped by the select's width can still be read from the tooltip.
            writer.Write("\" title=\"" + Server.HtmlEncode(dr["AssetGroup"].ToString()) + "\">" + Server.HtmlEncode(dr["AssetGroup"].ToString()) + "</option>\n            ");
        }
        // The link's href points to the asset group page's frmAddGroup action; the addtogroup
        // script prevents normal navigation and opens it as a dialog.
        writer.Write(@"
        </select>
        <input id=""ToAppend"" type=""hidden""/>
        <br class=""clear""/>
        <a class=""btn addnewgroup"" id=""addAssetGroup"" href=""" + LS.General.PathPrefix() + @"configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup"" style=""float:left; margin-left: 10px; margin-top: 10px; margin-bottom: 10px;"">
            <img width=""10"" height=""10"" style=""padding-top:2px"" src=""" + LS.General.PathPrefix() + @"images/plus.png"">
             Add new group
        </a>
    ");
    }

    /// <summary>
    /// Writes the comment member's value between the textarea tags as its initial content. The id
    /// here is lower-case txtcomment, while the posted name matches the add-comment form's
    /// textarea.
    /// </summary>
    private void RenderEditCommentForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
      <label>Comment:&nbsp;</label>
      <textarea name=""txtcomment"" cols=""60"" rows=""6"" id=""txtcomment"">" + comment + @"</textarea>
  ");
    }

    /// <summary>
    /// Writes the table the qrcodes script drives; the hostname from GetQrCodeHostname is
    /// HTML-encoded into the value attribute. typeselect, papertype and orientation post the
    /// numeric codes 1-3, 1-2 and 1-2. ToAppend is read-only, starts at 5x3, and changes only
    /// through the labeldocs dialog. textalign and url start checked, but enableOptions may change
    /// them. disableCheckbox unchecks a box unless given extra, in which case it checks it: 8x3 and
    /// 8x2 force textalign on, and a checked textalign forces titleposition on.
    /// </summary>
    private void RenderQrCodesForm(HtmlTextWriter writer, Control container)
    {
        string hostname = GetQrCodeHostname();
        writer.Write(@"
        <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"">
            <tr>
                <td><label>Hostname:</label></td>
                <td>
                    
                    <input class=""required"" id=""hostname"" name=""hostname"" type=""text"" value=""" + HttpUtility.HtmlEncode(hostname) + @""" style=""width: 200px;""/>
                </td>
            </tr>
            <tr>
                <td><label>Save using:</label></td>
                <td>
                    <select id=""typeselect"" name=""typeselect"" style=""width: 130px;"">
                        <option value=""1"">Asset ID</option>
                        <option value=""2"">Asset Name</option>
                        <option value=""3"">Serial Number</option>
                    </select>
                </td>
            </tr>
            <tr>
                <td><label>Paper type:</label></td>
                <td>
                    <select id=""papertype"" name=""papertype"" style=""width: 130px;"">
                        <option value=""1"">A4 (Europe/Japan)</option>
                        <option value=""2"">Letter (America)</option>
                    </select>
                </td>
            </tr>
            <tr>
                <td><label>Page orientation:</label></td>
                <td>
                    <select id=""orientation"" name=""orientation"" style=""width: 130px;"">
                        <option value=""1"">Landscape</option>
                        <option value=""2"">Portrait</option>
                    </select>
                </td>
            </tr>
            <tr>
                <td><label>Document type:</label></td>
                <td>
                    <input class=""required"" readonly=""readonly"" id=""ToAppend"" name=""ToAppend"" type=""text"" value=""5x3"" style=""width: 50px;""/>
                </td>
            </tr>
            <tr>
                <td><label for=""textalign"">Text next to code:</label></td>
                <td>
                    <input id=""textalign"" name=""textalign"" type=""checkbox"" checked=""checked""/>
                </td>
            </tr>
            <tr>
                <td><label for=""url"">Show URL:</label></td>
                <td>
                    <input id=""url"" name=""url"" type=""checkbox"" checked=""checked""/>
                </td>
            </tr>
            <tr>
                <td><label for=""titleposition"">Title on top of code:</label></td>
                <td>
                    <input id=""titleposition"" name=""titleposition"" type=""checkbox""/>
                </td>
            </tr>
            <tr>
                <td><label>Color code:</label></td>
                <td>
                    <input type=""text"" id=""colorSelect"" style=""width:20px; background-color: #000000""/>
                    <input type=""hidden"" id=""color"" name=""color"" value=""000000""/>
                </td>
            </tr>
        </table>
    ");
    }

    /// <summary>
    /// Lists every tsysLabelDocs type in LabelDocSelect. Each option's value is the type with
    /// spaces removed and its text is the type as stored. The labeldocs script uses the value as
    /// the image file name and multiplies its first and third characters for the assets-per-sheet
    /// count, so those characters must be digits for the count to be a number.
    /// </summary>
    private void RenderLabelDocsForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n            ");
        DataTable labelDocs = LS.DB.ExecuteDataset("SELECT type FROM tsysLabelDocs", new IDbDataParameter[0]);
        writer.Write(@"
            <select class=""required"" name=""LabelDocSelect"" id=""LabelDocSelect"" size=""10"" style=""float: left; margin-right: 20px; max-height: 160px; margin-left: 10px;"">
                ");
        // Options keep the query's row order, since the query has no ORDER BY; no option is
        // marked, and the labeldocs script selects the current one.
        foreach (DataRow dr in labelDocs.Rows)
        {
            writer.Write("\n                <option value=\"" + dr["type"].ToString().Replace(" ", "") + "\">" + dr["type"].ToString() + "</option>\n                ");
        }
        writer.Write(@"
            </select>
        ");
    }

    /// <summary>
    /// Like the multi-code form, writes the hostname and save-using fields. It then adds a pixel
    /// size list, a show-name checkbox and the colorSelect and hidden color pair, which the
    /// qrcodesingle script wires so the picked hex is stored without a #.
    /// </summary>
    private void RenderQrCodeSingleForm(HtmlTextWriter writer, Control container)
    {
        string hostname = GetQrCodeHostname();
        writer.Write(@"
        <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"">
            <tr>
                <td><label>Hostname:</label></td>
                <td>
                    
                    <input class=""required"" id=""hostname"" name=""hostname"" type=""text"" value=""" + HttpUtility.HtmlEncode(hostname) + @""" style=""width: 200px;""/>
                </td>
            </tr>
            <tr>
                <td><label>Save using:</label></td>
                <td>
                    <select id=""typeselect"" name=""typeselect"" style=""width: 130px;"">
                        <option value=""1"">Asset ID</option>
                        <option value=""2"">Asset Name</option>
                        <option value=""3"">Serial Number</option>
                    </select>
                </td>
            </tr>
            <tr>
                <td><label>Size code:</label></td>
                <td>
                    <select id=""sizeselect"" name=""sizeselect"" style=""width: 75px;"">
                        ");
        // Writes 22 size options. l runs from 1 to 22; the posted value is l + 2 and the shown
        // pixel size is l * 37 + 75. So the first option posts 3 and shows 112, the second posts 4
        // and shows 149, and the last posts 24 and shows 889. None is marked selected, so the
        // first is the default.
        for (int l = 1; l < 23; l++)
        {
            writer.Write("\n                            <option value=\"" + HttpUtility.HtmlEncode(l + 2) + "\">" + HttpUtility.HtmlEncode(l * 37 + 75) + "</option>\n                        ");
        }
        // The px label after the select belongs to the shown numbers, not to the posted values,
        // which count from 3.
        writer.Write(@"
                    </select>
                    &nbsp;px
                </td>
            </tr>
            <tr>
                <td>&nbsp;</td>
                <td><label><input type=""checkbox"" id=""showname"" name=""showname""/>Show asset name</label></td>
            </tr>
            <tr>
                <td><label>Color code:</label></td>
                <td>
                    <input type=""text"" id=""colorSelect"" style=""width:20px; background-color: #000000""/>
                    <input type=""hidden"" id=""color"" name=""color"" value=""000000""/>
                </td>
            </tr>
        </table>
    ");
    }

    /// <summary>
    /// Writes customFieldsTable with one template row, customfieldtr, which holds a select of every
    /// custom field, an empty fieldFillIn div and a remove link. The CSS in Render hides the remove
    /// link only inside the row with that id, so the template row cannot be removed. Rows copied by
    /// addField carry no id and do show the link. Every row posts its select under the same name,
    /// fieldSelect.
    /// </summary>
    private void RenderAssetFieldsChangeForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"" id=""customFieldsTable"">
            <tr id=""customfieldtr"">
                <td class=""customfieldtd"" style=""position: relative;"">
                    <select class=""fieldSelect"" name=""fieldSelect"" style=""width: 150px; float: left;"">
                        <option value=""-1"">No field selected...</option>
                        ");
        foreach (DataRow dr in CustomFieldValues.Rows)
        {
            // Each option carries the field's Type in data-type and Customname as its value.
            // selectField reads data-type through jQuery's data, which turns numeric strings into
            // numbers, so numeric cases such as 0 (a single-line text input) match, while state
            // stays a string. The created input is named xx plus Customname. Choosing a field that
            // already has an xx input in the table raises an alert and resets the select to -1.
            writer.Write("\n                            <option data-custom=\"1\" data-type=\"" + HttpUtility.HtmlEncode(dr["Type"]) + "\" data-info=\"" + HttpUtility.HtmlEncode(dr["Info"]) + "\" value=\"" + HttpUtility.HtmlEncode(dr["Customname"]) + "\">" + HttpUtility.HtmlEncode(dr["Displayname"]) + "</option>\n                        ");
        }
        // fieldFillIn receives the type-specific input built by selectField; the remove link is
        // absolutely placed 380px from the cell's left edge.
        writer.Write(@"
                    </select>
                    <div class=""fieldFillIn"" style=""float: left; margin-left: 5px;""></div>
                    <a style=""position: absolute; left: 380px;"" href=""#"" class=""removeCustomField btn"" title=""remove field""><img src=""" + LS.General.PathPrefix() + @"images/minus.png"" alt=""remove field""/></a>
                </td>
            </tr>
        </table>
    ");
    }

    /// <summary>
    /// Writes the picker that the selectuser script fills. The tab bar is written only when
    /// relations is 1; otherwise only the list area follows. The domain list comes from
    /// GetAllUserdomains, one option per entry, and its first option is the domain the initial load
    /// sends. selectedType starts at 1, and the tab handler overwrites it with the chosen tab's
    /// LS.Enums.AssetSelectionType number.
    /// </summary>
    private void RenderSelectUserForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        LS.Controllers.ActiveDirectoryController adController =
            new LS.Controllers.ActiveDirectoryController(new LS.DAL.ActiveDirectoryRepository());
        List<string> userdomains = adController.GetAllUserdomains();
        // With relations set to 1, userstab starts as selectedtab and the others as unselectedtab.
        // Clicking an unselected tab swaps these classes and the tab images, shows the matching
        // list, clears the search text and loads page 1.
        if (Request["relations"] == "1")
        {
            // The fifth tab, with id azureaduserstab, is written only when the feature toggle
            // tested in this markup is on; it hides the domain selector and the disabled-user
            // legend when chosen.
            writer.Write(@"
            <div class=""scanningblock"" style=""width:100%; padding: 0px; margin-top: 10px;"">
                <div id=""SelectServerTab"" style=""margin-top: 0px;width:100%"">
                    <div class=""menubar"" style=""position: relative; height: 30px;"">
                        <div id=""menuheader"">
                            <div>
                                <div id=""selectserverd"" style=""float: left;"">
                                    <div style=""width: 2px; float: left;"">
                                    </div>
                                    <div style=""float: left; margin-bottom: 2px;"" id=""userstab"" class=""selectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;"" height=""21"" width=""3"">

                                        </div>
                                        <div style=""float: left; height: 18px; background-image: url(" + LS.General.PathPrefix() + @"images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                                            <a href=""#""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/users.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;AD users</a>
                                        </div>
                                        <div style=""float: left;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;"">
                                        </div>
                                    </div>
                                    <div style=""float: left; margin-bottom: 2px;"" id=""oustab"" class=""unselectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21"" width=""3"">
                                        </div>
                                        <div style=""float: left; height: 18px; background-image: url(" + LS.General.PathPrefix() + @"images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                            <a href=""#""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/ou.gif"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;OUs</a>
                                        </div>
                                        <div style=""float: left;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;"">
                                        </div>
                                    </div>
                                    <div style=""float: left; margin-bottom: 2px;"" id=""adgroupsstab"" class=""unselectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21"" width=""3"">
                                        </div>
                                        <div style=""float: left; height: 18px; background-image: url(" + LS.General.PathPrefix() + @"images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                            <a href=""#""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/user2.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;AD groups</a>
                                        </div>
                                        <div style=""float: left;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;"">
                                        </div>
                                    </div>
                                    <div style=""float: left; margin-bottom: 2px;"" id=""localuserstab"" class=""unselectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21"" width=""3"">
                                        </div>
                                        <div style=""float: left; height: 18px; background-image: url(" + LS.General.PathPrefix() + @"images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                            <a href=""#""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/user.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;Local users</a>
                                        </div>
                                        <div style=""float: left;"">
                                            <img src=""" + LS.General.PathPrefix() + @"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;"">
                                        </div>
                                    </div>
                                    " +
                                    (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled ?
                                        @"
                                            <div style=""float: left; margin-bottom: 2px;"" id=""azureaduserstab"" class=""unselectedtab"">
                                                <div style=""float: left; margin-left: 4px;"">
                                                    <img src=""" + LS.General.PathPrefix() + @"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21"" width=""3"">
                                                </div>
                                                <div style=""float: left; height: 18px; background-image: url(" + LS.General.PathPrefix() + @"images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                                    <a href=""#""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/azureAd16.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;" + HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)") + @" users</a>
                                                </div>
                                                <div style=""float: left;"">
                                                    <img src=""" + LS.General.PathPrefix() + @"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;"">
                                                </div>
                                            </div>
                                        "
                                        : "") + @"
                                </div>
                            </div>
                            <div class=""clearall"">
                            </div>
                        </div>
                    </div>
                </div>
            </div>
            <br class=""clear""/>
            <br />
        ");
        }
        // The page-size select offers 250 to 5000, with 250 as the default. userPages shows
        // placeholder text until the first load replaces it with Previous and Next links, whose
        // href holds the target page number passed to loadTab.
        writer.Write(@"
        <div id=""selectFromAllUsers"">
            <div style=""display: flex"">
                <div style=""width: 210px; display: flex; align-items: center; margin-bottom: 5px;"">
                    <span id=""selectUsersTitle"">All Users </span>
                    <span id=""totalusers""></span>
                </div>
                <div style=""margin-left: auto"">
                    <label style=""float:none"">Display:</label>
                    <select class=""required stylish"" name=""displayUsersSelect"" id=""displayUsersSelect"" style=""margin-right: 0px; margin-left: 5px; width: 65px; position: relative;float:none"">
                        <option value=""250"">250</option>
                        <option value=""500"">500</option>
                        <option value=""1000"">1000</option>
                        <option value=""2500"">2500</option>
                        <option value=""5000"">5000</option>
                    </select>
                </div>
            </div>
            <div id=""userPages"" style=""height: 20px; margin-bottom: 15px; width: 100%;"">
                previous - 1 - next page
            </div>
            <div id=""domSelectDiv"" style=""display: flex"">
                <label for=""domselect"" style=""float: none; white-space: nowrap"">User domain: </label>
                <select id=""domselect"" class=""stylish"" style=""margin-left: 5px;width: 100%;float:none"">
                    ");
        foreach (string userdomain in userdomains)
        {
            // Each domain is HTML-encoded for both the option value and its text; the selected
            // value is sent as dom or userdomain on each load.
            writer.Write("\n                        <option value=\"" + HttpUtility.HtmlEncode(userdomain) + "\">" + HttpUtility.HtmlEncode(userdomain) + "</option>\n                    ");
        }
        // The five lists share class userSelectList, so a tab switch hides them all and shows one;
        // only userSelect is visible at first. With multiple set to 1, each list allows several
        // selections. The script sets option values per list: the first and third reply values
        // joined by ||| and ending in ||||| for users, the OU text, id#name for AD groups, two
        // values joined by a backslash for local users, and the principal name on the fifth tab.
        writer.Write(@"
                </select>
            </div>
            <input id=""usertxt"" type=""text"" style=""max-height: 160px;width: 100%; margin-top: 5px;"" placeholder=""Search...""/>
            <select class=""required stylish userSelectList"" name=""userSelect"" id=""userSelect"" size=""15"" style=""height: 200px;width: 100%; position: relative;"" " + (Request["multiple"] == "1" ? "multiple = \"multiple\"" : "") + @"></select>
            <select class=""required stylish userSelectList"" name=""ouSelect"" id=""ouSelect"" size=""15"" style=""height: 200px;width: 100%; position: relative; display: none;"" " + (Request["multiple"] == "1" ? "multiple = \"multiple\"" : "") + @"></select>
            <select class=""required stylish userSelectList"" name=""adgroupSelect"" id=""adgroupSelect"" size=""15"" style=""height: 200px;width: 100%; position: relative; display: none;"" " + (Request["multiple"] == "1" ? "multiple = \"multiple\"" : "") + @"></select>
            <select class=""required stylish userSelectList"" name=""localusersSelect"" id=""localusersSelect"" size=""15"" style=""height: 200px;width: 100%; position: relative; display: none;"" " + (Request["multiple"] == "1" ? "multiple = \"multiple\"" : "") + @"></select>
            <select class=""required stylish userSelectList"" name=""azureadusersSelect"" id=""azureadusersSelect"" size=""15"" style=""height: 200px;width: 100%; position: relative; display: none;"" " + (Request["multiple"] == "1" ? "multiple = \"multiple\"" : "") + @"></select>
            <br class=""clear""/>
        </div>
        <label id=""ADLegend"" style=""margin-left: 25px; position: relative; top: -10px "">* User is disabled in AD.</label>
        <input type=""hidden"" id=""selectedType"" name=""selectedType"" value=""1""/>
    ");
    }

    /// <summary>
    /// Lists the relation types for LS.Enums.RelationType.AssetUser with RelationTypeId as each
    /// option value. Then come the start and end date inputs, buttons for picking an asset, a user,
    /// OU or AD group, or the top console user, a comments box, and three hidden inputs. startdate
    /// is required and is pre-filled with the current time, formatted with the user's DateFormat;
    /// enddate starts empty.
    /// </summary>
    private void RenderAddRelationForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
            <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"">
                <tr>
                    <td><label style=""white-space: nowrap;"">Relation type:</label></td>
                    <td>
                    ");
        List<LS.Models.Assets.AssetRelationType> relationTypes = new LS.Controllers.AssetRelationController(new LS.DAL.AssetRelationRepository()).GetAssetRelationTypes(LS.Enums.RelationType.AssetUser);
        writer.Write(@"
                        <select id=""typeSelect"" name=""typeSelect"">
                        ");
        // Types appear in the order the controller returns them; each id and name is HTML-encoded.
        foreach (LS.Models.Assets.AssetRelationType typ in relationTypes)
        {
            writer.Write("\n                            <option value=\"" + HttpUtility.HtmlEncode(typ.RelationTypeId) + "\">" + HttpUtility.HtmlEncode(typ.Name) + "</option>  \n                        ");
        }
        // Both date inputs carry class datepicker, which the addrelation script initialises with
        // the user's date format.
        writer.Write(@"
                        </select>
                    </td>
                </tr>
                <tr>
                    <td><label for=""startdate"">Start Date:</label></td>
                    <td>
                        <input id=""startdate"" class=""datepicker required"" type=""text"" value=""" + HttpUtility.HtmlEncode(DateTime.Now.ToString(LS.User.Current().DateFormat)) + @""" name=""startdate"">
                    </td>
                </tr>
                <tr>
                    <td><label for=""startdate"">End Date:</label></td>
                    <td>
                        <input id=""enddate"" class=""datepicker"" type=""text"" name=""enddate"">
                    </td>
                </tr>
                <tr>
                    <td><label style=""white-space: nowrap;"">Asset / User:</label></td>
                    <td id=""selectedForRelation"" style=""white-space: nowrap;"">
                        <a href=""#"" id=""selectAssetForRelation"" class=""btn""><img width=""10"" height=""10"" src=""" + LS.General.PathPrefix() + @"images/block.png"" alt=""""/>&nbsp;Select Asset</a>
                    </td>
                </tr>
                <tr>
                    <td>&nbsp;</td>
                    <td><a href=""#"" id=""selectUserForRelation"" class=""btn""><img width=""10"" height=""10""src=""" + LS.General.PathPrefix() + @"images/user.png"" alt=""""/>&nbsp;Select User, OU or AD group</a></td>
                </tr>
                <tr>
                    <td>&nbsp;</td>
                    <td><a href=""#"" id=""selectMostLoggedOn"" class=""btn""><img width=""10"" height=""10""src=""" + LS.General.PathPrefix() + @"images/usersm.png"" alt=""""/>&nbsp;Top Console User</a></td>
                </tr>
                <tr>
                    <td valign=""top""><label>Comments:</label></td>
                    <td>
                        <textarea id=""comments"" name=""comments"" rows=""5"" cols=""30""></textarea>
                    </td>
                </tr>
            </table>
            <input type=""hidden"" id=""assetOrUser"" name=""assetOrUser""/>
            <input type=""hidden"" id=""assetOrUserData"" name=""assetOrUserData""/>
            <input type=""hidden"" id=""assetUserRelationType"" name=""assetUserRelationType""/>
        ");
    }

    /// <summary>
    /// Writes the GetCsrfHtml markup, an extension hint, the FileText input, the encoded error
    /// value in a red span, btnOKimg inside an invisible div, and a hidden loading block. When
    /// error is missing, Server.HtmlEncode yields nothing and the span stays empty.
    /// </summary>
    private void RenderUploadImgForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        " + LS.General.GetCsrfHtml() + @"
        <table style=""font-family:Arial, Helvetica, sans-serif;font-size: 12px;"">
            <tr>
                <td>Accepted file extensions: .jpg, .png, .gif and .bmp</td>
            </tr>
        </table>
        <table width=""100%"" style=""font-family:Arial, Helvetica, sans-serif;font-size: 12px;"">
             <tr>
                 <td>File location: </td>
                 <td style=""text-align: right"">");
        // FileText must be rendered here explicitly, since the delegate replaces the form's child
        // rendering, and it must stay in this multipart form for the file to post.
        FileText.RenderControl(writer);
        writer.Write(@"</td>
           
             </tr>
        </table>
        
        <span style=""color: red;"">" + Server.HtmlEncode(Request["error"]) + @"</span>
   
        <div style=""visibility: hidden"">
            ");
        btnOKimg.RenderControl(writer);
        // The loading block uses visibility: hidden, so it keeps its space below the form while
        // invisible.
        writer.Write(@"
        </div>

        <div style=""visibility:hidden; text-align: center; vertical-align: central"" id=""loading"" >
            <img src=""" + LS.General.PathPrefix() + @"images/loading.gif"" />
            <br class=""clear""/>
            <span style=""font-family:Arial, Helvetica, sans-serif;font-size: 12px;"">Processing File ...</span>
        </div>
    ");
    }

    private void RenderAddToLocationForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <table width=""100%"" id=""selectmap"">
            <tr>
                <td>
                    <select id=""locationSelect"" name=""locationSelect"">
                        ");
        DataTable locations = LS.DB.ExecuteDataset("SELECT AssetID, Assetname FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid ORDER BY Assetname ASC", new IDbDataParameter[] { LS.DB.NewDBParameter("@thisid", Request["assetid"]) });
        foreach (DataRow dr in locations.Rows)
        {
            // AssetID is the posted value of each option and Assetname its text, both
            // HTML-encoded.
            writer.Write("\n                                    <option value=\"" + HttpUtility.HtmlEncode(dr["AssetID"]) + "\">" + HttpUtility.HtmlEncode(dr["Assetname"]) + "</option>\n                            ");
        }
        writer.Write(@"
                    </select>
                    &nbsp;
                    <a id=""newloc"" href=""" + LS.General.PathPrefix() + @"Map.aspx?new=1&aid=" + HttpUtility.HtmlEncode(Request["assetid"]) + @""" class=""btn"" style=""margin-top: -2px;""><img alt="""" src=""" + LS.General.PathPrefix() + @"images/addloc.png"" align=""absbottom""/>&nbsp;Add to a new location</a>
                </td>
            </tr>
        </table>
    ");
    }

    /// <summary>
    /// Writes fixed help text with three example images and a seenit checkbox; as with any HTML
    /// checkbox, it is posted only when ticked.
    /// </summary>
    private void RenderMassEditInfoForm(HtmlTextWriter writer, Control container)
    {
        writer.Write(@"
        <p>
            This page can be used to edit the data of all your assets quickly and easily, just like an excel document.
        </p>
        <p style=""margin-bottom: 5px;""><img width=""298"" height=""165"" alt="""" src=""" + LS.General.PathPrefix() + @"images/masseditinfo1.png""/></p>
        <p>
            Simply click on a field, marked with a blue triangle, and a box appears allowing you to change the data.
        </p>
        <p style=""margin-bottom: 5px;""><img width=""304"" height=""166"" alt="""" src=""" + LS.General.PathPrefix() + @"images/masseditinfo2.png""/></p>
        <p>
            In case of custom fields it is even possible to select between given options using comboboxes, dropdowns, radiobutton lists, ...
        </p>
        <p style=""margin-bottom: 5px;""><img width=""246"" height=""156"" alt="""" src=""" + LS.General.PathPrefix() + @"images/masseditinfo3.png""/></p>
        <br class=""clear""/>
        <label style=""margin-bottom: 5px;""><input type=""checkbox"" id=""seenit"" name=""seenit""/>&nbsp;Do not show this in the future.</label>
    ");
    }
}

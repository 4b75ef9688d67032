/*
 * A note widget: a yellow multi-line text box whose contents are kept in an XML state element.
 * FrameworkInitialize builds the text box inside a form whose content is written by
 * RenderWidgetForm. Page_Load checks access and points the form at FormAction. When IsSaveState()
 * is true it stores the posted text; otherwise it loads state and fills the text box. Render emits
 * a script that posts the form in the background 750 ms after the last keystroke, so typing saves
 * without a submit button.
 */
using System;
using System.Xml.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS;
using LS.Models;
using LS.Enums;

public class Controls_note : BaseControl
{
    protected TextBox txtnote;
    protected HtmlForm WidgetForm;

    /// <summary>
    /// Controls are created here, before Page_Load runs, so txtnote already exists there and its
    /// Text can be read when saving.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;

        txtnote = new TextBox();
        txtnote.ApplyStyleSheetSkin(this);
        txtnote.TextMode = TextBoxMode.MultiLine;
        txtnote.Attributes["spellcheck"] = "false";
        txtnote.Attributes["ows"] = "5";
        txtnote.ID = "txtnote";
        txtnote.Attributes["style"] = "resize: none;width: 100%; height: 100%; background-color: #FFFFCC; border: none;";

        WidgetForm = new HtmlForm();
        WidgetForm.ID = "WidgetForm";
        WidgetForm.Target = "frmwidget";
        WidgetForm.Controls.Add(txtnote);
        // The delegate takes over rendering of the form's contents, so the wrapper divs around the
        // text box are written inside the form tag.
        WidgetForm.SetRenderMethodDelegate(RenderWidgetForm);
        Controls.Add(WidgetForm);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        // Access requires either the ViewComputer permission or agent status; anyone else is
        // redirected to the no-access page.
        if (!LS.User.Current().IsInRole(Permission.ViewComputer) && !LS.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + WebUser.GetPermissionDescription(Permission.ViewComputer) + "%20or%20Agent%20Permissions");
        }
        WidgetForm.Action = FormAction;
        if (IsSaveState())
        {
            // The saved state holds a single note element and is rebuilt from scratch on each
            // save.
            State = new XElement("state", "");
            State.Add(new XElement("note", Server.HtmlDecode(txtnote.Text)));
            SaveState();
        }
        else
        {
            LoadState();
            ShowWidget();
        }
    }
    private void ShowWidget()
    {
        // With no stored state, an empty note is used so the element lookup below finds a note.
        if (State == null)
        {
            State = new XElement("state", "");
            State.Add(new XElement("note", ""));
        }
        string mnote = Server.HtmlDecode(State.Element("note").Value);
        txtnote.Text = mnote;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        writer.Write("\n<style type=\"text/css\">\n    #note");
        writer.Write(TabControlID);
        writer.Write(" textarea \n    {\n        overflow-y: auto;   \n    }\n</style>\n<script type=\"text/javascript\">\n     $(document).ready(function () {\n        $('#WTitle");
        writer.Write(TabControlID);
        writer.Write("', window.top.document).text(\"");
        writer.Write(Tr.Do("Web note", Tr.TranslationEncoding.HTML));
        writer.Write("\");\n    });\n    //Auto expand textarea\n    $(\"#note");
        writer.Write(TabControlID);
        // Each keyup clears the pending timer and starts a new 750 ms one, so a burst of typing
        // results in a single post. The off call before on drops an earlier handler for the same
        // selector, so loading the widget again doesn't bind twice.
        writer.Write(" textarea\").TextAreaExpander(200, 9999);\n\n    //Onchange OR On keyup with timeout (zoals in ralvorix search)!!!\n    var timer");
        writer.Write(TabControlID);
        writer.Write(";\n    $(document).off(\"keyup\", \"#note");
        writer.Write(TabControlID);
        writer.Write(" textarea\");\n    $(document).on(\"keyup\", \"#note");
        writer.Write(TabControlID);
        writer.Write(" textarea\", function (event) {\n        clearTimeout(timer");
        writer.Write(TabControlID);
        writer.Write(");\n        timer");
        writer.Write(TabControlID);
        writer.Write(" = setTimeout(SaveNote");
        writer.Write(TabControlID);
        writer.Write(", 750);\n    });\n\n\n    function SaveNote");
        writer.Write(TabControlID);
        writer.Write("() {\n        \n        var form = $(\"#note");
        writer.Write(TabControlID);
        // The post reuses the enclosing form's action and serialized fields; on failure an error
        // alert is shown.
        writer.Write("\").closest(\"form\");\n\n        $.post(form.attr(\"action\"), form.serialize(), function (result) {\n        }).fail(function () { CustomAlert(\"error while saving note (html tags are not supported)\", \"Error\", \"error\"); });\n    }\n\n</script>\n");
        WidgetForm.RenderControl(writer);
        writer.Write("\n");
    }

    private void RenderWidgetForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n\n\n\n<div class=\"dragbox-content\" id=\"widget");
        writer.Write(TabControlID);
        writer.Write("\" style=\"background-color: #FFFFCC;\">\n  \n    <div id=\"note");
        writer.Write(TabControlID);
        writer.Write("\" class=\"note\" style=\"height: 200px;\">\n   \n    \n    \n    ");
        txtnote.RenderControl(writer);
        writer.Write("\n    </div>\n</div>\n\n\n\n\n\n");
    }
} 

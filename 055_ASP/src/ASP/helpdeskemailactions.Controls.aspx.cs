using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    // The members of the precompiled HelpdeskEmailActions.aspx that no file of the first commit holds: the start that builds
    // its control tree, the add account form with the fields its drawing method places (Controls[0] to [16]), and the page's
    // drawing method, which draws the form of the action asked for.
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx
    {
        private static readonly string[] GraphEndpoints =
            { "Default and Government Community Cloud (GCC)", "Department of Defense (DoD)", "Government Community Cloud High (GCC High)", "Germany", "China" };

        /// <summary>The page's forms (their place in the control tree) by the action that draws them; no caller asks for frmchangetemptt (4).</summary>
        private static readonly System.Collections.Generic.Dictionary<string, int> FormActions = new System.Collections.Generic.Dictionary<string, int>
        {
            { "addemailaccount", 0 }, { "editemailaccount", 1 }, { "addtemplate", 2 }, { "changetemplatetext", 3 }, { "addrule", 5 }, { "editrule", 6 },
            { "addautomaticclose", 7 }, { "alterautoclosetypes", 8 }
        };

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            __BuildControlTree(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private HtmlForm __BuildControladdemailaccountfrm()
        {
            HtmlForm @__ctrl = new HtmlForm();
            this.addemailaccountfrm = @__ctrl;
            @__ctrl.ID = "addemailaccountfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:520px; height: auto;  min-height: 450px;");
            IParserAccessor @__parser = @__ctrl;
            foreach (string name in new[] { "displayname", "address", "mailserver", "serverport" })
                @__parser.AddParsedSubObject(Input(name, name == "displayname" || name == "address" ? "required" : ""));
            @__parser.AddParsedSubObject(Endpoints("graphEndpointIncoming"));
            @__parser.AddParsedSubObject(new HtmlInputCheckBox { ID = "authentication" });
            @__parser.AddParsedSubObject(Input("username", ""));
            @__parser.AddParsedSubObject(new HtmlInputPassword { ID = "password" });
            foreach (string name in new[] { "inboxfolders", "archivefolder", "ignoredfolder", "SMTPserver", "SMTPport" })
                @__parser.AddParsedSubObject(Input(name, ""));
            @__parser.AddParsedSubObject(Endpoints("graphEndpointOutgoing"));
            @__parser.AddParsedSubObject(new HtmlInputCheckBox { ID = "authentication2" });
            @__parser.AddParsedSubObject(Input("username2", ""));
            @__parser.AddParsedSubObject(new HtmlInputPassword { ID = "password2" });
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__Renderaddemailaccountfrm));
            return @__ctrl;
        }

        private static HtmlInputText Input(string name, string cssClass)
        {
            var input = new HtmlInputText { ID = name };
            if (cssClass != "") input.Attributes["class"] = cssClass;
            return input;
        }

        private static HtmlSelect Endpoints(string name)
        {
            var select = new HtmlSelect { ID = name };
            select.Attributes["class"] = "stylish";
            for (int i = 0; i < GraphEndpoints.Length; i++) select.Items.Add(new System.Web.UI.WebControls.ListItem(GraphEndpoints[i], (i + 1).ToString()));
            return select;
        }

        private void __Render__control1(HtmlTextWriter __w, Control parameterContainer)
        {
            int form;
            if (IsPostBack || !FormActions.TryGetValue(Request["action"] ?? "", out form)) return;
            parameterContainer.Controls[form].RenderControl(__w);
            // the account dialogs' tabs (general, incoming, outgoing: #emailacctabN and the .emailacctabdiv that names it), which no script of the first commit switches
            if (form <= 1)
                __w.Write(@"<script type=""text/javascript"">$('#selectserverd > div[id^=emailacctab]').click(function (e) { e.preventDefault();
    $('#selectserverd > div[id^=emailacctab]').attr('class', 'unselectedtab'); $(this).attr('class', 'selectedtab');
    $('.emailacctabdiv').css({ position: 'absolute', left: '-9999px' }); $('.emailacctabdiv[rel=' + this.id + ']').css({ position: 'static', left: 'auto' }); });</script>");
        }
    }
}

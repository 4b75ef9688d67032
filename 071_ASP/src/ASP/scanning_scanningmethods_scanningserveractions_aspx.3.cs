/*
 * Builds the popup form for choosing an AWS credential: two radio buttons sharing one group are
 * created, with the existing-credential option preselected, and added as children of an HtmlForm
 * whose output is drawn by a separate render method. Each builder assigns its control to a page
 * field before configuring it, so other page code reaches the same instance.
 */
namespace ASP {

public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {  
          [System.Diagnostics.DebuggerNonUserCode]
          private global::System.Web.UI.WebControls.RadioButton __BuildControleditExistingAwsCredential() {
                global::System.Web.UI.WebControls.RadioButton @__ctrl;
                @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
                this.editExistingAwsCredential = @__ctrl;
                // The page's stylesheet skin is applied first, so the ID, text and style set below
                // take precedence over skin values.
                @__ctrl.ApplyStyleSheetSkin(this);
                @__ctrl.ID = "editExistingAwsCredential";
                @__ctrl.Text = "";
                // The shared group name makes the two buttons mutually exclusive, so only one can
                // be submitted as selected.
                @__ctrl.GroupName = "awsCredentials";
                ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 15px;");
                // The existing-credential option is the default; editNewAwsCredential never sets
                // Checked, so on first render it starts unselected.
                @__ctrl.Checked = true;
                return @__ctrl;
            }
            
            [System.Diagnostics.DebuggerNonUserCode]
            private global::System.Web.UI.WebControls.RadioButton __BuildControleditNewAwsCredential() {
                global::System.Web.UI.WebControls.RadioButton @__ctrl;
                @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
                this.editNewAwsCredential = @__ctrl;
                @__ctrl.ApplyStyleSheetSkin(this);
                @__ctrl.ID = "editNewAwsCredential";
                @__ctrl.Text = "";
                @__ctrl.GroupName = "awsCredentials";
                ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 15px;");
                return @__ctrl;
            }
            
            [System.Diagnostics.DebuggerNonUserCode]
            private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlacteditscantargetFrm() {
                global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
                @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
                this.acteditscantargetFrm = @__ctrl;
                @__ctrl.ID = "acteditscantargetFrm";
                ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
                global::System.Web.UI.WebControls.RadioButton __ctrl1;
                __ctrl1 = this.__BuildControleditExistingAwsCredential();
                System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
                // Children are added in call order, existing option first, then new.
                __parser.AddParsedSubObject(__ctrl1);
                global::System.Web.UI.WebControls.RadioButton __ctrl2;
                __ctrl2 = this.__BuildControleditNewAwsCredential();
                __parser.AddParsedSubObject(__ctrl2);
                // The delegate takes over the form's rendering, so its children appear as
                // __RenderacteditscantargetFrm lays them out.
                @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderacteditscantargetFrm));
                return @__ctrl;
            }
}

}

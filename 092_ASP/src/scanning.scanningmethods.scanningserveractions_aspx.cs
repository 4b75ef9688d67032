/*
 * Builds a popup form with two radio buttons for choosing between an existing and a new AWS
 * credential. The form builder calls each button builder in turn, adds each button as a parsed
 * child in that order, and then hands rendering to a delegate. Each builder also stores its
 * control in a page field so page code can read which button is checked.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// scanning_scanningmethods_scanningserveractions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControleditExistingAwsCredential() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@editExistingAwsCredential = @__ctrl;
            // Applies the page's style sheet skin before the explicit settings below, so those
            // settings override any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "editExistingAwsCredential";
            @__ctrl.Text = "";
            // Both buttons share this group name, so the browser lets only one of them be selected
            // at a time.
            @__ctrl.GroupName = "awsCredentials";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 15px;");
            // Only the existing-credential option starts selected, so a first load defaults to it.
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButton @__BuildControleditNewAwsCredential() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@editNewAwsCredential = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "editNewAwsCredential";
            @__ctrl.Text = "";
            @__ctrl.GroupName = "awsCredentials";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left: 15px;");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlacteditscantargetFrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.@acteditscantargetFrm = @__ctrl;
            @__ctrl.ID = "acteditscantargetFrm";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            System.Web.UI.WebControls.RadioButton @__ctrl1 = 
            this.@__BuildControleditExistingAwsCredential();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added in build order, so the existing-credential button comes before
            // the new one.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.RadioButton @__ctrl2 = 
            this.@__BuildControleditNewAwsCredential();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The form's children are rendered through this page method rather than by the default
            // child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderacteditscantargetFrm));
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591

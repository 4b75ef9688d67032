/*
 * Builds the page's change-permission form control. One private method creates an HtmlForm and
 * stores it in the page's frmchangepermission field. It then sets the form's identity, submission
 * and styling attributes. Finally it hands the form's rendering to the page's
 * __Renderfrmchangepermission method and returns the form.
 */
namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;


    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        #line 1 "configuration_helpdeskusers_helpdeskusersactions.aspx"


        #line default
        #line hidden
        /// <summary>
        /// Marked as non-user code, so the debugger steps over this method; each call creates a new
        /// form and overwrites the field with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangepermission() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = @__ctrl;
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            
            #line default
            #line hidden
            
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            // Storing the form in the field lets the page's other code reach it; until this runs,
            // frmchangepermission holds no form from this method.
            this.frmchangepermission = @__ctrl1;
            #line default
            #line hidden
            
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            @__ctrl1.ID = "frmchangepermission";
            
            #line default
            #line hidden
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
             // Posting with multipart/form-data, set further down, lets the form submit file
             // uploads as well as plain fields.
             @__ctrl1.Method = "post"; 
            #line default
            #line hidden
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
             @__ctrl1.Name = "frmchangepermission"; 
            #line default
            #line hidden
            
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl1)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
             @__ctrl1.Enctype = "multipart/form-data"; 
            #line default
            #line hidden
            
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl1)).SetAttribute("style", "width: 730px;");
            #line default
            #line hidden
            
            #line 21 "configuration_helpdeskusers_helpdeskusersactions.aspx"
            // The delegate makes __Renderfrmchangepermission on this page write the form's inner
            // markup when the form renders.
            @__ctrl1.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmchangepermission));
            #line default
            #line hidden
            return @__ctrl1;
        }
    }
}

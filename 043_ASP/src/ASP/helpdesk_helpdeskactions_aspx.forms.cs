/*
 * Builds the pop-up forms of the page through one shared helper. Each builder creates a posting
 * form and stores it in the field of the same name that the code-behind's designer declares. It
 * then returns that form, so the control tree and the code-behind hold the same object. Each
 * form's drawing is replaced by a render method. For four of the forms, that method is a lambda
 * that drops the writer and container and calls the code-behind's parameterless drawing method.
 */
namespace ASP {
    
    /// <summary>
    /// The pop-up forms of the page that no other part of this class builds: the ticket edit form and the team
    /// change form (drawn by __Renderedittickfrm and __RenderfrmChangeteams), and the footer, subscription, custom
    /// follow-up, template and client forms, which the code-behind draws.
    /// </summary>
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// multipart/form-data lets file inputs in a pop-up post their content.
        /// SetRenderMethodDelegate makes the form call the given method instead of rendering its
        /// child controls, so the form's content comes only from that method.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlPopup(string id, System.Web.UI.RenderMethod render) {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.ID = id;
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(render);
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControledittickfrm() {
            // The assignment expression stores the form in the field and also returns it, so the
            // builder's caller and the code-behind see one instance.
            return this.edittickfrm = this.__BuildControlPopup("edittickfrm", this.__Renderedittickfrm);
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmChangeteams() {
            return this.frmChangeteams = this.__BuildControlPopup("frmChangeteams", this.__RenderfrmChangeteams);
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddSubscription() {
            // The lambda fits RenderMethod but passes neither the writer nor the container on to
            // RenderfrmAddSubscription.
            return this.frmAddSubscription = this.__BuildControlPopup("frmAddSubscription", (w, c) => this.RenderfrmAddSubscription());
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddCustomFollowup() {
            return this.frmAddCustomFollowup = this.__BuildControlPopup("frmAddCustomFollowup", (w, c) => this.RenderfrmAddCustomFollowup());
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            return this.addtemplatefrm = this.__BuildControlPopup("addtemplatefrm", (w, c) => this.RenderAddTemplateFrm());
        }
        
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdclientfrm() {
            return this.addclientfrm = this.__BuildControlPopup("addclientfrm", (w, c) => this.RenderAddClientFrm());
        }
        
        /// <summary>
        /// Has RenderMethod's signature but, like the lambdas above, passes neither argument on.
        /// </summary>
        private void __Renderchangefooterfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.RenderChangeFooterFrm();
        }
    }
}

/// <summary>
/// Base class for the knowledgebase options master. It declares the two placeholder fields that the
/// derived master assigns during its build, plus typed access to the request's profile and
/// application instance, and an empty Page_Load handler.
/// </summary>
public class Knowledgebase_KnowledgebaseOptions_KnowledgebaseOptions : global::System.Web.UI.MasterPage {
    
    protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskhead;
    
    protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskcontent;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, global::System.EventArgs e) {
    }
}

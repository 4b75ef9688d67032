namespace ASP {

    /// <summary>
    /// The knowledge base options' actions page as the site's build compiles it (FastObjectFactory_app_web_hn0kesnx creates
    /// it): Knowledgebase_Knowledgebase_KnowledgebaseActions at ~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx,
    /// whose forms that class's FrameworkInitialize builds.
    /// </summary>
    public class knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx : global::Knowledgebase_Knowledgebase_KnowledgebaseActions, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {

        public knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx() {
            this.AppRelativeVirtualPath = "~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx";
        }
    }
}

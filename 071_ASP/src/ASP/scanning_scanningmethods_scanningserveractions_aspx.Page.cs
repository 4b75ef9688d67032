// The members of the precompiled ScanningServerActions.aspx that no part of it holds: its virtual path, the session
// its actions read, and the building of its control tree (__BuildControlTree) when the page starts.
namespace ASP {
    public partial class scanning_scanningmethods_scanningserveractions_aspx : System.Web.SessionState.IRequiresSessionState {
        public scanning_scanningmethods_scanningserveractions_aspx() {
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/ScanningServerActions.aspx";
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}

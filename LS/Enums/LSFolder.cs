using System.IO;
using System.Web.Hosting;

namespace LS.Enums
{
    /// <summary>The folders the web console keeps files in.</summary>
    public enum LSFolder
    {
        Attachments,
        UploadTemp,
        TicketTemplateAttachments,
        HelpdeskLogo
    }

    public static class FolderMethods
    {
        /// <summary>
        /// The folder's path: the helpdesk's logo under the web root (helpdesk/logo/, where the pages link it), the
        /// others under the installation's data folder (data/, beside its database).
        /// </summary>
        public static string GetPath(LSFolder folder)
        {
            return folder == LSFolder.HelpdeskLogo ? HostingEnvironment.MapPath("~/helpdesk/logo") : Path.GetFullPath(Path.Combine("data", folder.ToString()));
        }
    }
}

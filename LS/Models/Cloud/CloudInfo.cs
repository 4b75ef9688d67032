using System.Linq;

namespace LS.Models.Cloud
{
    /// <summary>The information dialog of a feature that is only on the cloud platform (MainMaster/CloudInfo.aspx).</summary>
    public class CloudInfo
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public string VideoUrl { get; set; }

        /// <summary>The campaign term of the dialog <paramref name="id"/> in links to the cloud platform: its title in lower case, '_' for spaces.</summary>
        public string GetUtmTerm(int id)
        {
            CloudInfo info = CloudInfoType.AllCloudInfoTypes.FirstOrDefault(x => x.Id == id) ?? this;
            return info.Title.ToLowerInvariant().Replace(' ', '_');
        }
    }
}

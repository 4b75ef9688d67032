using System.Collections.Generic;
using LS.Models.Assets;

namespace LS.Models.ViewModels
{
    /// <summary>The scan issues of an asset, as its summary shows them above the other sections (Asset/ScanIssues.aspx).</summary>
    public class ScanIssuesViewModel
    {
        public int AssetId;
        public string AssetName;
        public string Domain;
        public List<AssetError> Errors = new List<AssetError>();
        /// <summary>A Windows asset that no scan has reached yet.</summary>
        public bool IsUnscannedWindows;
        /// <summary>Shown in a popup: without the large warning icon.</summary>
        public bool Popup;
        /// <summary>The kind of the first error.</summary>
        public int ScanError;
        public string TitleIcon;
        public string ScanIssueFoundTr;
        /// <summary>When the newest issue was found.</summary>
        public string DateTag;
    }
}

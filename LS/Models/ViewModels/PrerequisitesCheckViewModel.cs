using System.Collections.Generic;
using LS.Enums;

namespace LS.Models.ViewModels
{
    /// <summary>The prerequisites dialog of a feature for a scanning server (Prerequisites/PrerequisitesCheck.aspx).</summary>
    public class PrerequisitesCheckViewModel
    {
        public PrerequisitesType Type;
        public string ServerName = "";
        /// <summary>The server that does the feature now where it is another one.</summary>
        public string CurrentServer = "";
        /// <summary>Whether the feature asks for consent before its checks run.</summary>
        public bool HasPreCheck;
        public List<PrerequisiteObject> PrerequisitesList = new List<PrerequisiteObject>();
    }
}

using System;

namespace LS.Models.Assets
{
    /// <summary>An error that the last scan of an asset ran into (tblerrors): the scan item or error kind, and its text.</summary>
    public class AssetError
    {
        public int ErrorId;
        public int AssetId;
        /// <summary>The error's kind as words ("Rpc Unavailable").</summary>
        public string ErrorMsg;
        public string CfgName;
        public string ErrorText;
        public DateTime LastChanged;
    }
}

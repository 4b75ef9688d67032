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
        /// <summary>The error's kind by number; tblerrors keeps none, so it is 0.</summary>
        public int ErrorType;
        public string ErrorText;
        public DateTime LastChanged;
    }
}

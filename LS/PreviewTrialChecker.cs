using System.Configuration;

namespace LS
{
    /// <summary>Whether this installation is a preview (appSettings "Preview" is 1): a preview leaves the relay as it is.</summary>
    public static class PreviewTrialChecker
    {
        public static bool IsPreview
        {
            get { return ConfigurationManager.AppSettings[Utility.AppSettings.Preview] == "1"; }
        }
    }
}

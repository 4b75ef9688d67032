namespace LS.Utility
{
    public static partial class AppSettings
    {
        /// <summary>"1": the auto-update history also shows the updates only found or downloaded, and pages past ten.</summary>
        public const string ShowAllAutoUpdateHistory = "ShowAllAutoUpdateHistory";
    }
}

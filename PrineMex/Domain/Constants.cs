namespace PrineMex.Domain
{
    public static partial class Constants
    {
        /// <summary>
        /// The short name of the cloud service in log lines.
        /// </summary>
        public const string CloudAbbreviation = "Cloud";
    }
}

namespace PrineMex.IBL.DatabaseCache
{
    /// <summary>
    /// The settings of one scanning server that the directory scans read.
    /// </summary>
    public partial interface ITsysASServersCachedRow
    {
        /// <summary>Whether computers that are disabled in the directory are scanned too.</summary>
        bool SADDCOMP { get; }
        /// <summary>Whether users that are disabled in the directory are scanned too.</summary>
        bool SADDUSER { get; }
        /// <summary>Whether the users' last logon is gathered from every domain controller.</summary>
        bool ScanLastLogon { get; }
    }
}

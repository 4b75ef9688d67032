namespace PrineMex.IBL.DatabaseCache
{
    /// <summary>
    /// The settings of one scanning server that the directory scans read.
    /// </summary>
    public interface ITsysASServersCachedRow
    {
        /// <summary>Whether computers that are disabled in the directory are scanned too.</summary>
        bool SADDCOMP { get; }
    }
}

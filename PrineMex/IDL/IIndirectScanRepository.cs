namespace PrineMex.IDL
{
    /// <summary>
    /// Assets found through another asset's scan (a host's guests).
    /// </summary>
    public interface IIndirectScanRepository
    {
        void AddOrUpdateAndSave(int assetId, PrineMex.Domain.Enums.ScannedBy scannedBy, Ralvorix.EF.Toolkit.IDbContext dbContext);
    }
}

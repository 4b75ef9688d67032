/*
 * Saves an asset's details through the caller's connection.
 */
using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.Mac
{
    public interface IMacRepository
    {
        void SaveMacInfo(ScanningAsset myMac, IDbConnection sqlcon);
    }
}

/*
 * Handles an exception raised while connecting during one section scan of an asset.
 */
using System;
using System.Data;
using PrineMex.Domain.Scanning;

namespace PrineMex.Interfaces
{
    public interface IScanningBase
    {
        void HandleConnectionError(Exception ex, IScanningAsset myScanningAsset, string section, IDbConnection sqlConnection);
    }
}

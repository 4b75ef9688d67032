/*
 * Keeps FileVersion objects in tblfileversions through an injected IDB. Reads map the table
 * through the aliased Columns list. Add, update and remove each run a single statement on the
 * caller's connection, using the parameters that Parameters builds. Queries are not filtered in
 * SQL: FindByAsNoTracking applies its predicate in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using PrineMex.Domain.Scanning;
using PrineMex.IDL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The files found on assets (tblfileversions), a row a file of an asset.
    /// </summary>
    public class FileVersionRepository : IFileVersionRepository
    {
        /// <summary>
        /// The aliases rename table columns to FileVersion's property names, such as FileVersion to
        /// FileVersionString, so that DataTableToList can match them.
        /// </summary>
        private const string Columns = "FileVersionID AS Id, AssetID AS AssetId, FilePathfull, FileVersion AS FileVersionString, CompanyName, Filesize, CreationDate, LastAccessed, LastModified, Found, Lastchanged AS LastChanged";
        private readonly IDB db;

        public FileVersionRepository(IDB db)
        {
            this.db = db;
        }

        /// <summary>
        /// Each call loads the whole table, compiles the expression and then tests every row
        /// against it.
        /// </summary>
        public List<FileVersion> FindByAsNoTracking(Expression<Func<FileVersion, bool>> predicate, IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT " + Columns + " FROM tblfileversions"))
            {
                return Utils.DataTableToList<FileVersion>(table).Where(predicate.Compile()).ToList();
            }
        }

        /// <summary>
        /// The new FileVersionID is not read back, so fileVersion.Id keeps its old value after the
        /// insert.
        /// </summary>
        public void AddAndSave(FileVersion fileVersion, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tblfileversions (AssetID, FilePathfull, FileVersion, CompanyName, Filesize, CreationDate, LastAccessed, LastModified, Found, Lastchanged) " +
                "VALUES (@assetid, @path, @version, @company, @size, @created, @accessed, @modified, @found, @changed)", Parameters(fileVersion));
        }

        public void UpdateAndSave(FileVersion fileVersion, IDbContext dbContext)
        {
            // Rows are matched by FileVersionID; AssetID is not among the columns updated.
            db.ExecuteNonQuery(dbContext.Connection, "UPDATE tblfileversions SET FilePathfull = @path, FileVersion = @version, CompanyName = @company, Filesize = @size, CreationDate = @created, " +
                "LastAccessed = @accessed, LastModified = @modified, Found = @found, Lastchanged = @changed WHERE FileVersionID = @id", Parameters(fileVersion));
        }

        public void RemoveAndSave(FileVersion fileVersion, IDbContext dbContext)
        {
            db.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblfileversions WHERE FileVersionID = @id", db.NewDBParameter("@id", fileVersion.Id));
        }

        /// <summary>
        /// One array serves all three statements, including names a statement doesn't use; nullable
        /// fields go as NULL, while Found and LastChanged are sent as they are.
        /// </summary>
        private IDbDataParameter[] Parameters(FileVersion f) => new[]
        {
            db.NewDBParameter("@id", f.Id), db.NewDBParameter("@assetid", f.AssetId), db.NewDBParameter("@path", (object)f.FilePathfull ?? DBNull.Value),
            db.NewDBParameter("@version", (object)f.FileVersionString ?? DBNull.Value), db.NewDBParameter("@company", (object)f.CompanyName ?? DBNull.Value),
            db.NewDBParameter("@size", (object)f.Filesize ?? DBNull.Value), db.NewDBParameter("@created", (object)f.CreationDate ?? DBNull.Value),
            db.NewDBParameter("@accessed", (object)f.LastAccessed ?? DBNull.Value), db.NewDBParameter("@modified", (object)f.LastModified ?? DBNull.Value),
            db.NewDBParameter("@found", f.Found), db.NewDBParameter("@changed", f.LastChanged)
        };
    }
}

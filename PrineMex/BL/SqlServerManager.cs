/*
 * SaveSqlServers looks up each listed instance by asset and name, inserts or updates that row,
 * then deletes and re-inserts its databases, services and cluster nodes. The ids it handles are
 * collected so that, when asked, the asset's other instances are removed afterwards. Children are
 * deleted through RemoveChildren before their instance row on both paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.SQL_Server;
using PrineMex.IBL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    /// <summary>
    /// The SQL Server instances of assets (tblSqlServers) with their databases (tblSqlDatabases),
    /// services (tblSqlServerServices) and cluster nodes (tblSqlServerClusterNodes). An instance is
    /// known by its asset and name; each save replaces its databases, services and nodes.
    /// </summary>
    public class SqlServerManager : ISqlServerManager
    {
        private readonly IDB db;

        public SqlServerManager(IDB db)
        {
            this.db = db;
        }

        /// <summary>
        /// With removeMissing, the asset's stored instances that the list lacks are removed.
        /// </summary>
        public void SaveSqlServers(List<SqlServer> sqlServers, int assetId, bool removeMissing, IDbContext dbContext)
        {
            var connection = dbContext.Connection;
            var savedIds = new List<int>();
            foreach (var server in sqlServers)
            {
                // A fresh array is built for each statement. A null name is saved as empty, so a
                // null-named and an empty-named instance are the same row.
                var parameters = new Func<IDbDataParameter[]>(() => new[]
                {
                    db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@name", server.Name ?? string.Empty),
                    db.NewDBParameter("@edition", (object)server.Edition ?? DBNull.Value), db.NewDBParameter("@version", (object)server.Version ?? DBNull.Value),
                    db.NewDBParameter("@splevel", (object)server.SpLevel ?? DBNull.Value), db.NewDBParameter("@cluster", (object)server.Cluster?.Name ?? DBNull.Value)
                });
                // No row reads as 0, which decides between insert and update.
                int id = Utils.FixDbNullInt(db.ExecuteScalar(connection, "SELECT SqlServerId FROM tblSqlServers WHERE AssetID = @assetid AND Name = @name", parameters()));
                if (id == 0)
                {
                    db.ExecuteNonQuery(connection, "INSERT INTO tblSqlServers (AssetID, Name, Edition, Version, SpLevel, ClusterName, Lastchanged) VALUES (@assetid, @name, @edition, @version, @splevel, @cluster, GETDATE())", parameters());
                    // The new key is read back with the same asset-and-name lookup.
                    id = Utils.FixDbNullInt(db.ExecuteScalar(connection, "SELECT SqlServerId FROM tblSqlServers WHERE AssetID = @assetid AND Name = @name", parameters()));
                }
                else
                {
                    // Lastchanged is set on every save, even when no value changed.
                    db.ExecuteNonQuery(connection, "UPDATE tblSqlServers SET Edition = @edition, Version = @version, SpLevel = @splevel, ClusterName = @cluster, Lastchanged = GETDATE() WHERE AssetID = @assetid AND Name = @name", parameters());
                }

                // Children are replaced, not merged: an instance saved with an empty Databases
                // list ends up with no databases.
                RemoveChildren(connection, id);
                foreach (var database in server.Databases)
                {
                    db.ExecuteNonQuery(connection, "INSERT INTO tblSqlDatabases (SqlServerId, Name, Size) VALUES (@id, @name, @size)",
                        db.NewDBParameter("@id", id), db.NewDBParameter("@name", database.Name ?? string.Empty), db.NewDBParameter("@size", (object)database.Size ?? DBNull.Value));
                }

                foreach (var service in server.Services)
                {
                    db.ExecuteNonQuery(connection, "INSERT INTO tblSqlServerServices (SqlServerId, Name, State, StartMode) VALUES (@id, @name, @state, @startmode)",
                        db.NewDBParameter("@id", id), db.NewDBParameter("@name", service.Name ?? string.Empty),
                        db.NewDBParameter("@state", (object)service.State ?? DBNull.Value), db.NewDBParameter("@startmode", (object)service.StartMode ?? DBNull.Value));
                }

                // An instance without a cluster gets no node rows.
                foreach (var node in server.Cluster?.ClusterNodes ?? new List<SqlServerClusterNode>())
                {
                    db.ExecuteNonQuery(connection, "INSERT INTO tblSqlServerClusterNodes (SqlServerId, Name) VALUES (@id, @name)",
                        db.NewDBParameter("@id", id), db.NewDBParameter("@name", node.Name ?? string.Empty));
                }

                // Two list entries with one name hit the same row, and the second entry's children
                // replace the first's.
                savedIds.Add(id);
            }

            // Without removeMissing, stored instances absent from the list stay untouched.
            if (!removeMissing)
            {
                return;
            }

            using (DataTable stored = db.ExecuteDataset(connection, "SELECT SqlServerId FROM tblSqlServers WHERE AssetID = @assetid", db.NewDBParameter("@assetid", assetId)))
            {
                // Example: stored ids 3, 5 and 8, with 3 and 8 saved in this call, leave only 5 to
                // delete.
                foreach (int id in stored.Rows.Cast<DataRow>().Select(row => Utils.FixDbNullInt(row["SqlServerId"])).Where(id => !savedIds.Contains(id)))
                {
                    RemoveChildren(connection, id);
                    db.ExecuteNonQuery(connection, "DELETE FROM tblSqlServers WHERE SqlServerId = @id", db.NewDBParameter("@id", id));
                }
            }
        }

        private void RemoveChildren(IDbConnection connection, int id)
        {
            foreach (var table in new[] { "tblSqlDatabases", "tblSqlServerServices", "tblSqlServerClusterNodes" })
            {
                // The table names come from the fixed array; only the id is a parameter.
                db.ExecuteNonQuery(connection, "DELETE FROM " + table + " WHERE SqlServerId = @id", db.NewDBParameter("@id", id));
            }
        }
    }
}

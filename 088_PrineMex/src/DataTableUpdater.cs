/*
 * Writes the added, changed and deleted rows of a DataTable back through a DbDataAdapter, using
 * INSERT, UPDATE and DELETE statements built from the table's source schema. On the first
 * successful save for a table name, UpdateTable builds the statements, runs the update, and stores
 * a copy of the commands in a static cache. Later calls attach fresh copies of the cached commands
 * to whichever adapter is passed. Parameter types are read from the database once per table and
 * column and kept in a second static cache. Two locks guard the shared state: one for the command
 * cache and one for schema filling.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;

internal sealed class DataTableUpdater
{
    /// <summary>
    /// Maps a lowercased table name to the SQLCommands snapshot taken after that table's first
    /// successful update. Reads and writes happen under CacheLock.
    /// </summary>
    private static readonly Hashtable CommandCache = new Hashtable();

    private static readonly object CacheLock = new object();

    /// <summary>
    /// Every FillSchema call made here runs under this lock. Because the field is public, other
    /// code can take the same lock.
    /// </summary>
    public static object SchemaLock = new object();

    /// <summary>
    /// Keyed by "table.column" in lowercase, for example "tblasset.name". It holds whatever
    /// GetSqlDbType resolved, including the Variant fallback.
    /// </summary>
    private static readonly ConcurrentDictionary<string, SqlDbType> SqlTypeCache = new ConcurrentDictionary<string, SqlDbType>();

    /// <summary>
    /// Table names are lowercased so the cache key ignores case. With no pending changes the method
    /// returns before any command is built or looked up.
    /// </summary>
    public static void UpdateTable(DbDataAdapter adapter, string tableName, DataTable table, IDbConnection connection, bool logAsError, IList<string> excludedColumns)
    {
        tableName = tableName.ToLower();
        bool firstScan = true;
        if (!HasChanges(table))
        {
            return;
        }
        // A cache hit clears firstScan, and only the command slots the adapter still lacks are
        // filled from the cache.
        lock (CacheLock)
        {
            if (CommandCache.ContainsKey(tableName))
            {
                firstScan = false;
                SQLCommands cachedCommands = (SQLCommands)CommandCache[tableName];
                ApplyCachedCommands(adapter, connection, cachedCommands);
            }
        }
        if (firstScan)
        {
            // The clone keeps the caller's table untouched while FillSchema adds source key and
            // auto-increment details. The build methods read those details to pick SET, WHERE and
            // skipped columns.
            DataTable schemaTable;
            try
            {
                schemaTable = table.Clone();
                lock (SchemaLock)
                {
                    adapter.FillSchema(schemaTable, SchemaType.Source);
                }
                BuildInsertCommand(schemaTable, adapter, connection);
                BuildUpdateCommand(schemaTable, adapter, excludedColumns, connection);
                BuildDeleteCommand(schemaTable, adapter, connection);
                // During the first scan a failing row throws, so the catch below logs it and
                // returns before anything is cached. The next call for the same table then runs
                // the first scan again.
                adapter.ContinueUpdateOnError = false;
                schemaTable.Dispose();
                schemaTable = null;
                // The commands are cached only after this update succeeds.
                adapter.Update(table);
                SQLCommands generatedCommands = CopyCommands(adapter);
                // Two threads can both miss the cache and build commands at the same time. The
                // ContainsKey check keeps the first entry, so Add never meets a duplicate key.
                lock (CacheLock)
                {
                    try
                    {
                        if (!CommandCache.ContainsKey(tableName))
                        {
                            CommandCache.Add(tableName, generatedCommands);
                        }
                    }
                    catch (Exception cacheException)
                    {
                        LogError(cacheException, "Update DataTable - first scan - generatedSQL - for table: " + tableName, logAsError);
                    }
                    // This return sits inside the lock, so a first scan never reaches the
                    // consecutive-scan update below.
                    return;
                }
            }
            catch (Exception firstScanException)
            {
                LogError(firstScanException, "Update DataTable - first scan for table: " + tableName, logAsError);
                return;
            }
            finally
            {
                schemaTable = null;
            }
        }
        try
        {
            // In debug mode a failing row throws and is logged here. Otherwise the adapter
            // continues past rows that fail.
            adapter.ContinueUpdateOnError = !ServiceStart.ScanConfig.ModeDebug;
            adapter.Update(table);
        }
        catch (Exception updateException)
        {
            LogError(updateException, "Update DataTable - consecutive scan for table: " + tableName, logAsError);
        }
    }

    /// <summary>
    /// Builds new SqlParameter objects rather than reusing the cached ones, because a SqlParameter
    /// can belong to only one parameter collection at a time. Parameters are copied only for SQL
    /// Server. Cached-path commands get a 1200-second timeout, while freshly built ones get 300.
    /// </summary>
    private static void ApplyCachedCommands(DbDataAdapter adapter, IDbConnection connection, SQLCommands commands)
    {
        if (adapter.InsertCommand == null)
        {
            adapter.InsertCommand = DB.Instance.NewDbCommand(commands.DBInsertCommand.CommandText, connection);
            if (DB.Instance.IsSqlServer)
            {
                foreach (SqlParameter sqlParameter in commands.DBInsertCommand.Parameters)
                {
                    adapter.InsertCommand.Parameters.Add(new SqlParameter
                    {
                        ParameterName = sqlParameter.ParameterName,
                        SourceColumn = sqlParameter.SourceColumn,
                        Direction = sqlParameter.Direction,
                        SqlDbType = sqlParameter.SqlDbType
                    });
                }
                adapter.InsertCommand.CommandTimeout = 1200;
            }
        }
        if (adapter.UpdateCommand == null)
        {
            adapter.UpdateCommand = DB.Instance.NewDbCommand(commands.DBUpdateCommand.CommandText, connection);
            if (DB.Instance.IsSqlServer)
            {
                foreach (SqlParameter sqlParameter in commands.DBUpdateCommand.Parameters)
                {
                    adapter.UpdateCommand.Parameters.Add(new SqlParameter
                    {
                        ParameterName = sqlParameter.ParameterName,
                        SourceColumn = sqlParameter.SourceColumn,
                        Direction = sqlParameter.Direction,
                        SqlDbType = sqlParameter.SqlDbType
                    });
                }
                adapter.UpdateCommand.CommandTimeout = 1200;
            }
        }
        if (adapter.DeleteCommand == null)
        {
            adapter.DeleteCommand = DB.Instance.NewDbCommand(commands.DBDeleteCommand.CommandText, connection);
            if (DB.Instance.IsSqlServer)
            {
                foreach (SqlParameter sqlParameter in commands.DBDeleteCommand.Parameters)
                {
                    adapter.DeleteCommand.Parameters.Add(new SqlParameter
                    {
                        ParameterName = sqlParameter.ParameterName,
                        SourceColumn = sqlParameter.SourceColumn,
                        Direction = sqlParameter.Direction,
                        SqlDbType = sqlParameter.SqlDbType
                    });
                }
                adapter.DeleteCommand.CommandTimeout = 1200;
            }
        }
    }

    /// <summary>
    /// Snapshots the adapter's three commands into a new SQLCommands with separate parameter
    /// objects, so the cache shares no parameters with this adapter. The command text is copied for
    /// every database (ApplyCachedCommands builds the next adapter's commands from it); parameters
    /// only when the database is SQL Server, as only there they are built.
    /// </summary>
    private static SQLCommands CopyCommands(DbDataAdapter adapter)
    {
        SQLCommands sQLCommands = SQLCommands.Create(DB.Instance);
        sQLCommands.DBInsertCommand.CommandText = adapter.InsertCommand.CommandText;
        sQLCommands.DBUpdateCommand.CommandText = adapter.UpdateCommand.CommandText;
        sQLCommands.DBDeleteCommand.CommandText = adapter.DeleteCommand.CommandText;
        if (DB.Instance.IsSqlServer)
        {
            foreach (SqlParameter sqlParameter in adapter.InsertCommand.Parameters)
            {
                sQLCommands.DBInsertCommand.Parameters.Add(new SqlParameter
                {
                    ParameterName = sqlParameter.ParameterName,
                    SourceColumn = sqlParameter.SourceColumn,
                    Direction = sqlParameter.Direction,
                    SqlDbType = sqlParameter.SqlDbType
                });
            }
            foreach (SqlParameter sqlParameter2 in adapter.UpdateCommand.Parameters)
            {
                sQLCommands.DBUpdateCommand.Parameters.Add(new SqlParameter
                {
                    ParameterName = sqlParameter2.ParameterName,
                    SourceColumn = sqlParameter2.SourceColumn,
                    Direction = sqlParameter2.Direction,
                    SqlDbType = sqlParameter2.SqlDbType
                });
            }
            foreach (SqlParameter sqlParameter3 in adapter.DeleteCommand.Parameters)
            {
                sQLCommands.DBDeleteCommand.Parameters.Add(new SqlParameter
                {
                    ParameterName = sqlParameter3.ParameterName,
                    SourceColumn = sqlParameter3.SourceColumn,
                    Direction = sqlParameter3.Direction,
                    SqlDbType = sqlParameter3.SqlDbType
                });
            }
        }
        return sQLCommands;
    }

    /// <summary>
    /// GetChanges returns null when no row is added, modified or deleted. A null table or an
    /// unchanged table counts as having no changes.
    /// </summary>
    public static bool HasChanges(DataTable table)
    {
        if (table == null)
        {
            return false;
        }
        if (table.GetChanges() == null)
        {
            return false;
        }
        return true;
    }

    public static void BuildInsertCommand(DataTable table, DbDataAdapter adapter, IDbConnection connection)
    {
        adapter.InsertCommand = DB.Instance.NewDbCommand() as DbCommand;
        adapter.InsertCommand.Connection = (DbConnection)connection;
        string text = "INSERT INTO [" + table.TableName + "] (";
        string text2 = " VALUES (";
        foreach (DataColumn column in table.Columns)
        {
            if (!column.AutoIncrement && column.ColumnName.ToLower() != "lastchanged")
            {
                text = text + "[" + column.ColumnName + "],";
                text2 = text2 + "@" + column.ColumnName + ",";
                AddParameter(adapter.InsertCommand, column, table.TableName, connection);
            }
        }
        // Length - 1 removes the comma left after the last column in each list.
        text = MyStrings.Left(text, text.Length - 1);
        text2 = MyStrings.Left(text2, text2.Length - 1);
        text = text + ")" + text2 + ")";
        adapter.InsertCommand.CommandText = text;
        // SQL Server commands get 300 seconds; other databases get 0.
        adapter.InsertCommand.CommandTimeout = (DB.Instance.IsSqlServer ? 300 : 0);
    }

    public static void BuildUpdateCommand(DataTable table, DbDataAdapter adapter, IList<string> excludedColumns, IDbConnection connection)
    {
        DataColumn[] primaryKey = table.PrimaryKey;
        adapter.UpdateCommand = DB.Instance.NewDbCommand() as DbCommand;
        adapter.UpdateCommand.Connection = (DbConnection)connection;
        string text = "UPDATE [" + table.TableName + "] SET ";
        string text2 = " WHERE ";
        foreach (DataColumn column2 in table.Columns)
        {
            if (column2.AutoIncrement || IsPrimaryKeyColumn(column2.ColumnName, primaryKey) || (excludedColumns != null && excludedColumns.Contains(column2.ColumnName)) || (column2.ColumnName.ToLower() == "lastchanged" && table.TableName.ToLowerInvariant() != "tblassetcustom"))
            {
                continue;
            }
            text = text + "[" + column2.ColumnName + "]=@" + column2.ColumnName + ",";
            AddParameter(adapter.UpdateCommand, column2, table.TableName, connection);
        }
        // Key parameters are added after the SET parameters. Each key column is joined with " and
        // ".
        DataColumn[] array = primaryKey;
        foreach (DataColumn column in array)
        {
            text2 = text2 + "[" + column.ColumnName + "]=@" + column.ColumnName + " and ";
            AddParameter(adapter.UpdateCommand, column, table.TableName, connection);
        }
        text = MyStrings.Left(text, text.Length - 1);
        // Length - 5 drops the final " and ", which is five characters.
        text2 = MyStrings.Left(text2, text2.Length - 5);
        text += text2;
        adapter.UpdateCommand.CommandText = text;
        adapter.UpdateCommand.CommandTimeout = (DB.Instance.IsSqlServer ? 300 : 0);
    }

    public static void BuildDeleteCommand(DataTable table, DbDataAdapter adapter, IDbConnection connection)
    {
        DataColumn[] primaryKey = table.PrimaryKey;
        adapter.DeleteCommand = DB.Instance.NewDbCommand() as DbCommand;
        adapter.DeleteCommand.Connection = (DbConnection)connection;
        string text = "DELETE FROM [" + table.TableName + "] WHERE ";
        DataColumn[] array = primaryKey;
        foreach (DataColumn dataColumn in array)
        {
            text = text + "[" + dataColumn.ColumnName + "]=@" + dataColumn.ColumnName + " and ";
            AddParameter(adapter.DeleteCommand, dataColumn, table.TableName, connection);
        }
        text = MyStrings.Left(text, text.Length - 5);
        adapter.DeleteCommand.CommandText = text;
        adapter.DeleteCommand.CommandTimeout = (DB.Instance.IsSqlServer ? 300 : 0);
    }

    /// <summary>
    /// Adds no parameter unless the database is SQL Server. In that case the parameter maps to the
    /// DataColumn by name, and its type comes from GetSqlDbType, which may query the database the
    /// first time a table and column pair is seen.
    /// </summary>
    public static void AddParameter(DbCommand command, DataColumn column, string tableName, IDbConnection connection)
    {
        if (!DB.Instance.IsSqlServer)
        {
            return;
        }
        SqlParameter value = new SqlParameter
        {
            Direction = ParameterDirection.Input,
            ParameterName = "@" + column.ColumnName,
            SourceColumn = column.ColumnName,
            SqlDbType = GetSqlDbType(tableName, column.ColumnName, connection)
        };
        command.Parameters.Add(value);
    }

    /// <summary>
    /// Compares names case-insensitively with the invariant culture. A null or empty key array
    /// means no column is a key.
    /// </summary>
    public static bool IsPrimaryKeyColumn(string columnName, DataColumn[] primaryKey)
    {
        if (primaryKey == null || primaryKey.Length == 0)
        {
            return false;
        }
        return primaryKey.Any((DataColumn keyColumn) => keyColumn.ColumnName.Equals(columnName, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Wraps a name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]". A null
    /// name gives "[]".
    /// </summary>
    private static string QuoteIdentifier(string name)
    {
        return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
    }

    /// <summary>
    /// The type comes from a query that returns no rows but still carries the column's schema. The
    /// lowercased DataTypeName is then mapped to a SqlDbType. The connection is opened through
    /// DB.Instance before the query runs.
    /// </summary>
    private static SqlDbType GetSqlDbType(string tableName, string columnName, IDbConnection connection)
    {
        string key = tableName + "." + columnName;
        key = key.ToLowerInvariant();
        if (SqlTypeCache.TryGetValue(key, out var value))
        {
            return value;
        }
        DB.Instance.OpenConn(connection);
        string text = string.Empty;
        try
        {
            using DbCommand dbCommand = DB.Instance.NewDbCommand($"SELECT {QuoteIdentifier(columnName)} FROM {QuoteIdentifier(tableName)} where 0=1", connection);
            using DbDataReader dbDataReader = dbCommand.ExecuteReader();
            using DataTable dataTable = dbDataReader.GetSchemaTable();
            // Only one column is selected, so the schema table has one row describing it.
            text = MyStrings.LCase(dataTable.Rows[0]["DataTypeName"].ToString());
        }
        catch (Exception ex)
        {
            // When the query fails, text stays empty and the switch falls to its default.
            Logger.DBG(ex, "Error during select for find sql db type for " + key);
        }
        switch (text)
        {
            case "bigint":
                value = SqlDbType.BigInt;
                break;
            case "bit":
                value = SqlDbType.Bit;
                break;
            case "datetime":
                value = SqlDbType.DateTime;
                break;
            case "decimal":
                value = SqlDbType.Decimal;
                break;
            case "float":
                value = SqlDbType.Float;
                break;
            case "image":
                value = SqlDbType.Image;
                break;
            case "int":
                value = SqlDbType.Int;
                break;
            case "ntext":
                value = SqlDbType.NText;
                break;
            case "real":
                value = SqlDbType.Real;
                break;
            case "smallint":
                value = SqlDbType.SmallInt;
                break;
            case "tinyint":
                value = SqlDbType.TinyInt;
                break;
            case "smallmoney":
                value = SqlDbType.SmallMoney;
                break;
            case "text":
                value = SqlDbType.Text;
                break;
            case "timestamp":
                value = SqlDbType.Timestamp;
                break;
            case "binary":
                value = SqlDbType.Binary;
                break;
            case "uniqueidentifier":
                value = SqlDbType.UniqueIdentifier;
                break;
            case "varbinary":
                value = SqlDbType.VarBinary;
                break;
            case "varchar":
                value = SqlDbType.VarChar;
                break;
            case "date":
                value = SqlDbType.Date;
                break;
            case "sql_variant":
                value = SqlDbType.Variant;
                break;
            case "money":
                value = SqlDbType.Money;
                break;
            case "nchar":
                value = SqlDbType.NChar;
                break;
            case "nvarchar":
                value = SqlDbType.NVarChar;
                break;
            case "smalldatetime":
                value = SqlDbType.SmallDateTime;
                break;
            case "char":
                value = SqlDbType.Char;
                break;
            // numeric and decimal both map to Decimal.
            case "numeric":
                value = SqlDbType.Decimal;
                break;
            // Any name not listed, including the empty string left by a failed query, becomes
            // Variant and is logged.
            default:
                Logger.DBG("Error during find sql db type " + text);
                value = SqlDbType.Variant;
                break;
        }
        // The result is cached even when it is the Variant fallback, so later calls for the same
        // key skip the query. TryAdd keeps whichever value a racing thread stored first.
        SqlTypeCache.TryAdd(key, value);
        return value;
    }

    /// <summary>
    /// When logAsError is true the exception goes to the error log; otherwise it is logged as a
    /// debug message.
    /// </summary>
    private static void LogError(Exception exception, string message, bool logAsError)
    {
        if (logAsError)
        {
            Logger.Error(message, exception);
        }
        else
        {
            Logger.DBG(exception, message);
        }
    }
}

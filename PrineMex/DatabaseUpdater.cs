/*
 * Applies the database changes that ship with the program: each .sql file of the "DatabaseChanges"
 * folder beside it that tsysDatabaseChanges does not list yet, in name order, its batches split on
 * lines that say GO; each applied file is listed. A failing file is logged and tried again at the
 * next start. In the global namespace, beside the interface.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;

internal sealed class DatabaseUpdater : IDatabaseUpdater
{
    public void ApplyDatabaseChanges(IDbConnection connection)
    {
        string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseChanges");

        if (!Directory.Exists(folder))
        {
            return;
        }

        foreach (string file in Directory.GetFiles(folder, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
        {
            string name = Path.GetFileName(file);

            if (Convert.ToInt32(DB.Instance.ExecuteScalar(connection, "SELECT COUNT(*) FROM tsysDatabaseChanges WHERE ChangeName = @name", DB.Instance.NewDBParameter("@name", name))) > 0)
            {
                continue;
            }

            try
            {
                foreach (string batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim().Length > 0))
                {
                    DB.Instance.ExecuteNonQuery(connection, batch);
                }

                DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsysDatabaseChanges (ChangeName) VALUES (@name)", DB.Instance.NewDBParameter("@name", name));
                Logger.LogSection(LogSection.General, LogLevel.Info, "Applied database change " + name);
            }
            catch (Exception exception)
            {
                Logger.Error("Error applying database change " + name, exception);
            }
        }
    }
}

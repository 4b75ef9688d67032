// Makes a new database file through the SQL Server Compact stand-in and runs every db/*.sql on it in name
// order, batches split on lines that say GO. Run by build/newdb.sh: csharp -r:... -s db/create.csx <file.sdf>
using System.IO;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

try
{
    var file = Path.GetFullPath(Args[0]);
    var dir = Path.GetDirectoryName(Path.GetFullPath(Environment.GetEnvironmentVariable("CREATE_CSX") ?? "db/create.csx"));
    new SqlCeEngine("Data Source=" + file).CreateDatabase();
    using (var connection = new SqlCeConnection("Data Source=" + file))
    {
        connection.Open();
        var scripts = Directory.GetFiles(dir, "*.sql");
        Array.Sort(scripts, StringComparer.Ordinal);
        foreach (var script in scripts)
            foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim().Length > 0)
                    try { new SqlCeCommand(batch, connection).ExecuteNonQuery(); }
                    catch (SqlCeException e) { throw new Exception(Path.GetFileName(script) + ": " + e.Message + "\n" + batch.Trim(), e); }
    }
    Console.WriteLine("created " + file);
}
catch (Exception e)
{
    Console.Error.WriteLine(e.Message);
    Environment.Exit(1);
}

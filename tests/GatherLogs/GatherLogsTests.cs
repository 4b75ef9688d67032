/*
 * These tests run the GatherLogs tool's Main in this process, capture what it prints to Console,
 * and read back the text of every entry in the zip it writes. One InstallFolder serves every test
 * in the class. It builds a temporary tree of sample log files, sets INSTALLDIR under both
 * registry keys, and makes the tree's root the current directory. Each Run passes a new output
 * folder with "-d", so zips from earlier runs are never read again. Tests that change the registry
 * or the files put them back before asserting, because later tests share the same fixture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Ralvorix.GatherLogs;
using Xunit;

namespace Tests.GatherLogs
{
    // An install folder and an agent folder made for the tests, set in Mono's registry where the tool looks for them.
    public class InstallFolder : IDisposable
    {
        internal const string InstallKey = @"SOFTWARE\Ralvorix";
        internal const string AgentKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{B057A10A-E927-4BF5-AAD3-000000000000}";
        /// <summary>
        /// A new GUID-based name gives each fixture its own temporary tree.
        /// </summary>
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "gatherlogs-" + Guid.NewGuid().ToString("N"));
        internal string Install => Path.Combine(Root, "install");
        private readonly string _previousDirectory = Directory.GetCurrentDirectory();

        public InstallFolder()
        {
            Directory.CreateDirectory(Path.Combine(Root, "agent"));
            // Each name is a path relative to Install. For example, "SqlLocalDB/Log" makes the
            // folder install/SqlLocalDB and writes a file named Log there.
            foreach (var file in new[] { "files", "DeliverServicefiles", "Website", "Sync", "SqlLocalDB/Log", "TestTools/TestTool", "Ralvorix_installer_1.log", "AutoUpdate/Update_1.log" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Install, file)));
                File.WriteAllText(Path.Combine(Install, file), "error in " + file + " from 192.168.1.20");
            }
            File.WriteAllText(Path.Combine(Root, "agent", "innocheck.log"), "agent check");
            // Database items read this connection string. It points at localhost, where the
            // database test expects no SQL Server to answer.
            File.WriteAllText(Path.Combine(Install, "connectionstring.config"),
                "<configuration><connectionStrings><add name=\"LsPro\" connectionString=\"Data Source=localhost;Initial Catalog=ralvorixdb;Integrated Security=True\" /></connectionStrings></configuration>");
            SetInstallDir(InstallKey, Install);
            SetInstallDir(AgentKey, Path.Combine(Root, "agent"));
            // The current directory is process-wide, so Dispose puts the previous one back.
            Directory.SetCurrentDirectory(Root); // the tool writes logs.log and _temp there
        }

        internal static void SetInstallDir(string key, string folder)
        {
            // CreateSubKey opens the key when it already exists, so calling this again, as the
            // skip test does, just resets the value.
            using (var registryKey = Registry.LocalMachine.CreateSubKey(key)) registryKey.SetValue("INSTALLDIR", folder);
        }

        // Runs the tool's Main into a new output folder; gives what it printed and the zip's entries.
        internal (string Output, Dictionary<string, string> Zip) Run(params string[] args)
        {
            var outputDirectory = Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName;
            var console = Console.Out;
            var output = new StringWriter();
            // Console.SetOut affects the whole process. The finally block restores the console
            // even when Main throws.
            Console.SetOut(output);
            try { Ralvorix.GatherLogs.Program.Main(new[] { "-d", outputDirectory }.Concat(args).ToArray()); }
            finally { Console.SetOut(console); }

            var entries = new Dictionary<string, string>();
            // Every zip in the output folder is read. An entry name that repeats across zips keeps
            // only the text read last.
            foreach (var zipPath in Directory.GetFiles(outputDirectory, "*.zip"))
                using (var zip = new ZipFile(zipPath))
                    foreach (ZipEntry entry in zip)
                        using (var reader = new StreamReader(zip.GetInputStream(entry)))
                            entries[entry.Name] = reader.ReadToEnd();
            return (output.ToString(), entries);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previousDirectory);
            Registry.LocalMachine.DeleteSubKeyTree(InstallKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(AgentKey, false);
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// IClassFixture shares one InstallFolder across these tests, so any test that changes it must
    /// restore it.
    /// </summary>
    public class GatherLogsTests : IClassFixture<InstallFolder>
    {
        private readonly InstallFolder _install;

        public GatherLogsTests(InstallFolder install) => _install = install;

        [Fact]
        public void HelpPrintsTheSwitches()
        {
            var output = _install.Run("-h").Output;

            Assert.Contains("-d                       Give the path of the location where the data should be output to", output);
            Assert.Contains("-a                       Retrieves Ralvorix Agent Logs", output);
        }

        [Fact]
        public void UnknownOrIncompleteSwitchIsAnsweredByTheToolsMessage()
        {
            var unknown = _install.Run("-q");
            var incomplete = _install.Run("-s", "-c");

            Assert.Contains("[!] Unknown parameter '-q'", unknown.Output);
            Assert.Contains("[!] Parameter '-c' needs a value", incomplete.Output);
            Assert.Empty(unknown.Zip);
            Assert.Empty(incomplete.Zip);
        }

        [Theory]
        [InlineData("-s", "Service/files", "files")]
        [InlineData("-w", "Web/Website", "Website")]
        [InlineData("-x", "Service/Sync", "Sync")]
        [InlineData("-i", "Ralvorix_installer_*.log/Ralvorix_installer_1.log", "Ralvorix_installer_1.log")]
        [InlineData("-L", "Service/Log", "SqlLocalDB/Log")]
        [InlineData("-p", "Service/TestTool", "TestTools/TestTool")]
        public void ItemSwitchGathersTheLogFromTheInstallFolderIntoTheZip(string inputKey, string entry, string file)
        {
            var zip = _install.Run(inputKey).Zip;

            // Each file is zipped with its text unchanged. A leading byte order mark is dropped
            // before comparing.
            Assert.Equal(File.ReadAllText(Path.Combine(_install.Install, file)), zip[entry].TrimStart('\uFEFF'));
            // logs.log, the tool's own log, is expected in the zip next to each gathered item.
            Assert.Contains("logs.log", zip.Keys);
        }

        [Fact]
        public void ConfigFileGivesTheParametersItHolds()
        {
            var config = Path.Combine(_install.Root, "parameters.config");
            File.WriteAllText(config, "<configuration><appSettings><add>-w</add><add>-x</add></appSettings></configuration>");

            var zip = _install.Run("-c", config).Zip;

            // Ordinal order puts uppercase before lowercase, so "Service/Sync" and "Web/Website"
            // sort ahead of "logs.log". Only the two switches listed in the config are gathered.
            Assert.Equal(new[] { "Service/Sync", "Web/Website", "logs.log" }, zip.Keys.OrderBy(name => name, StringComparer.Ordinal));
        }

        [Fact]
        public void AgentLogsAreGatheredFromTheAgentsInstallFolder()
        {
            var (output, zip) = _install.Run("-a");

            Assert.Equal("agent check", zip["LsAgent/innocheck.log"].TrimStart('\uFEFF'));
            // innoupdate.log was never created in the agent folder, so the tool prints this
            // warning and still zips innocheck.log.
            Assert.Contains("Could not find file: " + Path.Combine(_install.Root, "agent", "innoupdate.log") + ", it will be skipped.", output);
        }

        [Fact]
        public void DatabaseItemsAreAnsweredByTheToolsMessageWhereNoSqlServerAnswers()
        {
            var (output, zip) = _install.Run("-T", "-C", "-u");

            // Splitting on the message gives one more piece than it has occurrences. For example,
            // three failures give four pieces, one for each of the three switches.
            Assert.Equal(3, output.Split(new[] { "Ouch, something unexpected happened:" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain(zip.Keys, name => name.EndsWith(".csv"));
        }

        [Fact]
        public void ItemsThatCannotBeScannedAreSkippedWithTheToolsWarning()
        {
            var config = Path.Combine(_install.Install, "connectionstring.config");
            File.Move(config, config + ".away");
            var withoutConnectionString = _install.Run("-T").Output;
            // The config is moved back before the next run and before any assertion, so later
            // tests still find it.
            File.Move(config + ".away", config);
            // The key exists here from the fixture; this overload throws if it is missing. It is
            // set again right after the run.
            Registry.LocalMachine.DeleteSubKeyTree(InstallFolder.InstallKey);
            var withoutInstallLocation = _install.Run("-s");
            InstallFolder.SetInstallDir(InstallFolder.InstallKey, _install.Install);

            Assert.Contains("'Table Statistics' could not be scanned. Could not make a proper connection to the database.", withoutConnectionString);
            Assert.Contains("Skipping parameter 'Service Logs'. Ralvorix was not found on this machine.", withoutInstallLocation.Output);
            // Without an install location nothing is gathered, and only the tool's own log is
            // zipped.
            Assert.Equal(new[] { "logs.log" }, withoutInstallLocation.Zip.Keys);
        }

        [Fact]
        public void EventViewerSaysWhereMonoHasNoEventLog()
        {
            var (output, zip) = _install.Run("-v");

            Assert.Contains("Gathering System event logs", output);
            // The printed output must name this type. Under Mono the tool reports it in place of
            // writing any event log to the zip.
            Assert.Contains("System.Diagnostics.Eventing.Reader.EventLogSession", output);
            Assert.DoesNotContain(zip.Keys, name => name.StartsWith("EventViewerLogs"));
        }
    }
}

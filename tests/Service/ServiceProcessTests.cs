/*
 * Runs the built service as a separate mono process and checks its start and stop from what it
 * writes to standard output and error. Start launches it in a chosen working folder and gathers
 * both streams into one shared StringBuilder. WaitFor polls that builder for a given text. The
 * tests then check the whole log and, after a normal run, the database file left in the folder.
 * Each test uses its own new temporary folder, so the two runs share no database.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using PrineMex.DL.Infrastructure;
using Xunit;

namespace Tests.Service
{
    /// <summary>
    /// The service as build/start-service.sh runs it: mono PrineMexService.exe from a folder whose
    /// data/ralvorix.sdf is the database of its config file.
    /// </summary>
    public class ServiceProcessTests
    {
        /// <summary>
        /// Starts the service but does not wait for it; the caller owns the returned process and
        /// must dispose it.
        /// </summary>
        private static Process Start(string folder, StringBuilder output)
        {
            // The executable is found two folders above the test's base directory; the working
            // folder passed in decides which files the service finds around it.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(root, "build", "Service", "bin", "PrineMexService.exe")}\"")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            var process = new Process { StartInfo = start };
            // Both handlers run on pool threads while the test reads the builder, so every append
            // and every read locks the same StringBuilder. At the end of a stream e.Data is null,
            // and AppendLine then adds only a line break.
            process.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.ErrorDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.Start();
            // Asynchronous reading can only begin after Start, and it drains both pipes so neither
            // fills up and blocks the service.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private static bool WaitFor(StringBuilder output, string text, int seconds)
        {
            // Checks the whole log every 200 ms until the text shows up or the time runs out; for
            // 60 seconds that is about 300 checks. The sleep sits in the loop's step, so the first
            // check happens at once.
            for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < seconds; Thread.Sleep(200))
            {
                lock (output)
                {
                    if (output.ToString().Contains(text))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        [Fact]
        public void StartRegistersThisServerSchedulesTheJobsAndStopsOnSigint()
        {
            string folder = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            // The new database goes to data/ralvorix.sdf under the working folder, where the
            // service looks for it.
            File.Move(ServiceDatabase.Create(), Path.Combine(folder, "data", "ralvorix.sdf"));
            var output = new StringBuilder();

            using (Process process = Start(folder, output))
            {
                try
                {
                    Assert.True(WaitFor(output, "Jobs scheduled", 60), output.ToString());
                    // kill -INT sends SIGINT, the same signal as Ctrl+C, and the test waits for
                    // kill itself to end before it waits on the service.
                    Process.Start("kill", "-INT " + process.Id).WaitForExit();
                    Assert.True(process.WaitForExit(30000), output.ToString());
                    Assert.True(process.ExitCode == 0, output.ToString());
                }
                finally
                {
                    // If an assertion fails while the service still runs, it is killed here so no
                    // service process outlives the test.
                    if (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }

            string log = output.ToString();
            Assert.Contains("Connected to database", log);
            Assert.Contains("Scheduled job IpMasterJob", log);
            Assert.Contains("Service stopped", log);
            Assert.DoesNotContain("ERROR", log);
            // DB.Instance is one object for the whole process, so pointing it at this test's file
            // also affects any later use of it in the same process.
            DB.Instance.ConnectionString = "Data Source=" + Path.Combine(folder, "data", "ralvorix.sdf");
            DB.Instance.IsSqlServer = false;
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // The service must have added exactly one server row under this machine's name.
                Assert.Equal(1, Convert.ToInt32(DB.Instance.ExecuteScalar(connection, $"SELECT COUNT(*) FROM tsysASServers WHERE Servername = '{Environment.MachineName}'")));
            }
        }

        [Fact]
        public void StartWithoutItsDatabaseTriesThreeTimesAMinuteApartAndEnds()
        {
            string folder = Path.Combine(Path.GetTempPath(), "service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var output = new StringBuilder();

            using (Process process = Start(folder, output))
            {
                // Waits up to five minutes, which leaves room for three connection attempts a
                // minute apart plus start-up.
                bool ended = process.WaitForExit(300000);
                if (!ended)
                {
                    process.Kill();
                }

                Assert.True(ended, output.ToString());
                // A stop for lack of a database still exits with code 0.
                Assert.Equal(0, process.ExitCode);
            }

            string log = output.ToString();
            Assert.Contains("Database connection failed (1)", log);
            Assert.Contains("Database connection failed (3)", log);
            Assert.Contains("Cannot connect to database, check your config file, service will be stopped", log);
            Assert.DoesNotContain("Jobs scheduled", log);
        }
    }
}

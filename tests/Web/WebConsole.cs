using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Tests.Web
{
    /// <summary>The one started site that every web test class shares (<c>[Collection("Web")]</c>).</summary>
    [Xunit.CollectionDefinition("Web")]
    public class WebCollection : Xunit.ICollectionFixture<WebConsole> { }

    /// <summary>
    /// The web console started as the README starts it (build/start-web.sh: nginx in front of fastcgi-mono-server4)
    /// on a database of its own made from db/.
    /// </summary>
    public sealed class WebConsole : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Home = Path.Combine(Path.GetTempPath(), "webconsole-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = 18000 + Process.GetCurrentProcess().Id % 1000;
        public string Database => Path.Combine(Home, "data", "ralvorix.sdf");
        private readonly Process host;

        public WebConsole()
        {
            Directory.CreateDirectory(Path.Combine(Home, "data"));
            Run("bash", "build/newdb.sh " + Database);
            // The scanning service registers this machine on its first start; the site waits for that.
            Sql.Execute(Database, "INSERT INTO tsysASServers (Servername, Version, Lastupdate) VALUES (@p0, '1', GETDATE())", Environment.MachineName);
            KnowledgeBase();
            var start = new ProcessStartInfo("bash", "build/start-web.sh") { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["PORT"] = Port.ToString();
            start.EnvironmentVariables["WEB_HOME"] = Home;
            host = Process.Start(start);
            Task<string> started = Task.Run(() => { string line; while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("web console:")) { } return line; });
            if (!started.Wait(TimeSpan.FromMinutes(3)) || started.Result == null) throw new Exception("The web console did not start.");
        }

        /// <summary>
        /// Knowledge base categories and an article (KnowledgebaseTests), written before the site starts: the site reads the
        /// categories from the database when they are first asked for and keeps them.
        /// </summary>
        private void KnowledgeBase()
        {
            Sql.Execute(Database, "INSERT INTO htblknowledgebasecategories (name, useraccess) VALUES (@p0, 1)", "Printers");
            Sql.Execute(Database, "INSERT INTO htblknowledgebasecategories (name, useraccess) VALUES (@p0, 0)", "Agents only");
            Sql.Execute(Database, "INSERT INTO htblknowledgebase (kbcatid, name, message, added) VALUES (1, @p0, @p1, GETDATE())", "Paper jam", "Open the tray");
        }

        public HttpClient NewClient()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            { BaseAddress = new Uri("http://127.0.0.1:" + Port + "/"), Timeout = TimeSpan.FromMinutes(3) };
        }

        /// <summary>Posts the login form as a browser does after typing the name and password and pressing the login button.</summary>
        public static HttpResponseMessage LogIn(HttpClient client, string name, string password)
        {
            string form = client.GetStringAsync("login.aspx").Result;
            return client.PostAsync("login.aspx", new FormUrlEncodedContent(new[]
            {
                Field(form, "__VIEWSTATE"), Field(form, "__EVENTVALIDATION"),
                new System.Collections.Generic.KeyValuePair<string, string>("NameTextBox", name),
                new System.Collections.Generic.KeyValuePair<string, string>("PasswordTextBox", password),
                new System.Collections.Generic.KeyValuePair<string, string>("LoginButton", "WINDOWS LOGIN")
            })).Result;
        }

        private static System.Collections.Generic.KeyValuePair<string, string> Field(string form, string name)
        {
            Match m = Regex.Match(form, "name=\"" + name + "\" id=\"" + name + "\" value=\"([^\"]*)\"");
            return new System.Collections.Generic.KeyValuePair<string, string>(name, WebUtility.HtmlDecode(m.Groups[1].Value));
        }

        public static void Run(string file, string arguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = Root, UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(file + " " + arguments + " failed.");
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Program.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public void Dispose()
        {
            // SIGTERM: the start script stops nginx and the fastcgi server itself
            using (Process kill = Process.Start("kill", "-TERM " + host.Id)) kill.WaitForExit();
            host.WaitForExit(30000);
            Directory.Delete(Home, true);
        }
    }
}

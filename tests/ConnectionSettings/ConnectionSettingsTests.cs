/*
 * These tests run the connection settings tool's own Main in this process against config files
 * written for each test, and drive its windows through their buttons. A test writes a config with
 * WriteConfig, or by hand, and passes RunTool a callback that branches on the type of each window.
 * It then reads the saved string back with ReadConnectionString or checks what the callback
 * recorded. RunTool runs Main on an STA thread and hooks Application.Idle so that each newly
 * opened form reaches the callback once. xUnit builds a new instance for each test, so the
 * constructor and Dispose give every test an empty folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Tests.ConnectionSettings
{
    /// <summary>
    /// Runs the tool's own Main in this process (under Xvfb) on config files made for the run in the folder
    /// where Main looks for them, and works its windows through their own buttons as each one is shown.
    /// </summary>
    public class ConnectionSettingsTests : IDisposable
    {
        // Joined as Main joins it: the runner's base folder has no closing separator.
        private static readonly string Uploads = AppDomain.CurrentDomain.BaseDirectory + "Uploads";

        /// <summary>
        /// Folder lies inside Uploads, so deleting Uploads in Dispose also removes every config and
        /// side file that a test wrote here.
        /// </summary>
        private static readonly string Folder = Path.Combine(Uploads, "RalvorixWebconsole", "wwwroot");

        public ConnectionSettingsTests()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            // The recursive delete removes the whole Uploads tree. NoConfigFileShowsNoFilesFound
            // relies on no config file being left by an earlier test.
            Directory.Delete(Uploads, true);
        }

        [Fact]
        public void AppServerFieldEditedInKeyPickerIsSavedToTheFile()
        {
            // The entry's string has three parts, so the field list should show three rows, and
            // row 0 is Data Source.
            string path = WriteConfig("LsAppServer.exe.config", "<add name=\"RalvorixWebConsole\" connectionString=\"Data Source=oldhost;Initial Catalog=Ralvorix;Integrated Security=True\" />");
            string[] shown = null;
            RunTool(window =>
            {
                if (window is ConnectionSettingsForm)
                {
                    ListView fields = Find<ListView>(window, "lvFields");
                    shown = fields.Items.Cast<ListViewItem>().Select(item => item.Text + "=" + item.SubItems[1].Text).ToArray();
                    // The first row must be selected before btnEditField is clicked, because the
                    // key picker opens on the selected field.
                    fields.Items[0].Selected = true;
                    // The test relies on this click returning only after the key picker has been
                    // answered in its branch below. btnSave is clicked next, and the file must
                    // already hold newhost.
                    Find<Button>(window, "btnEditField").PerformClick();
                    Find<Button>(window, "btnSave").PerformClick();
                    // Closing the main form ends Main's message loop, so the tool's thread
                    // finishes and RunTool's Join returns.
                    window.Close();
                }
                else if (window is KeyPickerDialog)
                {
                    Find<TextBox>(window, "txtValue").Text = "newhost";
                    Find<Button>(window, "btnSave").PerformClick();
                }
            });

            Assert.Equal(new[] { "Data Source=oldhost", "Initial Catalog=Ralvorix", "Integrated Security=True" }, shown);
            // Only the Data Source value changes: oldhost becomes newhost, and the other two parts
            // are written back unchanged and in their order.
            Assert.Equal("Data Source=newhost;Initial Catalog=Ralvorix;Integrated Security=True", ReadConnectionString(path));
        }

        [Fact]
        public void KeyPickerKeepsAValueThatWillNotConvertOut()
        {
            string path = WriteConfig("LsAppServer.exe.config", "<add name=\"RalvorixWebConsole\" connectionString=\"Data Source=dbhost;Connect Timeout=30\" />");
            List<string> seen = new List<string>();
            RunTool(window =>
            {
                if (window is ConnectionSettingsForm)
                {
                    // Row 1 is Connect Timeout=30, the second part of the string written above.
                    Find<ListView>(window, "lvFields").Items[1].Selected = true;
                    Find<Button>(window, "btnEditField").PerformClick();
                    Find<Button>(window, "btnSave").PerformClick();
                    window.Close();
                }
                else if (window is KeyPickerDialog)
                {
                    // "soon" is not a number, so the save is rejected with a message box. The else
                    // branch records that box's text before this click returns.
                    Find<TextBox>(window, "txtValue").Text = "soon";
                    Find<Button>(window, "btnSave").PerformClick();
                    // Visible is still true here when the rejected value left the key picker open
                    // for another try.
                    seen.Add(window.Visible ? "still open" : "closed");
                    Find<TextBox>(window, "txtValue").Text = "45";
                    Find<Button>(window, "btnSave").PerformClick();
                }
                else
                {
                    // Any other window in this test is the message box raised for "soon". Its
                    // caption is recorded, and closing it lets the rejected save return.
                    seen.Add(window.Text);
                    window.Close();
                }
            });

            // The order proves that the box came up during the first save click and that the
            // dialog stayed open afterwards.
            Assert.Equal(new[] { "Invalid input", "still open" }, seen);
            // The second value, 45, is accepted and replaces 30; Data Source is untouched.
            Assert.Equal("Data Source=dbhost;Connect Timeout=45", ReadConnectionString(path));
        }

        [Fact]
        public void ClassicLogonStringEditedInEntryDialogIsSavedToTheFile()
        {
            string path = WriteConfig("ClassicLogon.exe.config", "<add name=\"RalvorixWebConsole\" connectionString=\"Data Source=oldhost\" />");
            string key = null;
            RunTool(window =>
            {
                if (window is ConnectionSettingsForm)
                {
                    // btnEditString edits the whole string in an EntryDialog rather than one field
                    // through the key picker.
                    Find<Button>(window, "btnEditString").PerformClick();
                    Find<Button>(window, "btnSave").PerformClick();
                    window.Close();
                }
                else if (window is EntryDialog)
                {
                    key = Find<TextBox>(window, "txtKey").Text;
                    // The keywords and values are typed in another spelling. The assertion below
                    // expects server, database and pooling=false to be saved as Data Source,
                    // Initial Catalog and Pooling=False, so the tool rewrites the string before it
                    // saves.
                    Find<TextBox>(window, "txtValue").Text = "server=db2;database=Ralvorix;pooling=false";
                    Find<Button>(window, "btnSave").PerformClick();
                }
            });

            // The dialog's key box is filled with the name of the connection string entry.
            Assert.Equal("RalvorixWebConsole", key);
            Assert.Equal("Data Source=db2;Initial Catalog=Ralvorix;Pooling=False", ReadConnectionString(path));
        }

        [Fact]
        public void DecryptShowsTheFieldsReadThroughTheConfiguration()
        {
            // Mono decrypts no protected section (see README). A section kept in a file of its own is, like a protected
            // one, not in the config's text and can only be read through the configuration.
            File.WriteAllText(Path.Combine(Folder, "LsAppServer.exe.config"), "<configuration><connectionStrings configSource=\"strings.config\" /><appSettings /></configuration>");
            // The strings live only in this side file, which the main config names through
            // configSource. Fields can appear only if the tool reads them through the
            // configuration.
            File.WriteAllText(Path.Combine(Folder, "strings.config"), "<connectionStrings><add name=\"RalvorixWebConsole\" connectionString=\"Data Source=dbhost;User ID=sa\" /></connectionStrings>");
            string[] shown = null;
            // With "DECRYPT" as its argument, the callback expects the first window to hold
            // lvFields. It records the rows and closes that window without checking its type.
            RunTool(window =>
            {
                shown = Find<ListView>(window, "lvFields").Items.Cast<ListViewItem>().Select(item => item.Text + "=" + item.SubItems[1].Text).ToArray();
                window.Close();
            }, "DECRYPT");

            Assert.Equal(new[] { "Data Source=dbhost", "User ID=sa" }, shown);
        }

        [Fact]
        public void NoConfigFileShowsNoFilesFound()
        {
            // With the folder left empty, Main shows a message box instead of the form, and the
            // box names both config files that it looks for.
            Assert.StartsWith("No files found: 'LsAppServer.exe.config' or 'ClassicLogon.exe.config'", RunToolForMessage());
        }

        [Fact]
        public void ConfigWithoutTheEntryShowsItsMessage()
        {
            // The file holds an entry named Other, so the RalvorixWebConsole entry that the tool
            // wants is missing.
            WriteConfig("LsAppServer.exe.config", "<add name=\"Other\" connectionString=\"Data Source=dbhost\" />");

            Assert.StartsWith("Current RalvorixWebConsole SQL connection (in 'Configuration/ConnectionStrings') is missing from LsAppServer.exe.config", RunToolForMessage());
        }

        private static string WriteConfig(string name, string connectionStrings)
        {
            string path = Path.Combine(Folder, name);
            // The given add element is placed inside connectionStrings, next to an empty
            // appSettings, in an otherwise fixed config file.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <connectionStrings>\n    " + connectionStrings + "\n  </connectionStrings>\n  <appSettings />\n</configuration>\n");
            return path;
        }

        private static string ReadConnectionString(string path)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(path);
            // If no add element carries that name, SelectSingleNode gives null and the Value
            // access throws, which fails the test.
            return xmlDocument.SelectSingleNode("/configuration/connectionStrings/add[@name='RalvorixWebConsole']/@connectionString").Value;
        }

        private static T Find<T>(Form window, string name)
            where T : Control
        {
            // The search covers nested containers as well. Single throws if the name is absent or
            // used twice, and the cast throws if the control has another type.
            return (T)window.Controls.Find(name, true).Single();
        }

        /// <summary>Runs Main and answers the text of the one message box that it shows.</summary>
        private static string RunToolForMessage()
        {
            string text = null;
            RunTool(window =>
            {
                // The private msgbox_text field is read from the first window shown, which is
                // taken to be the message box. If that window type has no such field, GetField
                // gives null and the GetValue call throws, so RunTool records a failure.
                text = (string)window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                window.Close();
            });
            return text;
        }

        /// <summary>
        /// Runs the tool's Main on a thread of its own; each window that it shows is handed once to
        /// <paramref name="onWindow"/> when the window waits for the user. A failure there closes every window.
        /// </summary>
        private static void RunTool(Action<Form> onWindow, params string[] args)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                // HashSet.Add gives false for a form that is already present, so Where(seen.Add)
                // hands over only forms that have not been seen before.
                HashSet<Form> seen = new HashSet<Form>();
                // The tests rely on Idle being raised inside a modal dialog's loop as well. That
                // is how a dialog opened by a click inside a callback reaches the callback while
                // that click is still running.
                EventHandler idle = (sender, e) =>
                {
                    // ToArray takes a snapshot, because callbacks close forms and that changes
                    // OpenForms while the loop runs.
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(seen.Add).ToArray())
                    {
                        try
                        {
                            onWindow(window);
                        }
                        catch (Exception ex)
                        {
                            // Only the first exception is kept. Closing every form lets Main
                            // return, so the thread ends rather than running to the 60 second
                            // limit.
                            failure = failure ?? ex;
                            Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Close());
                        }
                    }
                };
                Application.Idle += idle;
                // The entry point of the assembly that holds ConnectionSettingsForm is the tool's
                // Main. The args array is passed as its single argument.
                typeof(ConnectionSettingsForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
                Application.Idle -= idle;
            });
            // WinForms windows and their message loops need a single-threaded apartment, so this
            // must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the tool did not end");
            // A callback failure is reported only after the thread has ended, because an exception
            // on that thread would not reach xUnit.
            Assert.Null(failure);
        }
    }
}

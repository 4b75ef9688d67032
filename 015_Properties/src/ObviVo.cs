/*
 * Runs a single-instance desktop tool that looks for two config files in a fixed subfolder beside
 * the executable. It checks each file it finds, then opens ConnectionSettingsForm with the paths,
 * the raw XML text of each checked file, and a flag. A failed check shows its own message and
 * throws AbortException, which Main catches to exit quietly. Other exceptions are shown in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Signals that an error has already been shown, so Main exits without a second message.
/// </summary>
public sealed class AbortException : System.Exception
{
	public AbortException()
	{
	}
}
internal static class Program
{
	[System.STAThread]
	private static void Main(string[] args)
	{
		// The count includes this process, so more than one means another copy is running.
		if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
		{
			return;
		}

		string xmlFullname;
		string xmlFullname2;
		string xmlFullname3;
		string xmlFullname4;

		// True when any argument equals "decrypt", ignoring case; it is only passed on to the
		// form.
		bool flag = System.Linq.Enumerable.Contains(args, "decrypt", System.StringComparer.InvariantCultureIgnoreCase);

		// Both calls come before any window opens; SetCompatibleTextRenderingDefault throws once a
		// window exists.
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

		xmlFullname = FindConfigFile("LsAppServer.exe.config");
		xmlFullname2 = FindConfigFile("ClassicLogon.exe.config");

		// This is an error only when both files are missing; one file is enough to continue.
		if (string.IsNullOrEmpty(xmlFullname) && string.IsNullOrEmpty(xmlFullname2))
		{
			System.Windows.Forms.MessageBox.Show("No files found: 'LsAppServer.exe.config' or 'ClassicLogon.exe.config'" + Environment.NewLine + Environment.NewLine + "Copy this executable in your Ralvorix installation folder and try again.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			return;
		}

		xmlFullname3 = null;
		xmlFullname4 = null;
		try
		{
			if (xmlFullname != null)
			{
				xmlFullname3 = ReadConfig(xmlFullname, isAppServer: true);
			}
			if (xmlFullname2 != null)
			{
				xmlFullname4 = ReadConfig(xmlFullname2, isAppServer: false);
			}
			// ReadConfig either returns text or throws, so this holds whenever at least one file
			// was found.
			if (xmlFullname3 != null || xmlFullname4 != null)
			{
				System.Windows.Forms.Application.Run(new ConnectionSettingsForm(xmlFullname, xmlFullname2, xmlFullname3, xmlFullname4, flag));
			}
			return;
		}
		catch (AbortException)
		{
			return;
		}
		catch (System.Exception ex2)
		{
			System.Windows.Forms.MessageBox.Show(ex2.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			return;
		}
	}

	/// <summary>
	/// Returns the raw file text after three checks: the RalvorixWebConsole connection string is
	/// readable, a root named configuration exists in any case, and it has connectionStrings and
	/// appSettings children.
	/// </summary>
	private static string ReadConfig(string xmlFullname, bool isAppServer)
	{
		System.Collections.Generic.List<string> list;
		XmlDocument xmlDocument = new XmlDocument();
		string text;
		bool flag;
		string name;
		XmlNodeList childNodes;
		bool flag2;
		bool flag3;
		try
		{
			// Any exception while opening the file or reading the RalvorixWebConsole entry aborts
			// the run.
			_ = ConnectionSettingsForm.OpenExeConfig(xmlFullname).ConnectionStrings.ConnectionStrings["RalvorixWebConsole"].ConnectionString;
		}
		catch (System.Exception)
		{
			string type = (isAppServer ? "LsAppServer.exe.config (ls71x64)" : "ClassicLogon.exe.config");
			System.Windows.Forms.MessageBox.Show("Current RalvorixWebConsole SQL connection (in 'Configuration/ConnectionStrings') is missing from " + type + ",\nmaybe the file is not valid." + Environment.NewLine + "Try find this file in your %ProgramFiles%/Ralvorix Folder.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			throw new AbortException();
		}
		text = System.IO.File.ReadAllText(xmlFullname);
		xmlDocument.LoadXml(text);
		flag = false;
		name = string.Empty;
		System.Xml.XmlNodeList childNodes2 = xmlDocument.ChildNodes;
		foreach (System.Xml.XmlNode item in childNodes2)
		{
			// name keeps the original spelling, so the case-sensitive SelectSingleNode below finds
			// the node.
			if (item.Name.ToLower().Equals("configuration"))
			{
				flag = true;
				name = item.Name;
			}
		}
		if (!flag)
		{
			System.Windows.Forms.MessageBox.Show("Current config file has an invalid Configuration/ root node, the file could be obfuscated, try find a non obfuscated config in LsAppServer/ClassicLogon installation folders.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			throw new AbortException();
		}
		list = new System.Collections.Generic.List<string>();
		System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(name);
		childNodes = xmlNode?.ChildNodes;
		if (childNodes != null)
		{
			flag2 = false;
			flag3 = false;
			foreach (System.Xml.XmlNode item2 in childNodes)
			{
				if (item2.Name.ToLower().Equals("connectionstrings"))
				{
					flag2 = true;
				}
				if (item2.Name.ToLower().Equals("appsettings"))
				{
					flag3 = true;
				}
			}
			// Example: a root with only appSettings adds connectionstrings, so the message lists
			// "connectionstrings".
			if (!flag2)
			{
				list.Add("connectionstrings");
			}
			if (!flag3)
			{
				list.Add("appsettings");
			}
		}
		if (Validation.Any(list))
		{
			System.Windows.Forms.MessageBox.Show("Current config should be changed, some nodes are missing: " + string.Join(", ", list) + ",\nthe file could be obfuscated, try find a non obfuscated config in LsAppServer/ClassicLogon installation folders.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			throw new AbortException();
		}
		return text;
	}

	private static string FindConfigFile(string file)
	{
		// BaseDirectory ends with a separator, so the relative folder is appended directly.
		string result = System.AppDomain.CurrentDomain.BaseDirectory + "Uploads\\RalvorixWebconsole\\wwwroot\\" + file;
		if (System.IO.File.Exists(result))
		{
			return result;
		}

		return null;
	}
}

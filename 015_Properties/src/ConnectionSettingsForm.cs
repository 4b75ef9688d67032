/*
 * Shows and edits the RalvorixWebConsole connection string of up to two config files. The
 * constructor parses the string of each file whose text is given into a
 * SqlConnectionStringBuilder, keyed by its path, and adds the path to the combo box. Selecting a
 * path lists that builder's set fields. The edit buttons change the selected builder in memory
 * through a dialog. Save writes only the selected builder back into its file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Represents the main window, which shows the fields of the RalvorixWebConsole connection string
/// of each config file found, lets the user edit them and saves the string back into the file.
/// </summary>
public sealed partial class ConnectionSettingsForm : Form
{
    /// <summary>
    /// The name of the connectionStrings entry that is read from and written to each file.
    /// </summary>
    private const string ConnectionName = "RalvorixWebConsole";

    /// <summary>
    /// When true, the string is read through the Configuration API, which decrypts a protected
    /// section; otherwise it is taken from the raw XML text.
    /// </summary>
    private readonly bool decrypt;

    /// <summary>
    /// Keyed by the same path string the combo box holds, so GetSelectedBuilder can find a builder
    /// from SelectedItem.ToString().
    /// </summary>
    private readonly Dictionary<string, SqlConnectionStringBuilder> builders = new Dictionary<string, SqlConnectionStringBuilder>();

    /// <summary>
    /// Maps each key name of SqlConnectionStringBuilder to itself; handed to KeyPickerDialog as its
    /// list of keys.
    /// </summary>
    private readonly Dictionary<string, string> keys = new Dictionary<string, string>();

    public ConnectionSettingsForm(string appServerConfig, string classicLogonConfig, string appServerValue, string classicLogonValue, bool decrypt)
    {
        this.InitializeComponent();
        this.decrypt = decrypt;

        foreach (string key in new SqlConnectionStringBuilder().Keys)
        {
            this.keys[key] = key;
        }

        // The app server file is added first, so index 0 is that file whenever its text is
        // present.
        this.AddConfig(appServerConfig, appServerValue);
        this.AddConfig(classicLogonConfig, classicLogonValue);
        // Setting the index raises SelectedIndexChanged, which fills the list for the first file
        // added.
        this.CboConfig.SelectedIndex = 0;
    }

    public static Configuration OpenExeConfig(string path)
    {
        // Maps any path as an exe config file, apart from this program's own configuration.
        ExeConfigurationFileMap map = new ExeConfigurationFileMap();
        map.ExeConfigFilename = path;
        return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
    }

    private void AddConfig(string path, string text)
    {
        // A null text skips the file: it gets no builder and no combo entry.
        if (text == null)
        {
            return;
        }

        this.builders[path] = new SqlConnectionStringBuilder(this.ReadConnectionString(path, text));
        this.CboConfig.Items.Add(path);
    }

    /// <summary>
    /// Reads the connection string from the file's text as it stands, or, when decrypting, through
    /// the configuration, which decrypts a protected section.
    /// </summary>
    private string ReadConnectionString(string path, string text)
    {
        if (this.decrypt)
        {
            return OpenExeConfig(path).ConnectionStrings.ConnectionStrings[ConnectionName].ConnectionString;
        }

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(text);
        // Matches only a connectionStrings element directly under the root, e.g.
        // <configuration><connectionStrings><add name="RalvorixWebConsole"
        // connectionString="..."/>, and selects its connectionString attribute.
        XmlNode node = xmlDocument.SelectSingleNode("/*/connectionStrings/add[@name='" + ConnectionName + "']/@connectionString");
        // A missing entry yields an empty string, which gives a builder with no fields set.
        return node == null ? string.Empty : node.Value;
    }

    private SqlConnectionStringBuilder GetSelectedBuilder()
    {
        return this.builders[this.CboConfig.SelectedItem.ToString()];
    }

    private void ShowFields()
    {
        SqlConnectionStringBuilder builder = this.GetSelectedBuilder();
        // The list is rebuilt from scratch after every change to the builder.
        this.LvFields.Items.Clear();
        foreach (string key in builder.Keys)
        {
            // Only the fields that the connection string holds, not the builder's defaults.
            if (builder.ShouldSerialize(key))
            {
                this.LvFields.Items.Add(new ListViewItem(new string[] { key, Convert.ToString(builder[key]) }));
            }
        }
    }

    private void CboConfigSelectedIndexChanged(object sender, EventArgs e)
    {
        this.ShowFields();
    }

    private void BtnEditFieldClick(object sender, EventArgs e)
    {
        // A double-click with no row selected does nothing.
        if (this.LvFields.SelectedItems.Count == 0)
        {
            return;
        }

        string key = this.LvFields.SelectedItems[0].Text;
        SqlConnectionStringBuilder builder = this.GetSelectedBuilder();
        using (KeyPickerDialog dialog = new KeyPickerDialog(this.keys))
        {
            dialog.SetSelection(key, Convert.ToString(builder[key]), true);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Writes through the builder's indexer, which updates its ConnectionString; the
                // list is then redrawn.
                builder[key] = dialog.ReadSetting(key);
                this.ShowFields();
            }
        }
    }

    private void BtnEditStringClick(object sender, EventArgs e)
    {
        SqlConnectionStringBuilder builder = this.GetSelectedBuilder();
        using (EntryDialog dialog = new EntryDialog())
        {
            // The whole connection string is offered for editing; GetPassword returns the edited
            // text.
            dialog.SetCredentials(ConnectionName, builder.ConnectionString, true);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Assigning ConnectionString replaces every key at once with those parsed from the
                // new text.
                builder.ConnectionString = dialog.GetPassword();
                this.ShowFields();
            }
        }
    }

    private void BtnSaveClick(object sender, EventArgs e)
    {
        // The file is reopened at save time. Only the selected file is written, so edits made to
        // the other file stay in memory until it is selected and saved.
        Configuration configuration = OpenExeConfig(this.CboConfig.SelectedItem.ToString());
        configuration.ConnectionStrings.ConnectionStrings[ConnectionName].ConnectionString = this.GetSelectedBuilder().ConnectionString;
        // Modified mode writes only the settings that changed.
        configuration.Save(ConfigurationSaveMode.Modified);
    }
}

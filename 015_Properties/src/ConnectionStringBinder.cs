using System;
using System.Data.SqlClient;
using System.Windows.Forms;

/// <summary>
/// A <see cref="FieldBinder"/> for the
/// <see cref="SqlConnectionStringBuilder"/>.
/// </summary>
public sealed class ConnectionStringBinder : FieldBinder
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ConnectionStringBinder"/> class.
    /// </summary>
    /// <param name="connectionTypeControl">A <see cref="ComboBox"/> from
    /// a windows form which allows the user to select an element to set the value on.
    /// </param>
    /// <param name="boolCheckControl">A <see cref="CheckBox"/> from
    /// a windows form which tests bool values.
    /// </param>
    /// <param name="textBox">A <see cref="TextBox"/> from
    /// a windows form which allows the user to enter a value.
    /// </param>
    public ConnectionStringBinder(ComboBox connectionTypeControl, CheckBox boolCheckControl, TextBox textBox)
        : base(connectionTypeControl, boolCheckControl, textBox)
    {
    }

    /// <summary>
    /// Shows the appropriate control corresponding to the type given.
    /// </summary>
    /// <param name="key">The key for the simple connection string of type <see cref="SqlConnectionStringBuilder"/>.</param>
    public override void ShowControlsFor(string key)
    {
        // A fresh builder holds only defaults, and the runtime type of the keyword's default picks
        // the editor. The builder throws for a keyword it does not support.
        SqlConnectionStringBuilder sqcsb = new SqlConnectionStringBuilder();

        if (sqcsb[key] is bool)
        {
			// The flags pick the text box, checkbox and list, in that order, matching the controls
			// GetValue reads.
			this.ShowControl(false, true, false);
        }
        else if (sqcsb[key] is ApplicationIntent)
        {
			this.ShowControl(false, false, true);
            this.FillApplicationIntentValues();
            return;
        }
        else if (sqcsb[key] is PoolBlockingPeriod)
        {
			this.ShowControl(false, false, true);
            this.FillPoolBlockingPeriodValues();
        }
        else if (key.Equals(StringTable.GetString(422608650)))
        {
			this.ShowControl(false, false, true);
            this.FillNetworkLibraryValues();
        }
        else
        {
            this.ShowControl(true, false, false);
        }
    }

    /// <summary>
    /// Checks the value entered in the controls by applying it to a <see cref="SqlConnectionStringBuilder"/>.
    /// </summary>
    /// <param name="key">The key for the simple connection string of type <see cref="SqlConnectionStringBuilder"/>.</param>
    public override void SetValue(string key)
    {
        // The builder is discarded. Add is used only so that text which will not convert to the
        // keyword's type throws, and KeyPickerDialog reports that exception.
        SqlConnectionStringBuilder sqcsb = new SqlConnectionStringBuilder();

        string s = this.GetValue(key);
        sqcsb.Add(key, s);
    }

    /// <summary>
    /// Gets the value of the simple connection string based on the control associates with <see cref="FieldBinder.ConnectionTypeControl"/>.
    /// </summary>
    /// <param name="key">The key for the simple connection string of type <see cref="SqlConnectionStringBuilder"/>.</param>
    /// <returns>The value of the simple connection string.</returns>
    public override string GetValue(string key)
    {
        string val = string.Empty;

        SqlConnectionStringBuilder sqcsb = new SqlConnectionStringBuilder();

        // An empty string means nothing usable was chosen, and callers treat it as a missing
        // value.
        if (sqcsb[key] != null && (sqcsb[key] is bool))
        {
            // Gives "True" or "False".
            val = this.BoolCheckControl.Checked.ToString();
        }
        else if (sqcsb[key] != null && (sqcsb[key] is ApplicationIntent))
        {
            if (this.ConnectionTypeControl.SelectedItem != null)
            {
                val = this.ConnectionTypeControl.SelectedItem.ToString();
            }
        }
        else if (sqcsb[key] != null && (sqcsb[key] is PoolBlockingPeriod))
        {
            if (this.ConnectionTypeControl.SelectedItem != null)
            {
                val = this.ConnectionTypeControl.SelectedItem.ToString();
            }
        }
        else if (key.Equals(StringTable.GetString(422608650)))
        {
            if (this.ConnectionTypeControl.SelectedItem != null)
            {
                val = this.ConnectionTypeControl.SelectedItem.ToString();
            }
        }
        else
        {
            // Returned untrimmed, unlike the text in EntryDialog.
            val = this.TextBox.Text;
        }

        return val;
    }

    /// <summary>
    /// Sets the key and the value of the simple connection string based on the calling method.
    /// </summary>
    /// <param name="key">The key for the simple connection string of type <see cref="SqlConnectionStringBuilder"/>.</param>
    /// <param name="value">The value of the simple connection string.</param>
    public override void WriteValue(string key, string value)
    {
        SqlConnectionStringBuilder sqcsb = new SqlConnectionStringBuilder();

        if (sqcsb[key] is bool)
        {
            this.ShowControl(false, true, false);
            // Convert.ToBoolean accepts "True" or "False" in any case and throws FormatException
            // on other text; null gives false.
            this.BoolCheckControl.Checked = Convert.ToBoolean(value);
        }
        else if (sqcsb[key] is ApplicationIntent)
        {
            this.ShowControl(false, false, true);
            // Filling clears the list, so the selection must be set after it. It can only match an
            // item the fill added.
            this.FillApplicationIntentValues();
            this.ConnectionTypeControl.SelectedItem = value;
        }
        else if (sqcsb[key] is PoolBlockingPeriod)
        {
            this.ShowControl(false, false, true);
            this.FillPoolBlockingPeriodValues();
            this.ConnectionTypeControl.SelectedItem = value;
        }
        else if (key.Equals(StringTable.GetString(422608650)))
        {
            this.ShowControl(false, false, true);
            this.FillNetworkLibraryValues();
            this.ConnectionTypeControl.SelectedItem = value;
        }
        else
        {
            this.ShowControl(true, false, false);
            this.TextBox.Text = value;
        }
    }

    private void FillApplicationIntentValues()
    {
        // Cleared first so switching keys never leaves the previous key's choices in the list.
        this.ConnectionTypeControl.Items.Clear();

		this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608656));
		this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608673));
    }

    private void FillPoolBlockingPeriodValues()
    {
        this.ConnectionTypeControl.Items.Clear();

        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608689));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608707));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608732));
    }

    private void FillNetworkLibraryValues()
    {
        this.ConnectionTypeControl.Items.Clear();

        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608751));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608764));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608781));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608794));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608811));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608824));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608841));
        this.ConnectionTypeControl.Items.Add(StringTable.GetString(422608838));
    }
}

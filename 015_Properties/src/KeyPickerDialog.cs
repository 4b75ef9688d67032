/*
 * A form that lets the user pick a connection-string key from a drop-down filled with the
 * dictionary's values, then edit its value through a FieldBinder that switches between a text box,
 * a check box and a second combo box depending on that key. Choosing a key calls ShowControlsFor,
 * and SetSelection preloads a key and value. Save reads the value back through the binder, checks
 * two keys against numeric minimums, then lets the binder apply it, ending with OK only if that
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Represents a dialogue which behaves according to the type selected
/// from a combox control.
/// </summary>
public sealed partial class KeyPickerDialog : Form
{
    /// <summary>
    /// Built after InitializeComponent, because the binder needs the value controls to exist
    /// already.
    /// </summary>
    private readonly FieldBinder adapter;

    private readonly string messageBoxTitle = "Invalid input";

    public KeyPickerDialog(Dictionary<string, string> dictionary, bool firstShow = false)
    {
        this.InitializeComponent();

        foreach (KeyValuePair<string, string> pair in dictionary)
        {
            this.CboType.Items.Add(pair.Value);
        }

        if (firstShow)
        {
            this.btnSave.Text = StringTable.GetString(422597645);
        }

        this.adapter = new ConnectionStringBinder(
            this.CboConnectionType, this.ChkConnectionType, this.TxtValue);
        // Until a key is chosen, only the free-text box is shown.
        this.adapter.ShowControl(true, false, false);
    }

    public string GetSelectedServer()
    {
        if (this.CboType.SelectedItem == null)
        {
            return string.Empty;
        }

        return this.CboType.SelectedItem.ToString();
    }

    public string ReadSetting(string key)
    {
        return this.adapter.GetValue(key);
    }

    public void SetSelection(string key, string value, bool isKeyLocked)
    {
        if (isKeyLocked)
        {
            this.CboType.Enabled = false;
        }

        // FindString matches by prefix and returns -1 when nothing matches, which clears the
        // selection. Setting the index raises SelectedIndexChanged, and WriteValue then shows and
        // fills the right control for the key.
        this.CboType.SelectedIndex = this.CboType.FindString(key);

        this.adapter.WriteValue(key, value);
    }

    /// <summary>
    /// Validates data in the form and associated controls.
    /// </summary>
    private void BtnSaveClick(object sender, EventArgs e)
    {
        string key = this.GetSelectedServer();

        if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(this.ReadSetting(key)))
        {
            MessageBox.Show(
                this,
                "You must enter a key name and a value for the connection string",
                this.messageBoxTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            // None keeps the dialog open so the user can correct the input.
            this.DialogResult = DialogResult.None;
            return;
        }

        string infoSchemaDB = StringTable.GetString(422597881);

        if (key.Equals(StringTable.GetString(422597915)))
        {
            string connectionTimeout = this.ReadSetting(key);
            // Inclusive check: "150" passes, while "149" or any non-number shows the message and
            // fails.
            if (!this.IsValueInRange(connectionTimeout, 150, string.Format(StringTable.GetString(422597935), key, infoSchemaDB, 150), true))
            {
                return;
            }
        }
        else if (key.Equals(StringTable.GetString(422597936)))
        {
            string connectRetryInterval = this.ReadSetting(key);
            // Exclusive check: "151" fails and "152" passes.
            if (!this.IsValueInRange(
                connectRetryInterval, 151, string.Format(StringTable.GetString(422597935), key, infoSchemaDB, 151), false))
            {
                return;
            }
        }

        try
        {
            // The binder applies the value to a new builder, so a value it rejects throws and is
            // reported below instead of closing the dialog.
            this.adapter.SetValue(key);
            this.DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, "There was a problem setting the connection property on the selected item:\r\n" + ex.Message, this.messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.DialogResult = DialogResult.None;
        }
    }

    private bool IsValueInRange(string value, int toCompare, string errorMessage, bool inclusive)
    {
        int intVal;
        if (int.TryParse(value, out intVal))
        {
            // A parse failure skips this test and falls through to the error message.
            if ((inclusive && intVal >= toCompare) || (!inclusive && intVal > toCompare))
            {
                return true;
            }
        }

        MessageBox.Show(this, errorMessage, this.messageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.DialogResult = DialogResult.None;
        return false;
    }

    private void CboTypeSelectedIndexChanged(object sender, EventArgs e)
    {
        this.adapter.ShowControlsFor(this.GetSelectedServer());
    }
}

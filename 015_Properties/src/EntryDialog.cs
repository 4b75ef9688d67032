using System;
using System.Windows.Forms;

/// <summary>
/// Represents a dialogue that lets a user enter a key and a value
/// for a connection string.
/// </summary>
public sealed partial class EntryDialog : Form
{
    public EntryDialog(bool firstShow = false)
    {
        this.InitializeComponent();
        // A first showing relabels the save button with a text from StringTable.
        if (firstShow)
        {
            this.btnSave.Text = StringTable.GetString(422597645);
        }
    }

    public string GetUserName()
    {
        return this.TxtKey.Text.Trim();
    }

    public string GetPassword()
    {
        return this.TxtValue.Text.Trim();
    }

    public void SetCredentials(string key, string value, bool isKeyLocked)
    {
        // Locking only disables the key box; nothing in this dialog enables it again.
        if (isKeyLocked)
        {
            this.TxtKey.Enabled = false;
        }

        this.TxtKey.Text = key;
        this.TxtValue.Text = value;
    }

    /// <summary>
    /// Validates data in the form and associated controls.
    /// </summary>
    private void BtnSaveClick(object sender, EventArgs e)
    {
        // Both values are trimmed, so text made only of spaces counts as empty and is refused.
        if (string.IsNullOrEmpty(this.GetUserName()) || string.IsNullOrEmpty(this.GetPassword()))
        {
            MessageBox.Show(
                this,
                "You must enter a key name and a value for the connection string",
                "Invalid input",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            // None keeps the modal dialog open so the user can correct the input.
            this.DialogResult = DialogResult.None;
            return;
        }

        this.DialogResult = DialogResult.OK;
    }
}

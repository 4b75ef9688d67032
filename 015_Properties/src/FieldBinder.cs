using System.Windows.Forms;

/// <summary>
/// Binds the value of one field to the controls of a form: a <see cref="ComboBox"/>
/// for a list of values, a <see cref="CheckBox"/> for bool values and a
/// <see cref="TextBox"/> for any other value.
/// </summary>
public abstract class FieldBinder
{
    protected FieldBinder(ComboBox connectionTypeControl, CheckBox boolCheckControl, TextBox textBox)
    {
        this.ConnectionTypeControl = connectionTypeControl;
        this.BoolCheckControl = boolCheckControl;
        this.TextBox = textBox;
    }

    public ComboBox ConnectionTypeControl { get; }

    public CheckBox BoolCheckControl { get; }

    public TextBox TextBox { get; }

    /// <summary>
    /// Shows the text box, the checkbox and the list, in that order, as the flags say.
    /// </summary>
    public void ShowControl(bool showTextBox, bool showCheckBox, bool showList)
    {
        this.TextBox.Visible = showTextBox;
        this.BoolCheckControl.Visible = showCheckBox;
        this.ConnectionTypeControl.Visible = showList;
    }

    public abstract void ShowControlsFor(string key);

    public abstract void SetValue(string key);

    public abstract string GetValue(string key);

    public abstract void WriteValue(string key, string value);
}

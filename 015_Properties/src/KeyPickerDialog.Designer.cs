using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class KeyPickerDialog
{
    private IContainer components;

    private Label keyLabel;

    private Label valueLabel;

    private TextBox TxtValue;

    private Button btnSave;

    private ComboBox CboType;

    private CheckBox ChkConnectionType;

    private ComboBox CboConnectionType;
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(KeyPickerDialog));
        this.keyLabel = new Label();
        this.valueLabel = new Label();
        this.TxtValue = new TextBox();
        this.btnSave = new Button();
        this.CboType = new ComboBox();
        this.ChkConnectionType = new CheckBox();
        this.CboConnectionType = new ComboBox();
        this.SuspendLayout();
        this.keyLabel.AutoSize = true;
        this.keyLabel.Location = new Point(13, 13);
        this.keyLabel.Name = "keyLabel";
        this.keyLabel.Size = new Size(25, 13);
        this.keyLabel.TabIndex = 1;
        this.keyLabel.Text = "Key:";
        this.valueLabel.AutoSize = true;
        this.valueLabel.Location = new Point(13, 55);
        this.valueLabel.Name = "valueLabel";
        this.valueLabel.Size = new Size(34, 13);
        this.valueLabel.TabIndex = 3;
        this.valueLabel.Text = "Value";
        this.TxtValue.Location = new Point(66, 52);
        this.TxtValue.Name = "txtValue";
        this.TxtValue.Size = new Size(221, 20);
        this.TxtValue.TabIndex = 2;
        this.btnSave.Location = new Point(312, 50);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new Size(75, 23);
        this.btnSave.TabIndex = 4;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
        this.CboType.BackColor = SystemColors.ButtonHighlight;
        this.CboType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CboType.FormattingEnabled = true;
        this.CboType.Location = new Point(66, 9);
        this.CboType.Name = "cboKeys";
        this.CboType.Size = new Size(221, 21);
        this.CboType.TabIndex = 5;
        this.CboType.SelectedIndexChanged += new System.EventHandler(this.CboTypeSelectedIndexChanged);
        this.ChkConnectionType.AutoSize = true;
        this.ChkConnectionType.Location = new Point(66, 55);
        this.ChkConnectionType.Name = "chkBool";
        this.ChkConnectionType.Size = new Size(15, 14);
        this.ChkConnectionType.TabIndex = 6;
        this.ChkConnectionType.UseVisualStyleBackColor = true;
        this.CboConnectionType.FormattingEnabled = true;
        this.CboConnectionType.Location = new Point(66, 52);
        this.CboConnectionType.Name = "cboConnectionType";
        this.CboConnectionType.Size = new Size(221, 21);
        this.CboConnectionType.TabIndex = 7;
        this.AcceptButton = this.btnSave;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.ButtonHighlight;
        this.ClientSize = new Size(393, 80);
        this.Controls.Add(this.CboConnectionType);
        this.Controls.Add(this.ChkConnectionType);
        this.Controls.Add(this.CboType);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.valueLabel);
        this.Controls.Add(this.TxtValue);
        this.Controls.Add(this.keyLabel);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SimpleConnectionStringForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Connection String Editor";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

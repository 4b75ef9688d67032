using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class EntryDialog
{
    private IContainer components;

    private TextBox TxtKey;

    private Label keyLabel;

    private Label valueLabel;

    private TextBox TxtValue;

    private Button btnSave;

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryDialog));
        this.TxtKey = new TextBox();
        this.keyLabel = new Label();
        this.valueLabel = new Label();
        this.TxtValue = new TextBox();
        this.btnSave = new Button();
        this.SuspendLayout();
        this.TxtKey.Location = new Point(66, 10);
        this.TxtKey.Name = "txtKey";
        this.TxtKey.Size = new Size(221, 20);
        this.TxtKey.TabIndex = 0;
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
        this.AcceptButton = this.btnSave;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.ButtonHighlight;
        this.ClientSize = new Size(393, 80);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.valueLabel);
        this.Controls.Add(this.TxtValue);
        this.Controls.Add(this.keyLabel);
        this.Controls.Add(this.TxtKey);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConnectionForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Connection String Editor";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

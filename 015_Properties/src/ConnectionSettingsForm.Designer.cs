using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ConnectionSettingsForm
{
    private IContainer components;

    private Label configLabel;

    private ComboBox CboConfig;

    private ListView LvFields;

    private ColumnHeader keyColumn;

    private ColumnHeader valueColumn;

    private Button btnEditField;

    private Button btnEditString;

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
        this.configLabel = new Label();
        this.CboConfig = new ComboBox();
        this.LvFields = new ListView();
        this.keyColumn = new ColumnHeader();
        this.valueColumn = new ColumnHeader();
        this.btnEditField = new Button();
        this.btnEditString = new Button();
        this.btnSave = new Button();
        this.SuspendLayout();
        this.configLabel.AutoSize = true;
        this.configLabel.Location = new Point(13, 13);
        this.configLabel.Name = "configLabel";
        this.configLabel.Size = new Size(40, 13);
        this.configLabel.TabIndex = 0;
        this.configLabel.Text = "File:";
        this.CboConfig.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CboConfig.FormattingEnabled = true;
        this.CboConfig.Location = new Point(66, 9);
        this.CboConfig.Name = "cboConfig";
        this.CboConfig.Size = new Size(471, 21);
        this.CboConfig.TabIndex = 1;
        this.CboConfig.SelectedIndexChanged += new System.EventHandler(this.CboConfigSelectedIndexChanged);
        this.keyColumn.Text = "Key";
        this.keyColumn.Width = 170;
        this.valueColumn.Text = "Value";
        this.valueColumn.Width = 280;
        this.LvFields.Columns.AddRange(new ColumnHeader[] { this.keyColumn, this.valueColumn });
        this.LvFields.FullRowSelect = true;
        this.LvFields.HideSelection = false;
        this.LvFields.Location = new Point(16, 40);
        this.LvFields.MultiSelect = false;
        this.LvFields.Name = "lvFields";
        this.LvFields.Size = new Size(521, 220);
        this.LvFields.TabIndex = 2;
        this.LvFields.UseCompatibleStateImageBehavior = false;
        this.LvFields.View = View.Details;
        this.LvFields.DoubleClick += new System.EventHandler(this.BtnEditFieldClick);
        this.btnEditField.Location = new Point(16, 270);
        this.btnEditField.Name = "btnEditField";
        this.btnEditField.Size = new Size(100, 23);
        this.btnEditField.TabIndex = 3;
        this.btnEditField.Text = "Edit field...";
        this.btnEditField.UseVisualStyleBackColor = true;
        this.btnEditField.Click += new System.EventHandler(this.BtnEditFieldClick);
        this.btnEditString.Location = new Point(122, 270);
        this.btnEditString.Name = "btnEditString";
        this.btnEditString.Size = new Size(100, 23);
        this.btnEditString.TabIndex = 4;
        this.btnEditString.Text = "Edit string...";
        this.btnEditString.UseVisualStyleBackColor = true;
        this.btnEditString.Click += new System.EventHandler(this.BtnEditStringClick);
        this.btnSave.Location = new Point(462, 270);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new Size(75, 23);
        this.btnSave.TabIndex = 5;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.ButtonHighlight;
        this.ClientSize = new Size(553, 305);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.btnEditString);
        this.Controls.Add(this.btnEditField);
        this.Controls.Add(this.LvFields);
        this.Controls.Add(this.CboConfig);
        this.Controls.Add(this.configLabel);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "ConnectionSettingsForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Connection Settings";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

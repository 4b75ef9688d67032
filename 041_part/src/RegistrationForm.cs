/*
 * A dialog that sets a new password for an existing user name and, if requested, also resets
 * settings. Both constructors read the connection string from configuration. Each text box
 * revalidates on every change and shows a red error label. OK revalidates both fields, runs
 * ResetUser and then, optionally, ResetSettings. Saved becomes true only after the user confirms
 * the final message, so callers can read it once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

public sealed class RegistrationForm : Form
{
	private string usernameError;
	private string passwordError;
	private string connectionString;
	/// <summary>
	/// Set only by the two-argument constructor. The parameterless one leaves it false, so settings
	/// are never reset from that form.
	/// </summary>
	private readonly bool resetSettings;
	public bool Saved;
	private IContainer components;
	private Label label1;
	private Label label2;
	private Label label3;
	private TextBox knownUsernameTextBox;
	private TextBox newPasswordTextBox;
	private Label knownUsernameError;
	private Label newPasswordError;
	private Button okButton;
	private Label viewPasswordLabel;
	private Button cancelButton;

	public RegistrationForm()
	{
		this.InitializeComponent();
		this.LoadConnectionString();
	}

	public RegistrationForm(string title, bool resetSettings)
	{
		this.InitializeComponent();
		this.Text = title;
		this.resetSettings = resetSettings;
		this.LoadConnectionString();
	}

	public sealed override string Text
	{
		get
		{
			return base.Text;
		}
		set
		{
			base.Text = value;
		}
	}

	private void LoadConnectionString()
	{
		System.Configuration.Configuration configuration = ConfigReader.asr();
		// If the named connection string is missing, the collection returns null and this line
		// throws NullReferenceException during construction.
		this.connectionString = configuration.ConnectionStrings.ConnectionStrings[ResourceStrings.lf(302829493)].ConnectionString;
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		try
		{
			string password = this.newPasswordTextBox.Text;
			string username = this.knownUsernameTextBox.Text;
			// Both checks run before the combined test, so each field's message is current and
			// both errors can appear together.
			bool usernameValid = ValidateUsername(username);
			bool passwordValid = ValidatePassword(password);
			if (passwordValid & usernameValid)
			{
				ClearPasswordError();
				this.ClearUsernameError();
				// The two operations share no transaction. If ResetSettings throws, the user
				// update has already been written and only an error box appears.
				ResetUser(username, password);
				if (resetSettings)
				{
					ResetSettings();
				}
				if (
					MessageBox.Show(ResourceStrings.lf(302829508),
						ResourceStrings.lf(302829318), MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
					Saved = true;
					base.Dispose();
				}
			}
			else
			{
				if (!passwordValid)
				{
					this.ShowPasswordError();
				}
				if (!usernameValid)
				{
					this.ShowUsernameError();
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure, including database and XML errors, is reported with its message instead
			// of propagating out of the click handler.
			MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void NewPasswordTextBox_TextChanged(object sender, EventArgs e)
	{
		string password = this.newPasswordTextBox.Text;
		if (ValidatePassword(password))
		{
			this.ClearPasswordError();
			return;
		}
		this.ShowPasswordError();
	}

	private void ViewPasswordLabel_Click(object sender, EventArgs e)
	{
		// Switches the box between masked and plain text and swaps the label between two resource
		// strings to match.
		if (this.newPasswordTextBox.UseSystemPasswordChar)
		{
			this.newPasswordTextBox.UseSystemPasswordChar = false;
			this.viewPasswordLabel.Text = ResourceStrings.lf(302829360);
			return;
		}
		this.newPasswordTextBox.UseSystemPasswordChar = true;
		this.viewPasswordLabel.Text = ResourceStrings.lf(302829373);
	}

	private void KnownUsernameTextBox_TextChanged(object sender, EventArgs e)
	{
		string username = this.knownUsernameTextBox.Text;
		if (ValidateUsername(username))
		{
			this.ClearUsernameError();
			return;
		}
		this.ShowUsernameError();
	}

	/// <summary>
	/// Opens one connection and runs two commands in order. The first passes the value
	/// context.kt().avu returns for the password, the user name and the value of context.ks(). The
	/// second passes the user name and two fixed resource strings. Values go in as parameters
	/// rather than into the command text.
	/// </summary>
	private void ResetUser(string username, string password)
	{
		DatabaseContext context = new DatabaseContext(true);
		SqlCommand passwordCommand;
		SqlCommand roleCommand;
		SqlConnection connection;
		string passwordHash = context.kt().avu(password);
		int? applicationId = context.ks();
		connection = new SqlConnection(this.connectionString);
		try
		{
			connection.Open();
			passwordCommand = new SqlCommand(ResourceStrings.lf(302829386), connection);
			try
			{
				passwordCommand.Parameters.AddWithValue(ResourceStrings.lf(302829263), passwordHash);
				passwordCommand.Parameters.AddWithValue(ResourceStrings.lf(302829282), username);
				passwordCommand.Parameters.AddWithValue(ResourceStrings.lf(302829301), applicationId);
				passwordCommand.ExecuteNonQuery();
			}
			finally
			{
				((IDisposable)passwordCommand).Dispose();
			}
			roleCommand = new SqlCommand(ResourceStrings.lf(302829068), connection);
			try
			{
				roleCommand.Parameters.AddWithValue(ResourceStrings.lf(302829173), username);
				roleCommand.Parameters.AddWithValue(ResourceStrings.lf(302829962), ResourceStrings.lf(302829976));
				roleCommand.Parameters.AddWithValue(ResourceStrings.lf(302829991), ResourceStrings.lf(302830007));
				roleCommand.ExecuteNonQuery();
				return;
			}
			finally
			{
				((IDisposable)roleCommand).Dispose();
			}
		}
		finally
		{
			((IDisposable)connection).Dispose();
		}
	}

	/// <summary>
	/// An empty or over-100-character password gets a single message. Otherwise every failing rule
	/// is collected, so a 6-character password failing one PasswordValidator check gives a header
	/// line plus two bulleted lines. passwordError is left untouched when the password is valid.
	/// </summary>
	private bool ValidatePassword(string password)
	{
		bool valid = true;
		List<string> errors = new List<string>();
		if (password.Length == 0)
		{
			valid = false;
			this.passwordError = string.Format(ResourceStrings.lf(302830025), ResourceStrings.lf(302830054));
		}
		else if (password.Length > 100)
		{
			valid = false;
			this.passwordError = string.Format(ResourceStrings.lf(302830071), ResourceStrings.lf(302830054), 100);
		}
		else
		{
			if (!PasswordValidator.alg(password))
			{
				valid = false;
				errors.Add(ResourceStrings.lf(302829856));
			}
			if (!PasswordValidator.alh(password))
			{
				valid = false;
				errors.Add(ResourceStrings.lf(302829907));
			}
			if (!PasswordValidator.alf(password))
			{
				valid = false;
				errors.Add(ResourceStrings.lf(302829950));
			}
			if (password.Length < 10)
			{
				valid = false;
				errors.Add(string.Format(ResourceStrings.lf(302829726), 10));
			}
			if (ListHelpers.HasItems<string>(errors))
			{
				StringBuilder message = new StringBuilder(ResourceStrings.lf(302829768) + Environment.NewLine);
				foreach (string error in errors)
				{
					message.AppendLine(ResourceStrings.lf(302829784) + error);
				}
				this.passwordError = message.ToString();
			}
		}
		return valid;
	}

	/// <summary>
	/// Every check runs, and each failure overwrites usernameError, so only the last failure's
	/// message is shown. For a 60-character name for which ali returns true, only the ali message
	/// appears.
	/// </summary>
	private bool ValidateUsername(string username)
	{
		bool valid = true;
		if (username.Length == 0)
		{
			valid = false;
			this.usernameError = string.Format(ResourceStrings.lf(302830025), ResourceStrings.lf(302829799));
		}
		if (username.Length > 50)
		{
			valid = false;
			this.usernameError = string.Format(ResourceStrings.lf(302830071), ResourceStrings.lf(302829799), 50);
		}
		if (username.Contains(ResourceStrings.lf(302829808)))
		{
			valid = false;
			this.usernameError = string.Format(ResourceStrings.lf(302829816), ResourceStrings.lf(302829799));
		}
		if (PasswordValidator.ali(username))
		{
			valid = false;
			this.usernameError = string.Format(ResourceStrings.lf(302829599), ResourceStrings.lf(302829799));
		}
		return valid;
	}

	private void ClearPasswordError()
	{
		this.newPasswordTextBox.ResetForeColor();
		this.newPasswordError.Text = string.Empty;
		this.newPasswordError.Hide();
	}

	private void ClearUsernameError()
	{
		this.knownUsernameTextBox.ResetForeColor();
		this.knownUsernameError.Text = string.Empty;
		this.knownUsernameError.Hide();
	}

	private void ShowUsernameError()
	{
		this.knownUsernameTextBox.ForeColor = Color.Red;
		this.knownUsernameError.Text = this.usernameError;
		this.knownUsernameError.Show();
	}

	private void ShowPasswordError()
	{
		this.newPasswordTextBox.ForeColor = Color.Red;
		this.newPasswordError.Text = this.passwordError;
		this.newPasswordError.Show();
	}

	private void ResetSettings()
	{
		SqlConnection connection;
		SqlCommand clearCommand;
		// The directory depends on whether a debugger is attached. The file name is appended by
		// plain concatenation, so that resource string must carry its own separator.
		string directory = Debugger.IsAttached
			? Path.Combine(ResourceStrings.lf(302829642), ResourceStrings.lf(302829648), ResourceStrings.lf(302829493), ResourceStrings.lf(302829678))
			: Environment.CurrentDirectory;
		XmlDocument document = new XmlDocument();
		// A null XmlResolver stops Load from resolving external resources such as DTDs.
		document.XmlResolver = null;
		document.Load(directory + ResourceStrings.lf(302829688));
		SqlCommand resetCommand;
		// Each query's first match must exist and carry the attribute. Otherwise a
		// NullReferenceException is raised before the file is saved.
		XmlAttribute firstAttribute = document.SelectNodes(ResourceStrings.lf(302830497))[0].Attributes[ResourceStrings.lf(302830580)];
		XmlAttribute secondAttribute = document.SelectNodes(ResourceStrings.lf(302830342))[0].Attributes[ResourceStrings.lf(302830580)];
		firstAttribute.Value = ResourceStrings.lf(302830426);
		secondAttribute.Value = ResourceStrings.lf(302830439);
		document.Save(directory + ResourceStrings.lf(302829688));
		// The file is saved before any SQL runs, so a database failure leaves the edited file in
		// place.
		connection = new SqlConnection(this.connectionString);
		try
		{
			connection.Open();
			clearCommand = new SqlCommand(ResourceStrings.lf(302830451), connection);
			try
			{
				clearCommand.Parameters.AddWithValue(ResourceStrings.lf(302830264), DBNull.Value);
				clearCommand.ExecuteNonQuery();
			}
			finally
			{
				((IDisposable)clearCommand).Dispose();
			}
			resetCommand = new SqlCommand(ResourceStrings.lf(302830291), connection);
			try
			{
				resetCommand.ExecuteNonQuery();
				return;
			}
			finally
			{
				((IDisposable)resetCommand).Dispose();
			}
		}
		finally
		{
			((IDisposable)connection).Dispose();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and wires their events. Both text boxes revalidate on TextChanged, and
	/// OK and the show-password label have Click handlers. Cancel closes the form through its
	/// DialogResult, with no handler. The error labels start hidden and the password box starts
	/// masked.
	/// </summary>
	private void InitializeComponent()
	{
		this.label1 = new Label();
		this.label2 = new Label();
		this.label3 = new Label();
		this.knownUsernameTextBox = new TextBox();
		this.newPasswordTextBox = new TextBox();
		this.knownUsernameError = new Label();
		this.newPasswordError = new Label();
		this.okButton = new Button();
		this.viewPasswordLabel = new Label();
		this.cancelButton = new Button();
		this.SuspendLayout();
		this.label1.AutoSize = true;
		this.label1.Location = new Point(40, 41);
		this.label1.Name = ResourceStrings.lf(302831049);
		this.label1.Size = new Size(299, 13);
		this.label1.TabIndex = 0;
		this.label1.Text = ResourceStrings.lf(302831061);
		this.label2.AutoSize = true;
		this.label2.Location = new Point(40, 87);
		this.label2.Name = ResourceStrings.lf(302830873);
		this.label2.Size = new Size(55, 13);
		this.label2.TabIndex = 1;
		this.label2.Text = ResourceStrings.lf(302829799);
		this.label3.AutoSize = true;
		this.label3.Location = new Point(44, 138);
		this.label3.Name = ResourceStrings.lf(302830893);
		this.label3.Size = new Size(53, 13);
		this.label3.TabIndex = 2;
		this.label3.Text = ResourceStrings.lf(302830054);
		this.knownUsernameTextBox.Location = new Point(131, 87);
		this.knownUsernameTextBox.Name = ResourceStrings.lf(302830913);
		this.knownUsernameTextBox.Size = new Size(313, 20);
		this.knownUsernameTextBox.TabIndex = 3;
		this.knownUsernameTextBox.TextChanged += new EventHandler(this.KnownUsernameTextBox_TextChanged);
		this.newPasswordTextBox.Location = new Point(131, 135);
		this.newPasswordTextBox.Name = ResourceStrings.lf(302830933);
		this.newPasswordTextBox.Size = new Size(313, 20);
		this.newPasswordTextBox.TabIndex = 4;
		this.newPasswordTextBox.UseSystemPasswordChar = true;
		this.newPasswordTextBox.TextChanged += new EventHandler(this.NewPasswordTextBox_TextChanged);
		this.knownUsernameError.AutoSize = true;
		this.knownUsernameError.ForeColor = Color.Red;
		this.knownUsernameError.Location = new Point(133, 112);
		this.knownUsernameError.Name = ResourceStrings.lf(302830953);
		this.knownUsernameError.Size = new Size(35, 13);
		this.knownUsernameError.TabIndex = 5;
		this.knownUsernameError.Text = ResourceStrings.lf(302830726);
		this.knownUsernameError.Visible = false;
		this.newPasswordError.AutoSize = true;
		this.newPasswordError.ForeColor = Color.Red;
		this.newPasswordError.Location = new Point(133, 160);
		this.newPasswordError.Name = ResourceStrings.lf(302830737);
		this.newPasswordError.Size = new Size(35, 13);
		this.newPasswordError.TabIndex = 6;
		this.newPasswordError.Text = ResourceStrings.lf(302830766);
		this.newPasswordError.Visible = false;
		this.okButton.Location = new Point(275, 224);
		this.okButton.Name = ResourceStrings.lf(302830777);
		this.okButton.Size = new Size(83, 29);
		this.okButton.TabIndex = 7;
		this.okButton.Text = ResourceStrings.lf(302830792);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.OkButton_Click);
		this.viewPasswordLabel.AutoSize = true;
		this.viewPasswordLabel.BackColor = SystemColors.ControlLightLight;
		this.viewPasswordLabel.Font = new Font(ResourceStrings.lf(302830805), 6f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.viewPasswordLabel.Location = new Point(402, 140);
		this.viewPasswordLabel.Name = ResourceStrings.lf(302830834);
		this.viewPasswordLabel.Size = new Size(30, 9);
		this.viewPasswordLabel.TabIndex = 8;
		this.viewPasswordLabel.Text = ResourceStrings.lf(302829373);
		this.viewPasswordLabel.Click += new EventHandler(this.ViewPasswordLabel_Click);
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new Point(369, 224);
		this.cancelButton.Name = ResourceStrings.lf(302830603);
		this.cancelButton.Size = new Size(75, 29);
		this.cancelButton.TabIndex = 9;
		this.cancelButton.Text = ResourceStrings.lf(302830616);
		this.cancelButton.UseVisualStyleBackColor = true;
		base.ClientSize = new Size(468, 275);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.viewPasswordLabel);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.newPasswordError);
		base.Controls.Add(this.knownUsernameError);
		base.Controls.Add(this.newPasswordTextBox);
		base.Controls.Add(this.knownUsernameTextBox);
		base.Controls.Add(this.label3);
		base.Controls.Add(this.label2);
		base.Controls.Add(this.label1);
		this.Name = ResourceStrings.lf(302830635);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}

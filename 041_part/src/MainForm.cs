/*
 * Main window that loads a connection string from configuration, throws unless its provider name
 * matches an expected value, and asks the database whether registration is done. That answer
 * decides whether the registration button shows and where the reset button sits. The register
 * button opens RegistrationForm and switches to the registered layout once it reports a save; the
 * reset button runs one command after a Yes confirmation. Each database call opens its own
 * connection from ConnectionString. Any exception shows an error box and exits the application
 * once OK is returned.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

public sealed class MainForm : Form
{
	public string ConnectionString;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TextBox infoTextBox;
	private System.Windows.Forms.PictureBox logoPictureBox;
	private System.Windows.Forms.Button resetButton;
	/// <summary>
	/// Designer position of the reset button, captured before the unregistered layout moves it, so
	/// RegisterButton_Click can put it back.
	/// </summary>
	private readonly System.Drawing.Point resetButtonLocation;
	private System.Windows.Forms.Button registerButton;
	private System.Windows.Forms.Button registrationButton;
	public MainForm()
	{
		try
		{
			InitializeComponent();
			System.Configuration.Configuration configuration = ConfigReader.asr();
			ConnectionString = configuration.ConnectionStrings.ConnectionStrings[ResourceStrings.lf(302829493)].ConnectionString;
			// The provider name is lowercased before comparing, so its configured casing does not
			// matter; a mismatch throws into the catch below.
			if (!(configuration.ConnectionStrings.ConnectionStrings[ResourceStrings.lf(302829493)].ProviderName.ToLowerInvariant() == ResourceStrings.lf(302830670)))
			{
				throw new System.Exception(ResourceStrings.lf(302830698));
			}
			// Must run before the move below, otherwise the designer position would be lost.
			resetButtonLocation = resetButton.Location;
			bool registered = IsRegistered();
			registrationButton.Visible = registered;
			// When unregistered, the reset button takes the hidden button's slot, moving from
			// (140, 292) to (140, 247), so no gap is left.
			if (!registered)
			{
				resetButton.Location = registrationButton.Location;
			}
		}
		catch (System.Exception ex)
		{
			if (System.Windows.Forms.MessageBox.Show(ex.Message, ResourceStrings.lf(302831512), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
			{
				System.Windows.Forms.Application.Exit();
			}
		}
	}
	private void ResetButton_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ResourceStrings.lf(302831524) + System.Environment.NewLine + System.Environment.NewLine + ResourceStrings.lf(302831597), ResourceStrings.lf(302831314), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
		try
		{
			// Only Yes runs the command; No and any other result leave the database untouched.
			switch (result)
			{
				case System.Windows.Forms.DialogResult.Yes:
				{
					// The using blocks close the connection even when ExecuteNonQuery throws,
					// before the catch shows the error.
					using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString))
					{
						connection.Open();
						using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(ResourceStrings.lf(302831335), connection))
						{
							command.ExecuteNonQuery();
						}
					}
					break;
				}
				case System.Windows.Forms.DialogResult.No:
				default:
				{
					break;
				}
			}
		}
		catch (System.Exception ex)
		{
			if (System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
			{
				System.Windows.Forms.Application.Exit();
			}
		}
	}
	private void RegisterButton_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ResourceStrings.lf(302831116) + System.Environment.NewLine + System.Environment.NewLine + ResourceStrings.lf(302831186) + System.Environment.NewLine + ResourceStrings.lf(302832056), ResourceStrings.lf(302831314), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
		try
		{
			switch (result)
			{
				case System.Windows.Forms.DialogResult.Yes:
				{
					RegistrationForm registrationForm = new RegistrationForm(ResourceStrings.lf(302831941), true);
					registrationForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
					registrationForm.ShowDialog();
					// Saved is read after the modal dialog closes; only a save switches to the
					// registered layout, mirroring the constructor.
					if (registrationForm.Saved)
					{
						registrationButton.Visible = true;
						resetButton.Location = resetButtonLocation;
					}
					break;
				}
				case System.Windows.Forms.DialogResult.No:
				{
					break;
				}
			}
		}
		catch (System.Exception ex)
		{
			if (System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
			{
				System.Windows.Forms.Application.Exit();
			}
		}
	}
	private void RegistrationButton_Click(object sender, System.EventArgs e)
	{
		try
		{
			RegistrationForm registrationForm = new RegistrationForm(ResourceStrings.lf(302831994), false);
			registrationForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			registrationForm.ShowDialog();
		}
		catch (System.Exception ex)
		{
			if (System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.OK)
			{
				System.Windows.Forms.Application.Exit();
			}
		}
	}
	private bool IsRegistered()
	{
		bool registered = false;
		using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString))
		{
			connection.Open();
			using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(ResourceStrings.lf(302831791), connection))
			{
				bool value;
				// No row gives null and a NULL column gives an empty string, and both fail
				// TryParse, so the result is false; a bit value of 1 arrives as bool true, whose
				// "True" text parses.
				registered = bool.TryParse(command.ExecuteScalar()?.ToString(), out value) & value;
			}
		}
		return registered;
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// registrationButton starts hidden here; the constructor then sets its visibility from the
	/// database.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		infoTextBox = new System.Windows.Forms.TextBox();
		logoPictureBox = new System.Windows.Forms.PictureBox();
		resetButton = new System.Windows.Forms.Button();
		registerButton = new System.Windows.Forms.Button();
		registrationButton = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)logoPictureBox).BeginInit();
		this.SuspendLayout();
		infoTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		infoTextBox.Font = new System.Drawing.Font(ResourceStrings.lf(302830805), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		infoTextBox.Location = new System.Drawing.Point(167, 41);
		infoTextBox.Margin = new System.Windows.Forms.Padding(4);
		infoTextBox.Multiline = true;
		infoTextBox.Name = ResourceStrings.lf(302831833);
		infoTextBox.ReadOnly = true;
		infoTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
		infoTextBox.Size = new System.Drawing.Size(293, 138);
		infoTextBox.TabIndex = 5;
		infoTextBox.Text = resources.GetString(ResourceStrings.lf(302831850));
		logoPictureBox.Image = (System.Drawing.Image)resources.GetObject(ResourceStrings.lf(302831870));
		logoPictureBox.Location = new System.Drawing.Point(40, 41);
		logoPictureBox.Margin = new System.Windows.Forms.Padding(4);
		logoPictureBox.Name = ResourceStrings.lf(302831638);
		logoPictureBox.Size = new System.Drawing.Size(101, 95);
		logoPictureBox.TabIndex = 2;
		logoPictureBox.TabStop = false;
		resetButton.Location = new System.Drawing.Point(140, 292);
		resetButton.Margin = new System.Windows.Forms.Padding(4);
		resetButton.Name = ResourceStrings.lf(302831652);
		resetButton.Size = new System.Drawing.Size(205, 37);
		resetButton.TabIndex = 3;
		resetButton.Text = ResourceStrings.lf(302831672);
		resetButton.UseVisualStyleBackColor = true;
		resetButton.Click += new System.EventHandler(ResetButton_Click);
		registerButton.Location = new System.Drawing.Point(140, 202);
		registerButton.Margin = new System.Windows.Forms.Padding(4);
		registerButton.Name = ResourceStrings.lf(302831694);
		registerButton.Size = new System.Drawing.Size(205, 37);
		registerButton.TabIndex = 1;
		registerButton.Text = ResourceStrings.lf(302831709);
		registerButton.UseVisualStyleBackColor = true;
		registerButton.Click += new System.EventHandler(RegisterButton_Click);
		registrationButton.Location = new System.Drawing.Point(140, 247);
		registrationButton.Margin = new System.Windows.Forms.Padding(4);
		registrationButton.Name = ResourceStrings.lf(302832513);
		registrationButton.Size = new System.Drawing.Size(205, 37);
		registrationButton.TabIndex = 6;
		registrationButton.Text = ResourceStrings.lf(302832539);
		registrationButton.UseVisualStyleBackColor = true;
		registrationButton.Visible = false;
		registrationButton.Click += new System.EventHandler(RegistrationButton_Click);
		this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(476, 343);
		this.Controls.Add(registrationButton);
		this.Controls.Add(registerButton);
		this.Controls.Add(logoPictureBox);
		this.Controls.Add(infoTextBox);
		this.Controls.Add(resetButton);
		Margin = new System.Windows.Forms.Padding(4);
		this.Name = ResourceStrings.lf(302832568);
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = ResourceStrings.lf(302832588);
		((System.ComponentModel.ISupportInitialize)logoPictureBox).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}

/*
 * Edits the social settings: the Twitter credentials used to "Tweet" articles and whether links
 * are shortened with TinyURL. LoadSettings fills the controls when the form is built; Save writes
 * them back, calls Settings.WriteSettings and returns OK. Cancel returns Cancel and changes nothing.
 */
using System;
using System.Windows.Forms;

using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
	/// <summary>
	/// The password box shows asterisks, but its text is held plain in Settings.twitter_password;
	/// it is encrypted only when Settings writes the file.
	/// </summary>
	public class SettingsSocialForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_save;
		private System.Windows.Forms.MenuItem menuItem_cancel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label_username;
		private System.Windows.Forms.TextBox textBox_twitter_username;
		private System.Windows.Forms.Label label_password;
		private System.Windows.Forms.TextBox textBox_twitter_password;
		private System.Windows.Forms.CheckBox checkBox_use_tiny_url;

		public SettingsSocialForm()
		{
			InitializeComponent();

			this.LoadSettings();
		}

		/// <summary>
		/// Overwrites whatever is in the controls with the current Settings values.
		/// </summary>
		public void LoadSettings()
		{
			this.textBox_twitter_username.Text = Settings.twitter_username;
			this.textBox_twitter_password.Text = Settings.twitter_password;
			this.checkBox_use_tiny_url.Checked = Settings.use_tiny_url;
		}

		#region Button Events

		/// <summary>
		/// The fields are assigned before WriteSettings, because it writes what the Settings fields
		/// hold at that moment. Setting DialogResult then closes the form when it is shown modally.
		/// </summary>
		private void menuItem_save_Click(object sender, EventArgs e)
		{
			Settings.twitter_username = this.textBox_twitter_username.Text;
			Settings.twitter_password = this.textBox_twitter_password.Text;
			Settings.use_tiny_url = this.checkBox_use_tiny_url.Checked;

			Settings.WriteSettings();

			this.DialogResult = DialogResult.OK;
		}

		private void menuItem_cancel_Click(object sender, EventArgs e)
		{
			// Whatever was typed stays only in the form's controls.
			this.DialogResult = DialogResult.Cancel;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_save = new System.Windows.Forms.MenuItem();
			this.menuItem_cancel = new System.Windows.Forms.MenuItem();
			this.label3 = new System.Windows.Forms.Label();
			this.label_username = new System.Windows.Forms.Label();
			this.textBox_twitter_username = new System.Windows.Forms.TextBox();
			this.label_password = new System.Windows.Forms.Label();
			this.textBox_twitter_password = new System.Windows.Forms.TextBox();
			this.checkBox_use_tiny_url = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_save);
			this.mainMenu1.MenuItems.Add(this.menuItem_cancel);
			// 
			// menuItem_save
			// 
			this.menuItem_save.Text = "Save";
			this.menuItem_save.Click += new System.EventHandler(this.menuItem_save_Click);
			// 
			// menuItem_cancel
			// 
			this.menuItem_cancel.Text = "Cancel";
			this.menuItem_cancel.Click += new System.EventHandler(this.menuItem_cancel_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Black;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(4, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(474, 40);
			this.label3.Text = "Enter your Twitter credentials to \"Tweet\" articles";
			// 
			// label_username
			// 
			this.label_username.BackColor = System.Drawing.Color.Black;
			this.label_username.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.label_username.ForeColor = System.Drawing.Color.White;
			this.label_username.Location = new System.Drawing.Point(5, 60);
			this.label_username.Name = "label_username";
			this.label_username.Size = new System.Drawing.Size(455, 40);
			this.label_username.Text = "Username";
			// 
			// textBox_twitter_username
			// 
			this.textBox_twitter_username.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBox_twitter_username.Location = new System.Drawing.Point(5, 100);
			this.textBox_twitter_username.Name = "textBox_twitter_username";
			this.textBox_twitter_username.Size = new System.Drawing.Size(455, 51);
			this.textBox_twitter_username.TabIndex = 1;
			// 
			// label_password
			// 
			this.label_password.BackColor = System.Drawing.Color.Black;
			this.label_password.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.label_password.ForeColor = System.Drawing.Color.White;
			this.label_password.Location = new System.Drawing.Point(5, 160);
			this.label_password.Name = "label_password";
			this.label_password.Size = new System.Drawing.Size(455, 40);
			this.label_password.Text = "Password";
			// 
			// textBox_twitter_password
			// 
			this.textBox_twitter_password.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBox_twitter_password.Location = new System.Drawing.Point(5, 200);
			this.textBox_twitter_password.Name = "textBox_twitter_password";
			this.textBox_twitter_password.PasswordChar = '*';
			this.textBox_twitter_password.Size = new System.Drawing.Size(455, 51);
			this.textBox_twitter_password.TabIndex = 2;
			// 
			// checkBox_use_tiny_url
			// 
			this.checkBox_use_tiny_url.BackColor = System.Drawing.Color.Black;
			this.checkBox_use_tiny_url.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_use_tiny_url.ForeColor = System.Drawing.Color.White;
			this.checkBox_use_tiny_url.Location = new System.Drawing.Point(5, 270);
			this.checkBox_use_tiny_url.Name = "checkBox_use_tiny_url";
			this.checkBox_use_tiny_url.Size = new System.Drawing.Size(455, 40);
			this.checkBox_use_tiny_url.TabIndex = 3;
			this.checkBox_use_tiny_url.Text = "Use TinyURL";
			// 
			// SettingsSocialForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.checkBox_use_tiny_url);
			this.Controls.Add(this.textBox_twitter_password);
			this.Controls.Add(this.label_password);
			this.Controls.Add(this.textBox_twitter_username);
			this.Controls.Add(this.label_username);
			this.Controls.Add(this.label3);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "SettingsSocialForm";
			this.Text = "Social";
			this.ResumeLayout(false);
		}
	}
}

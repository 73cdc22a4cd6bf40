/*
 * Copies the global Settings values into one scrolling form and back again. The constructor builds
 * the controls and loads the current values. Save parses the three numeric boxes, writes the
 * settings and closes with OK; Cancel closes without writing. Auto refresh has no flag of its own:
 * it is on exactly when refresh_duration is above zero.
 */
using elvorix.ReaderEngine.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace elvorix.SpeeedReaderUI.Forms
{
	/// <summary>
	/// Edits the static Settings values through check boxes and text boxes, and Settings is the
	/// only state that loading and saving share. InitializeComponent wires the Save and Cancel menu
	/// items and the auto-refresh box's CheckStateChanged handler, so that handler also runs when
	/// LoadSettings sets the box. Two places set the enabled state of the interval box and its
	/// label: LoadSettings sets it from the stored duration and the handler sets it from the box.
	/// Both must keep the same rule.
	/// </summary>
	public class SettingsStandard : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_save;
		private System.Windows.Forms.MenuItem menuItem_cancel;
		private System.Windows.Forms.CheckBox checkBox_use_tiny_url;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox_twitter_username;
		private System.Windows.Forms.TextBox textBox_twitter_password;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Despite its name, this box reads download_read_articles and writes it back unchanged.
		/// Checked means true, with no inversion.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_hide_read_items;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox_page_size;
		private System.Windows.Forms.CheckBox checkBox_enable_transitions;
		private System.Windows.Forms.CheckBox checkBox_download_images;
		private System.Windows.Forms.CheckBox checkBox_default_browser;
		private System.Windows.Forms.CheckBox checkBox_show_reading_list;
		private System.Windows.Forms.CheckBox checkBox_auto_login;
		/// <summary>
		/// MaxLength 3 caps typed input at three characters, so the largest typed value is 999.
		/// That cannot overflow the short it is parsed into.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_download_size;
		private System.Windows.Forms.CheckBox checkBox_auto_refresh;
		/// <summary>
		/// MaxLength 3 also applies here, so a typed interval is at most 999 minutes.
		/// </summary>
		private System.Windows.Forms.TextBox textBox_auto_update;
		private System.Windows.Forms.Label label_auto_refresh;
		private System.Windows.Forms.Label label1;

		public SettingsStandard()
		{
			InitializeComponent();
			// LoadSettings must run after InitializeComponent, because it fills controls that
			// InitializeComponent creates.
			LoadSettings();
		}

		public void LoadSettings()
		{
			// For example, 15 checks the box and enables the interval box showing 15, while 0
			// unchecks it and greys the box, which still shows 0.
			bool autorefresh = (Settings.refresh_duration>0);
			// Setting Checked to true raises CheckStateChanged, which enables the controls too.
			// When the duration is 0, the box stays unchecked and no event fires, so only the next
			// two lines grey the controls.
			checkBox_auto_refresh.Checked = autorefresh;
			this.textBox_auto_update.Enabled = autorefresh;
			this.label_auto_refresh.Enabled = autorefresh;

			this.checkBox_show_reading_list.Checked = elvorix.ReaderEngine.Utilities.Settings.show_reading_list_at_startup;
			this.checkBox_auto_login.Checked = elvorix.ReaderEngine.Utilities.Settings.auto_login;
			// The box named for hiding read items is bound directly to download_read_articles.
			this.checkBox_hide_read_items.Checked = elvorix.ReaderEngine.Utilities.Settings.download_read_articles;
			
			this.textBox_page_size.Text = elvorix.ReaderEngine.Utilities.Settings.page_size.ToString();
			this.textBox_download_size.Text = elvorix.ReaderEngine.Utilities.Settings.download_size.ToString();
			// The number is shown even when it is 0 or negative, and in those cases the box is
			// greyed.
			this.textBox_auto_update.Text = elvorix.ReaderEngine.Utilities.Settings.refresh_duration.ToString();

			this.checkBox_enable_transitions.Checked = elvorix.ReaderEngine.Utilities.Settings.enable_transitions;
			this.checkBox_default_browser.Checked = elvorix.ReaderEngine.Utilities.Settings.always_open_in_browser;
			this.checkBox_download_images.Checked = elvorix.ReaderEngine.Utilities.Settings.download_images;
			this.checkBox_use_tiny_url.Checked = elvorix.ReaderEngine.Utilities.Settings.use_tiny_url;

			this.textBox_twitter_username.Text = elvorix.ReaderEngine.Utilities.Settings.twitter_username;
			this.textBox_twitter_password.Text = elvorix.ReaderEngine.Utilities.Settings.twitter_password;
			
		}

		private void menuItem_save_Click(object sender, System.EventArgs e)
		{
		
			try
			{
				// Empty or non-digit text throws FormatException, and a value above 32767, such as
				// 40000 in the uncapped page-size box, throws OverflowException. Negative numbers
				// pass. Every number parses before any setting is stored, so a refused Save
				// changes nothing.
				short page_size = Convert.ToInt16(this.textBox_page_size.Text);
				// Download size is parsed as a short like page size. Its three-character cap means
				// only non-numeric or empty text can make this line throw.
				short download_size = Convert.ToInt16(this.textBox_download_size.Text);
				// An unchecked box stores 0 whatever the interval text holds, so the next load
				// shows refresh as off.
				int refresh_duration = 0;
				// The interval is parsed only when the box is checked. Bad text left in a greyed
				// box therefore does not block Save.
				if (checkBox_auto_refresh.Checked)
				{
					// Negative input passes. For example, "-5" is stored as -5, and the next
					// LoadSettings treats it as off because it is not above zero.
					refresh_duration = Convert.ToInt32(this.textBox_auto_update.Text);
				}

				elvorix.ReaderEngine.Utilities.Settings.show_reading_list_at_startup = this.checkBox_show_reading_list.Checked;
				elvorix.ReaderEngine.Utilities.Settings.auto_login = this.checkBox_auto_login.Checked;
				// Keeps the same binding that LoadSettings reads, so a load followed by a save
				// leaves download_read_articles unchanged.
				elvorix.ReaderEngine.Utilities.Settings.download_read_articles = this.checkBox_hide_read_items.Checked;
				elvorix.ReaderEngine.Utilities.Settings.enable_transitions = this.checkBox_enable_transitions.Checked;
				elvorix.ReaderEngine.Utilities.Settings.always_open_in_browser = this.checkBox_default_browser.Checked;
				elvorix.ReaderEngine.Utilities.Settings.twitter_username = this.textBox_twitter_username.Text;
				elvorix.ReaderEngine.Utilities.Settings.twitter_password = this.textBox_twitter_password.Text;
				elvorix.ReaderEngine.Utilities.Settings.download_images = this.checkBox_download_images.Checked;
				elvorix.ReaderEngine.Utilities.Settings.use_tiny_url = this.checkBox_use_tiny_url.Checked;
				elvorix.ReaderEngine.Utilities.Settings.page_size = page_size;
				elvorix.ReaderEngine.Utilities.Settings.download_size = download_size;
				// An unchecked box stores 0 here.
				elvorix.ReaderEngine.Utilities.Settings.refresh_duration = refresh_duration;
				// This runs only when all three numbers parse; setting OK closes a modally shown
				// form.
				elvorix.ReaderEngine.Utilities.Settings.WriteSettings();
				// DialogResult is set only after WriteSettings returns.
				this.DialogResult = DialogResult.OK;
			}
			catch (FormatException)
			{
				// Both catches show the same message and leave the form open for correction.
				MessageBox.Show("Please enter numeric values only for Download Size, Page Size, & Refresh Duration");
			}
			catch (OverflowException)
			{
				MessageBox.Show("Please enter numeric values only for Download Size, Page Size, & Refresh Duration");
			}
	

		}

		private void menuItem_cancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is copied back, so edits in the controls are dropped and Settings keeps its
			// current values.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Matches the enabled state that LoadSettings sets from the stored duration.
		/// </summary>
		private void checkBox_auto_refresh_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Runs on every user toggle and on the Checked assignment in LoadSettings. The enabled
			// state therefore always matches the box.
			bool autorefresh = checkBox_auto_refresh.Checked;
			this.textBox_auto_update.Enabled = autorefresh;
			this.label_auto_refresh.Enabled = autorefresh;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base call disposes the form itself, including the controls added to its Controls
			// collection.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The client area is 169 by 173 at 96 DPI, while the controls reach far lower, so
		/// AutoScroll is what makes the lower fields reachable.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_save = new System.Windows.Forms.MenuItem();
			this.menuItem_cancel = new System.Windows.Forms.MenuItem();
			this.checkBox_use_tiny_url = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_twitter_username = new System.Windows.Forms.TextBox();
			this.textBox_twitter_password = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBox_hide_read_items = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_page_size = new System.Windows.Forms.TextBox();
			this.checkBox_enable_transitions = new System.Windows.Forms.CheckBox();
			this.checkBox_download_images = new System.Windows.Forms.CheckBox();
			this.checkBox_default_browser = new System.Windows.Forms.CheckBox();
			this.checkBox_show_reading_list = new System.Windows.Forms.CheckBox();
			this.checkBox_auto_login = new System.Windows.Forms.CheckBox();
			this.textBox_download_size = new System.Windows.Forms.TextBox();
			this.checkBox_auto_refresh = new System.Windows.Forms.CheckBox();
			this.textBox_auto_update = new System.Windows.Forms.TextBox();
			this.label_auto_refresh = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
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
			// checkBox_use_tiny_url
			// 
			this.checkBox_use_tiny_url.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.checkBox_use_tiny_url.Location = new System.Drawing.Point(7, 413);
			this.checkBox_use_tiny_url.Name = "checkBox_use_tiny_url";
			this.checkBox_use_tiny_url.Size = new System.Drawing.Size(154, 22);
			this.checkBox_use_tiny_url.TabIndex = 71;
			this.checkBox_use_tiny_url.Text = "Use TinyURL";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(3, 274);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(158, 31);
			this.label6.Text = "Enter your Twitter credentials to \"Tweet\" articles";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// textBox_twitter_username
			// 
			this.textBox_twitter_username.AcceptsReturn = true;
			this.textBox_twitter_username.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_twitter_username.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBox_twitter_username.Location = new System.Drawing.Point(7, 320);
			this.textBox_twitter_username.Name = "textBox_twitter_username";
			this.textBox_twitter_username.Size = new System.Drawing.Size(147, 26);
			this.textBox_twitter_username.TabIndex = 70;
			// 
			// textBox_twitter_password
			// 
			this.textBox_twitter_password.AcceptsReturn = true;
			this.textBox_twitter_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_twitter_password.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBox_twitter_password.Location = new System.Drawing.Point(7, 384);
			this.textBox_twitter_password.Name = "textBox_twitter_password";
			this.textBox_twitter_password.PasswordChar = '*';
			this.textBox_twitter_password.Size = new System.Drawing.Size(147, 26);
			this.textBox_twitter_password.TabIndex = 69;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 359);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 22);
			this.label2.Text = "Password";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 305);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 22);
			this.label5.Text = "Username";
			// 
			// checkBox_hide_read_items
			// 
			this.checkBox_hide_read_items.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_hide_read_items.Location = new System.Drawing.Point(7, 249);
			this.checkBox_hide_read_items.Name = "checkBox_hide_read_items";
			this.checkBox_hide_read_items.Size = new System.Drawing.Size(135, 22);
			this.checkBox_hide_read_items.TabIndex = 68;
			this.checkBox_hide_read_items.Text = "Download Read Items";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(17, 191);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 22);
			this.label4.Text = "Page Size";
			// 
			// textBox_page_size
			// 
			this.textBox_page_size.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBox_page_size.Location = new System.Drawing.Point(124, 191);
			this.textBox_page_size.Name = "textBox_page_size";
			this.textBox_page_size.Size = new System.Drawing.Size(39, 23);
			this.textBox_page_size.TabIndex = 67;
			// 
			// checkBox_enable_transitions
			// 
			this.checkBox_enable_transitions.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_enable_transitions.Location = new System.Drawing.Point(7, 221);
			this.checkBox_enable_transitions.Name = "checkBox_enable_transitions";
			this.checkBox_enable_transitions.Size = new System.Drawing.Size(135, 22);
			this.checkBox_enable_transitions.TabIndex = 66;
			this.checkBox_enable_transitions.Text = "Enable List Transistions";
			// 
			// checkBox_download_images
			// 
			this.checkBox_download_images.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_download_images.Location = new System.Drawing.Point(3, 111);
			this.checkBox_download_images.Name = "checkBox_download_images";
			this.checkBox_download_images.Size = new System.Drawing.Size(149, 22);
			this.checkBox_download_images.TabIndex = 65;
			this.checkBox_download_images.Text = "Download Images";
			// 
			// checkBox_default_browser
			// 
			this.checkBox_default_browser.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_default_browser.Location = new System.Drawing.Point(3, 167);
			this.checkBox_default_browser.Name = "checkBox_default_browser";
			this.checkBox_default_browser.Size = new System.Drawing.Size(149, 22);
			this.checkBox_default_browser.TabIndex = 64;
			this.checkBox_default_browser.Text = "Always Use Default Browser";
			// 
			// checkBox_show_reading_list
			// 
			this.checkBox_show_reading_list.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_show_reading_list.Location = new System.Drawing.Point(3, 139);
			this.checkBox_show_reading_list.Name = "checkBox_show_reading_list";
			this.checkBox_show_reading_list.Size = new System.Drawing.Size(149, 22);
			this.checkBox_show_reading_list.TabIndex = 63;
			this.checkBox_show_reading_list.Text = "Show Reading List at Startup";
			// 
			// checkBox_auto_login
			// 
			this.checkBox_auto_login.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_auto_login.Location = new System.Drawing.Point(3, 83);
			this.checkBox_auto_login.Name = "checkBox_auto_login";
			this.checkBox_auto_login.Size = new System.Drawing.Size(149, 22);
			this.checkBox_auto_login.TabIndex = 62;
			this.checkBox_auto_login.Text = "Login Automatically";
			// 
			// textBox_download_size
			// 
			this.textBox_download_size.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBox_download_size.Location = new System.Drawing.Point(125, 12);
			this.textBox_download_size.MaxLength = 3;
			this.textBox_download_size.Name = "textBox_download_size";
			this.textBox_download_size.Size = new System.Drawing.Size(39, 23);
			this.textBox_download_size.TabIndex = 61;
			// 
			// checkBox_auto_refresh
			// 
			this.checkBox_auto_refresh.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.checkBox_auto_refresh.Location = new System.Drawing.Point(3, 38);
			this.checkBox_auto_refresh.Name = "checkBox_auto_refresh";
			this.checkBox_auto_refresh.Size = new System.Drawing.Size(116, 22);
			this.checkBox_auto_refresh.TabIndex = 60;
			this.checkBox_auto_refresh.Text = "Enable Auto Refresh";
			this.checkBox_auto_refresh.CheckStateChanged += new System.EventHandler(this.checkBox_auto_refresh_CheckStateChanged);
			// 
			// textBox_auto_update
			// 
			this.textBox_auto_update.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBox_auto_update.Location = new System.Drawing.Point(125, 54);
			this.textBox_auto_update.MaxLength = 3;
			this.textBox_auto_update.Name = "textBox_auto_update";
			this.textBox_auto_update.Size = new System.Drawing.Size(39, 23);
			this.textBox_auto_update.TabIndex = 59;
			// 
			// label_auto_refresh
			// 
			this.label_auto_refresh.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label_auto_refresh.Location = new System.Drawing.Point(13, 58);
			this.label_auto_refresh.Name = "label_auto_refresh";
			this.label_auto_refresh.Size = new System.Drawing.Size(119, 22);
			this.label_auto_refresh.Text = "Refresh Interval (Mins.)";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(149, 22);
			this.label1.Text = "Download Size (Articles)";
			// 
			// SettingsStandard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(169, 173);
			this.Controls.Add(this.checkBox_use_tiny_url);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox_twitter_username);
			this.Controls.Add(this.textBox_twitter_password);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.checkBox_hide_read_items);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_page_size);
			this.Controls.Add(this.checkBox_enable_transitions);
			this.Controls.Add(this.checkBox_download_images);
			this.Controls.Add(this.checkBox_default_browser);
			this.Controls.Add(this.checkBox_show_reading_list);
			this.Controls.Add(this.checkBox_auto_login);
			this.Controls.Add(this.textBox_download_size);
			this.Controls.Add(this.checkBox_auto_refresh);
			this.Controls.Add(this.textBox_auto_update);
			this.Controls.Add(this.label_auto_refresh);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "SettingsStandard";
			this.Text = "Settings";
			this.ResumeLayout(false);
		}
	}
}

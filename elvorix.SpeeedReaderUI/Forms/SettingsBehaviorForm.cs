/*
 * Edits the app's behavior settings, using a combo box for the refresh interval and one for the
 * search result count, plus check boxes for the other options. LoadSettings copies the current
 * Settings values into the controls when the form is built. Save reads them back, parses the
 * numbers out of the combo box text, writes all fields, calls Settings.WriteSettings and returns
 * OK. Cancel returns Cancel and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
	public class SettingsBehaviorForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_save;
		private System.Windows.Forms.MenuItem menuItem_cancel;
		private System.Windows.Forms.CheckBox checkBox_default_browser;
		private System.Windows.Forms.CheckBox checkBox_show_reading_list;
		private System.Windows.Forms.CheckBox checkBox_auto_login;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_refresh_duration;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBox_search_results;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_hide_read_items;
		private System.Windows.Forms.CheckBox checkBox_error_logging;
		private System.Windows.Forms.CheckBox checkBox_updates;

		public SettingsBehaviorForm()
		{
			InitializeComponent();

			this.LoadSettings();
		}

		public void LoadSettings()
		{
			// A zero refresh duration selects the first item, "Disabled". Any other value is shown
			// as text, for example 15 becomes "15 Minutes".
			if (Settings.refresh_duration == 0) 
			{
				this.comboBox_refresh_duration.SelectedIndex = 0;
			}
			else
			{
				this.comboBox_refresh_duration.Text = Settings.refresh_duration + " Minutes";
			}


			this.comboBox_search_results.Text = Settings.search_results_size + " Articles";

			this.checkBox_show_reading_list.Checked = Settings.show_reading_list_at_startup;
			this.checkBox_auto_login.Checked = Settings.auto_login;
			this.checkBox_default_browser.Checked = Settings.always_open_in_browser; 
			this.checkBox_hide_read_items.Checked = Settings.hide_read_items;
			this.checkBox_error_logging.Checked = Settings.logging_enabled;

			this.checkBox_updates.Checked = Settings.check_for_update_at_login;

		}

		#region Button Events


		private void menuItem_save_Click(object sender, EventArgs e)
		{
			// Set the refresh duration
			if (this.comboBox_refresh_duration.Text == "Disabled")
			{
				Settings.refresh_duration = 0;
			}
			else
			{
				// Parses the first word of the text, so "30 Minutes" gives 30. If that word is not
				// a number, int.Parse throws before anything is saved.
				Settings.refresh_duration = int.Parse(this.comboBox_refresh_duration.Text.Split(' ')[0]);
			}

			// Set the search results size
			Settings.search_results_size = int.Parse(this.comboBox_search_results.Text.Split(' ')[0]);

			// Set check boxes
			Settings.show_reading_list_at_startup = this.checkBox_show_reading_list.Checked;
			Settings.auto_login = this.checkBox_auto_login.Checked;
			Settings.always_open_in_browser = this.checkBox_default_browser.Checked;
			Settings.hide_read_items = this.checkBox_hide_read_items.Checked;
			Settings.logging_enabled = this.checkBox_error_logging.Checked;

			Settings.check_for_update_at_login = this.checkBox_updates.Checked;

			// Save the settings
			Settings.WriteSettings();

			// Setting DialogResult closes a form shown with ShowDialog and returns OK to the
			// caller.
			this.DialogResult = DialogResult.OK;
		}

		private void menuItem_cancel_Click(object sender, EventArgs e)
		{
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
			this.checkBox_default_browser = new System.Windows.Forms.CheckBox();
			this.checkBox_show_reading_list = new System.Windows.Forms.CheckBox();
			this.checkBox_auto_login = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_refresh_duration = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBox_search_results = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_hide_read_items = new System.Windows.Forms.CheckBox();
			this.checkBox_error_logging = new System.Windows.Forms.CheckBox();
			this.checkBox_updates = new System.Windows.Forms.CheckBox();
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
			// checkBox_default_browser
			// 
			this.checkBox_default_browser.BackColor = System.Drawing.Color.Black;
			this.checkBox_default_browser.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_default_browser.ForeColor = System.Drawing.Color.White;
			this.checkBox_default_browser.Location = new System.Drawing.Point(5, 169);
			this.checkBox_default_browser.Name = "checkBox_default_browser";
			this.checkBox_default_browser.Size = new System.Drawing.Size(475, 40);
			this.checkBox_default_browser.TabIndex = 3;
			this.checkBox_default_browser.Text = "Always Use Default Browser";
			// 
			// checkBox_show_reading_list
			// 
			this.checkBox_show_reading_list.BackColor = System.Drawing.Color.Black;
			this.checkBox_show_reading_list.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_show_reading_list.ForeColor = System.Drawing.Color.White;
			this.checkBox_show_reading_list.Location = new System.Drawing.Point(4, 398);
			this.checkBox_show_reading_list.Name = "checkBox_show_reading_list";
			this.checkBox_show_reading_list.Size = new System.Drawing.Size(455, 40);
			this.checkBox_show_reading_list.TabIndex = 8;
			this.checkBox_show_reading_list.Text = "Show Reading List at Startup";
			// 
			// checkBox_auto_login
			// 
			this.checkBox_auto_login.BackColor = System.Drawing.Color.Black;
			this.checkBox_auto_login.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_auto_login.ForeColor = System.Drawing.Color.White;
			this.checkBox_auto_login.Location = new System.Drawing.Point(4, 352);
			this.checkBox_auto_login.Name = "checkBox_auto_login";
			this.checkBox_auto_login.Size = new System.Drawing.Size(351, 40);
			this.checkBox_auto_login.TabIndex = 7;
			this.checkBox_auto_login.Text = "Login Automatically";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.Black;
			this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(5, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(252, 40);
			this.label2.Text = "Refresh Interval";
			// 
			// comboBox_refresh_duration
			// 
			this.comboBox_refresh_duration.BackColor = System.Drawing.Color.White;
			this.comboBox_refresh_duration.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.comboBox_refresh_duration.ForeColor = System.Drawing.Color.Black;
			this.comboBox_refresh_duration.Items.Add("Disabled");
			this.comboBox_refresh_duration.Items.Add("5 Minutes");
			this.comboBox_refresh_duration.Items.Add("10 Minutes");
			this.comboBox_refresh_duration.Items.Add("15 Minutes");
			this.comboBox_refresh_duration.Items.Add("30 Minutes");
			this.comboBox_refresh_duration.Items.Add("60 Minutes");
			this.comboBox_refresh_duration.Location = new System.Drawing.Point(265, 55);
			this.comboBox_refresh_duration.Name = "comboBox_refresh_duration";
			this.comboBox_refresh_duration.Size = new System.Drawing.Size(195, 51);
			this.comboBox_refresh_duration.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.Black;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(4, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(474, 40);
			this.label3.Text = "Configure the behavior of Speeed Reader";
			// 
			// comboBox_search_results
			// 
			this.comboBox_search_results.BackColor = System.Drawing.Color.White;
			this.comboBox_search_results.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.comboBox_search_results.ForeColor = System.Drawing.Color.Black;
			this.comboBox_search_results.Items.Add("25 Articles");
			this.comboBox_search_results.Items.Add("50 Articles");
			this.comboBox_search_results.Items.Add("75 Articles");
			this.comboBox_search_results.Items.Add("100 Articles");
			this.comboBox_search_results.Location = new System.Drawing.Point(265, 112);
			this.comboBox_search_results.Name = "comboBox_search_results";
			this.comboBox_search_results.Size = new System.Drawing.Size(195, 51);
			this.comboBox_search_results.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Black;
			this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(5, 116);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 40);
			this.label4.Text = "Search Results";
			// 
			// checkBox_hide_read_items
			// 
			this.checkBox_hide_read_items.BackColor = System.Drawing.Color.Black;
			this.checkBox_hide_read_items.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_hide_read_items.ForeColor = System.Drawing.Color.White;
			this.checkBox_hide_read_items.Location = new System.Drawing.Point(4, 306);
			this.checkBox_hide_read_items.Name = "checkBox_hide_read_items";
			this.checkBox_hide_read_items.Size = new System.Drawing.Size(455, 40);
			this.checkBox_hide_read_items.TabIndex = 6;
			this.checkBox_hide_read_items.Text = "Hide Read Items";
			// 
			// checkBox_error_logging
			// 
			this.checkBox_error_logging.BackColor = System.Drawing.Color.Black;
			this.checkBox_error_logging.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_error_logging.ForeColor = System.Drawing.Color.White;
			this.checkBox_error_logging.Location = new System.Drawing.Point(4, 260);
			this.checkBox_error_logging.Name = "checkBox_error_logging";
			this.checkBox_error_logging.Size = new System.Drawing.Size(455, 40);
			this.checkBox_error_logging.TabIndex = 5;
			this.checkBox_error_logging.Text = "Enable Error Logging";
			// 
			// checkBox_updates
			// 
			this.checkBox_updates.BackColor = System.Drawing.Color.Black;
			this.checkBox_updates.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBox_updates.ForeColor = System.Drawing.Color.White;
			this.checkBox_updates.Location = new System.Drawing.Point(5, 214);
			this.checkBox_updates.Name = "checkBox_updates";
			this.checkBox_updates.Size = new System.Drawing.Size(472, 40);
			this.checkBox_updates.TabIndex = 4;
			this.checkBox_updates.Text = "Check for Updates on Login\r\n";
			// 
			// SettingsBehaviorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.checkBox_updates);
			this.Controls.Add(this.checkBox_error_logging);
			this.Controls.Add(this.checkBox_hide_read_items);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBox_search_results);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBox_refresh_duration);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkBox_default_browser);
			this.Controls.Add(this.checkBox_show_reading_list);
			this.Controls.Add(this.checkBox_auto_login);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "SettingsBehaviorForm";
			this.Text = "Behavior";
			this.ResumeLayout(false);
		}
	}
}

/*
 * Shows a settings hub with a Close menu item and three full-width buttons, each opening one
 * sub-form for appearance, behavior or social settings. Each button opens its form modally, waits
 * until it closes, then disposes it, so no sub-form outlives its click.
 */
using elvorix.ReaderEngine.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace elvorix.SpeeedReaderUI.Forms
{
	public class SettingsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_close;
		private System.Windows.Forms.Button button_appearance;
		private System.Windows.Forms.Button button_behavior;
		private System.Windows.Forms.Button button_social;

		public SettingsForm()
		{
			InitializeComponent();
		}

		private void menuItem_close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void button_appearance_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the sub-form closes and does not dispose it, so Dispose
			// follows explicitly.
			SettingsAppearanceForm settingsform = new SettingsAppearanceForm();
			settingsform.ShowDialog();
			settingsform.Dispose();
		}

		private void button_behavior_Click(object sender, System.EventArgs e)
		{
			SettingsBehaviorForm settingsform = new SettingsBehaviorForm();
			settingsform.ShowDialog();
			settingsform.Dispose();
		}

		private void button_social_Click(object sender, System.EventArgs e)
		{
			SettingsSocialForm settingsform = new SettingsSocialForm();
			settingsform.ShowDialog();
			settingsform.Dispose();
		}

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
			this.menuItem_close = new System.Windows.Forms.MenuItem();
			this.button_appearance = new System.Windows.Forms.Button();
			this.button_behavior = new System.Windows.Forms.Button();
			this.button_social = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_close);
			// 
			// menuItem_close
			// 
			this.menuItem_close.Text = "Close";
			this.menuItem_close.Click += new System.EventHandler(this.menuItem_close_Click);
			// 
			// button_appearance
			// 
			this.button_appearance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.button_appearance.Location = new System.Drawing.Point(3, 3);
			this.button_appearance.Name = "button_appearance";
			this.button_appearance.Size = new System.Drawing.Size(474, 91);
			this.button_appearance.TabIndex = 0;
			this.button_appearance.Text = "Appearance";
			this.button_appearance.Click += new System.EventHandler(this.button_appearance_Click);
			// 
			// button_behavior
			// 
			this.button_behavior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_behavior.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_behavior.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.button_behavior.Location = new System.Drawing.Point(3, 100);
			this.button_behavior.Name = "button_behavior";
			this.button_behavior.Size = new System.Drawing.Size(474, 91);
			this.button_behavior.TabIndex = 1;
			this.button_behavior.Text = "Behavior";
			this.button_behavior.Click += new System.EventHandler(this.button_behavior_Click);
			// 
			// button_social
			// 
			this.button_social.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.button_social.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button_social.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.button_social.Location = new System.Drawing.Point(3, 197);
			this.button_social.Name = "button_social";
			this.button_social.Size = new System.Drawing.Size(474, 91);
			this.button_social.TabIndex = 2;
			this.button_social.Text = "Social";
			this.button_social.Click += new System.EventHandler(this.button_social_Click);
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.button_social);
			this.Controls.Add(this.button_behavior);
			this.Controls.Add(this.button_appearance);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "SettingsForm";
			this.Text = "Settings";
			this.ResumeLayout(false);
		}
	}
}

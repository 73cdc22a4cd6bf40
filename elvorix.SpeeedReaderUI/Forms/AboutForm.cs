/*
 * Shows the program's name and version, with a Close menu item.
 */
using System;
using System.Windows.Forms;
using elvorix.ReaderEngine;

namespace elvorix.SpeeedReaderUI.Forms
{
	/// <summary>
	/// A fixed screen with two centered labels on black; only the version label is set at run time.
	/// </summary>
	public class AboutForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_close;
		private System.Windows.Forms.Label label_name;
		private System.Windows.Forms.Label label_version;

		// page: the screen to open with; this version has only the one, 0.
		public AboutForm(int page)
		{
			// Must come first, because it creates label_version, which the next line sets.
			InitializeComponent();

			// Parts 1, 2 and 3 from SpeeedReader would give "Version 1.2.3".
			this.label_version.Text = "Version " + SpeeedReader.MajorVersion() + "." + SpeeedReader.MinorVersion() + "." + SpeeedReader.BuildVersion();
		}

		private void menuItem_close_Click(object sender, EventArgs e)
		{
			this.Close();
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
			this.label_name = new System.Windows.Forms.Label();
			this.label_version = new System.Windows.Forms.Label();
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
			// label_name
			// 
			this.label_name.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.label_name.ForeColor = System.Drawing.Color.White;
			this.label_name.Location = new System.Drawing.Point(4, 40);
			this.label_name.Name = "label_name";
			this.label_name.Size = new System.Drawing.Size(472, 50);
			this.label_name.Text = "Speeed Reader";
			this.label_name.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label_version
			// 
			this.label_version.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.label_version.ForeColor = System.Drawing.Color.White;
			this.label_version.Location = new System.Drawing.Point(4, 100);
			this.label_version.Name = "label_version";
			this.label_version.Size = new System.Drawing.Size(472, 40);
			this.label_version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.label_version);
			this.Controls.Add(this.label_name);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "AboutForm";
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}

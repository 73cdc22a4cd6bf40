/*
 * Edits the connectivity settings: article download size, image downloads, data use while roaming,
 * and offline mode. LoadSettings fills the controls from Settings when the form is built. Save
 * writes the values back and persists them with WriteSettings, while Cancel leaves Settings as
 * they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
        /// <summary>
        /// Summary description for SettingsConnectivityForm.
        /// </summary>
        public class SettingsConnectivityForm : System.Windows.Forms.Form
        {
                private
                        System.ComponentModel.IContainer components;
                private System.Windows.Forms.MainMenu mainMenu1;
                private System.Windows.Forms.MenuItem menuItem_save;
                private System.Windows.Forms.MenuItem menuItem_cancel;
                private System.Windows.Forms.ComboBox comboBox_download_size;
                private System.Windows.Forms.Label label1;
                private System.Windows.Forms.CheckBox checkBox_offline;
                private System.Windows.Forms.CheckBox checkBox_roaming;
                private System.Windows.Forms.CheckBox checkBox_download_images;
                private System.Windows.Forms.Label label4;

                public SettingsConnectivityForm()
                {
                        //
                        // Required for Windows Form Designer support
                        //
                        InitializeComponent();

                        // Must run after InitializeComponent, because it writes into the controls
                        // that method creates.
                        LoadSettings();
                }

                protected override void Dispose(bool disposing)
                {
                        if (disposing)
                        {
                                if (components != null)
                                {
                                        components.Dispose();
                                }
                        }
                        base.Dispose(disposing);
                }

                #region Windows Form Designer generated code
                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SettingsConnectivityForm));
                        this.mainMenu1 = new System.Windows.Forms.MainMenu();
                        this.menuItem_save = new System.Windows.Forms.MenuItem();
                        this.menuItem_cancel = new System.Windows.Forms.MenuItem();
                        this.comboBox_download_size = new System.Windows.Forms.ComboBox();
                        this.label1 = new System.Windows.Forms.Label();
                        this.checkBox_offline = new System.Windows.Forms.CheckBox();
                        this.checkBox_roaming = new System.Windows.Forms.CheckBox();
                        this.checkBox_download_images = new System.Windows.Forms.CheckBox();
                        this.label4 = new System.Windows.Forms.Label();
                        this.SuspendLayout();
                        // 
                        // mainMenu1
                        // 
                        this.mainMenu1.MenuItems.Add(this.menuItem_save);
                        this.mainMenu1.MenuItems.Add(this.menuItem_cancel);
                        // 
                        // menuItem_save
                        // 
                        resources.ApplyResources(this.menuItem_save, "menuItem_save");
                        this.menuItem_save.Click += new System.EventHandler(this.menuItem_save_Click);
                        // 
                        // menuItem_cancel
                        // 
                        resources.ApplyResources(this.menuItem_cancel, "menuItem_cancel");
                        this.menuItem_cancel.Click += new System.EventHandler(this.menuItem_cancel_Click);
                        // 
                        // comboBox_download_size
                        // 
                        resources.ApplyResources(this.comboBox_download_size, "comboBox_download_size");
                        this.comboBox_download_size.ForeColor = System.Drawing.Color.Black;
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items"));
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items1"));
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items2"));
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items3"));
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items4"));
                        this.comboBox_download_size.Items.Add(resources.GetString("comboBox_download_size.Items5"));
                        this.comboBox_download_size.Name = "comboBox_download_size";
                        // 
                        // label1
                        // 
                        resources.ApplyResources(this.label1, "label1");
                        this.label1.ForeColor = System.Drawing.Color.White;
                        this.label1.Name = "label1";
                        // 
                        // checkBox_offline
                        // 
                        resources.ApplyResources(this.checkBox_offline, "checkBox_offline");
                        this.checkBox_offline.ForeColor = System.Drawing.Color.White;
                        this.checkBox_offline.Name = "checkBox_offline";
                        // 
                        // checkBox_roaming
                        // 
                        resources.ApplyResources(this.checkBox_roaming, "checkBox_roaming");
                        this.checkBox_roaming.ForeColor = System.Drawing.Color.White;
                        this.checkBox_roaming.Name = "checkBox_roaming";
                        // 
                        // checkBox_download_images
                        // 
                        resources.ApplyResources(this.checkBox_download_images, "checkBox_download_images");
                        this.checkBox_download_images.ForeColor = System.Drawing.Color.White;
                        this.checkBox_download_images.Name = "checkBox_download_images";
                        // 
                        // label4
                        // 
                        resources.ApplyResources(this.label4, "label4");
                        this.label4.ForeColor = System.Drawing.Color.White;
                        this.label4.Name = "label4";
                        // 
                        // SettingsConnectivityForm
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                        resources.ApplyResources(this, "$this");
                        this.BackColor = System.Drawing.Color.Black;
                        this.Controls.Add(this.label4);
                        this.Controls.Add(this.checkBox_offline);
                        this.Controls.Add(this.checkBox_roaming);
                        this.Controls.Add(this.checkBox_download_images);
                        this.Controls.Add(this.comboBox_download_size);
                        this.Controls.Add(this.label1);
                        this.Menu = this.mainMenu1;
                        this.Name = "SettingsConnectivityForm";
                        this.ResumeLayout(false);
                }
                #endregion

                public void LoadSettings()
                {
                        // Writes the count followed by " Articles", so 50 becomes "50 Articles".
                        // Save parses the leading number back out of this text.
                        this.comboBox_download_size.Text = Settings.download_size + " Articles";
                        this.checkBox_download_images.Checked = Settings.download_images;
                        this.checkBox_roaming.Checked = Settings.data_while_roaming_enabled;
                        // Offline mode can be chosen only when a cache exists. Without one the box
                        // is cleared and disabled, so Save then writes false.
                        if (SpeeedReader.DoesCacheExist())
                        {
                                checkBox_offline.Enabled = true;
                                this.checkBox_offline.Checked = Settings.offline_mode_enabled;
                        }
                        else
                        {
                                this.checkBox_offline.Checked = checkBox_offline.Enabled = false;
                        }
                }

                /// <summary>
                /// Splits the combo text on spaces and parses the first part, so "50 Articles"
                /// stores 50. Text without a leading integer makes int.Parse throw a
                /// FormatException before anything is saved.
                /// </summary>
                private void menuItem_save_Click(object sender, EventArgs e)
                {
                        // save download size
                        Settings.download_size = int.Parse(this.comboBox_download_size.Text.Split(' ')[0]);

                        // save download images permission
                        Settings.download_images = this.checkBox_download_images.Checked;

                        // save offline permission
                        Settings.offline_mode_enabled = this.checkBox_offline.Checked;

                        // save roaming permission
                        Settings.data_while_roaming_enabled = this.checkBox_roaming.Checked;

                        // Persists all four values together. The assignments above have already
                        // updated the in-memory Settings.
                        Settings.WriteSettings();

                        // Setting DialogResult on the modal form closes it, and ShowDialog returns
                        // OK.
                        this.DialogResult = DialogResult.OK;
                }

                private void menuItem_cancel_Click(object sender, EventArgs e)
                {
                        // Closes the form without touching Settings, so any changes made in the
                        // controls are dropped.
                        this.DialogResult = DialogResult.Cancel;
                }
        }
}

/*
 * Shows a login screen that reads saved credentials and switches from Settings, lets the user log
 * in online or offline, and stores the outcome back into Settings. The constructor fills in the
 * fields and can start a login at once. menuItem_login_Click checks the fields and hands Login to
 * ThreadFactory.DoWork. Login reaches controls only through the self-invoking callback methods,
 * which run each access on the form's thread and wait for it. A finished login closes the form
 * with DialogResult.Yes, and Exit closes it with DialogResult.Cancel.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
        /// <summary>
        /// Summary description for LoginForm.
        /// </summary>
        public class LoginForm : System.Windows.Forms.Form
        {
                /// <summary>
                /// Stays null because InitializeComponent here never assigns it, so Dispose skips
                /// it.
                /// </summary>
                private
                        System.ComponentModel.IContainer components;
                private System.Windows.Forms.MainMenu mainMenu1;
                private System.Windows.Forms.Label label1;
                private System.Windows.Forms.TextBox textBox_username;
                private System.Windows.Forms.Label label2;
                private System.Windows.Forms.Label label4;
                private System.Windows.Forms.TextBox textBox_password;
                private System.Windows.Forms.MenuItem menuItem_login;
                private System.Windows.Forms.Panel panel_textbox;
                private System.Windows.Forms.MenuItem menuItem_menu;
                private System.Windows.Forms.Label label_version;
                /// <summary>
                /// The designer disables this item, and it is enabled only while Remember Me is
                /// checked, so auto-login can only be stored together with saved credentials.
                /// </summary>
                private System.Windows.Forms.MenuItem menuItem_login_auto;
                private System.Windows.Forms.MenuItem menuItem_login_offline;
                private System.Windows.Forms.MenuItem menuItem_exit;
                private System.Windows.Forms.MenuItem menuItem_settings;
                private System.Windows.Forms.MenuItem menuItem_appearance;
                private System.Windows.Forms.MenuItem menuItem_behavior;
                private System.Windows.Forms.MenuItem menuItem_connectivity;
                private System.Windows.Forms.MenuItem menuItem_social;
                /// <summary>
                /// Acts as a menu separator, since its text is a single dash.
                /// </summary>
                private System.Windows.Forms.MenuItem menuItem1;
                private System.Windows.Forms.MenuItem menuItem_remember_me;
                private System.Windows.Forms.MenuItem menuItem_about;
                private System.Windows.Forms.PictureBox pictureBox1;

                public LoginForm()
                {
                        //
                        // Required for Windows Form Designer support
                        //
                        InitializeComponent();
                        // With MajorVersion 1 and MinorVersion 4 the label reads "Speeed Reader
                        // v1.4".
                        label_version.Text = "Speeed Reader v" + SpeeedReader.MajorVersion() + "." + SpeeedReader.MinorVersion();

                        // load credentials from last login, if any
                        String username = Settings.username;
                        String password = Settings.password;

                        // The check mark follows the stored setting even though the item stays
                        // disabled unless saved credentials are found below.
                        this.menuItem_login_auto.Checked = Settings.auto_login;
                        // Offline login needs a local cache. Without one the item is disabled and
                        // unchecked, whatever the stored setting says.
                        if (SpeeedReader.DoesCacheExist())
                        {
                                this.menuItem_login_offline.Enabled = true;
                                this.menuItem_login_offline.Checked = Settings.offline_mode_enabled;
                        }
                        else
                        {
                                this.menuItem_login_offline.Checked = this.menuItem_login_offline.Enabled = false;
                        }
                        // Leaves the item checked only when it is enabled and the setting is on,
                        // so a disabled item is never shown checked.
                        this.menuItem_login_offline.Checked = this.menuItem_login_offline.Enabled && Settings.offline_mode_enabled;

                        // Both saved values must be non-null and non-empty. A pair cleared to
                        // String.Empty by an earlier login without Remember Me skips both the
                        // prefill and auto-login.
                        if (username != null && password != null && username.Length > 0 && password.Length > 0)
                        {
                                this.textBox_username.Text = username;
                                this.textBox_password.Text = password;
                                // The chained assignment checks Remember Me and enables the
                                // auto-login item, the same state the Remember Me toggle produces.
                                this.menuItem_login_auto.Enabled = this.menuItem_remember_me.Checked = true;

                                if (Settings.auto_login == true)
                                {
                                        // The login runs on a worker thread; a handle made here, on the form's
                                        // own thread, makes its calls back into the form wait for this thread.
                                        this.CreateHandle();
                                        // Takes the same path as a Login click, empty-field check
                                        // included, before the constructor returns and before the
                                        // form is shown.
                                        this.menuItem_login_Click(this, EventArgs.Empty);
                                }
                        }
                }

                private void menuItem_about_Click(object sender, EventArgs e)
                {
                        // Shown modelessly and not disposed here, unlike the settings dialogs
                        // below.
                        AboutForm aboutForm = new AboutForm(0);
                        aboutForm.Show();
                }

                private void menuItem_appearance_Click(object sender, EventArgs e)
                {
                        // The using block disposes the dialog once the modal ShowDialog call
                        // returns.
                        using (SettingsAppearanceForm settingsDlg = new SettingsAppearanceForm())
                        {
                                settingsDlg.ShowDialog();
                        }
                }

                private void menuItem_behavior_Click(object sender, EventArgs e)
                {
                        using (SettingsBehaviorForm settingsDlg = new SettingsBehaviorForm())
                        {
                                settingsDlg.ShowDialog();
                        }
                }

                private void menuItem_connectivity_Click(object sender, EventArgs e)
                {
                        // On Save this dialog writes its choices into Settings, including
                        // offline_mode_enabled, which this form also reads and writes.
                        using (SettingsConnectivityForm settingsDlg = new SettingsConnectivityForm())
                        {
                                settingsDlg.ShowDialog();
                        }
                }

                private void menuItem_social_Click(object sender, EventArgs e)
                {
                        using (SettingsSocialForm settingsDlg = new SettingsSocialForm())
                        {
                                settingsDlg.ShowDialog();
                        }
                }

                #region Events

                private void menuItem_login_Click(object sender, EventArgs e)
                {
                        // Rejects an empty username or password before any thread work starts.
                        // Input made only of whitespace passes this check.
                        if (this.textBox_username.Text.Length < 1 || this.textBox_password.Text.Length < 1)
                        {
                                MainForm.DisplayMessageBox("Please enter username/password");
                                return;
                        }

                        // Login gets no state object and reads the fields back through
                        // GetCredentialsCallback instead.
                        ThreadFactory.DoWork(new WaitCallback(Login));
                }

                private void menuItem_exit_Click(object sender, EventArgs e)
                {
                        // Cancel tells the caller that no login happened, as opposed to the Yes
                        // set by LoginPanelCloseCallback.
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                }
                #endregion

                #region Cross-thread Control Access Routines

                delegate bool _isOfflineModeChecked();
                /// <summary>
                /// Each routine in this region tests InvokeRequired. When called from another
                /// thread, it re-invokes itself through its matching delegate with Invoke, which
                /// blocks the caller until the form's thread has run it and hands back any result.
                /// On the form's thread it reads or changes the control directly.
                /// </summary>
                private bool IsOfflineModeChecked()
                {
                        if (this.InvokeRequired)
                        {
                                return (bool)this.Invoke(new _isOfflineModeChecked(IsOfflineModeChecked));
                        }

                        return this.menuItem_login_offline.Checked;
                }

                delegate void _enableFormCallback(bool enable);
                private void EnableFormCallback(bool enable)
                {
                        // Tests the username box rather than the form. Both are created on the
                        // form's thread, so either gives the same answer.
                        if (this.textBox_username.InvokeRequired)
                        {
                                this.textBox_username.Invoke(new _enableFormCallback(EnableFormCallback), enable);
                        }
                        else
                        {
                                this.textBox_username.Enabled = enable;
                                this.textBox_password.Enabled = enable;
                                this.menuItem_login.Enabled = enable;
                                this.menuItem_remember_me.Enabled = enable;
                                this.menuItem_login_auto.Enabled = enable;
                                // The offline item is re-enabled only when a cache exists, so it
                                // stays disabled otherwise, as the constructor left it.
                                if (SpeeedReader.DoesCacheExist())
                                {
                                        menuItem_login_offline.Enabled = enable;
                                }
                        }
                }

                delegate string[] _getCredentialsCallback();
                private string[] GetCredentialsCallback()
                {
                        if (this.textBox_username.InvokeRequired)
                        {
                                return (string[])this.textBox_username.Invoke(new _getCredentialsCallback(GetCredentialsCallback));
                        }
                        else
                        {
                                // Index 0 holds the username and index 1 the password, and Login
                                // reads them back in this order.
                                string[] credentials = new string[2];
                                credentials[0] = this.textBox_username.Text;
                                credentials[1] = this.textBox_password.Text;
                                return credentials;
                        }
                }

                delegate void _enableWaitCursorCallback(bool enable);
                private void EnableWaitCursorCallback(bool enable)
                {
                        if (this.InvokeRequired)
                        {
                                this.Invoke(new _enableWaitCursorCallback(EnableWaitCursorCallback), enable);
                        }
                        else if (enable == false)
                        {
                                Cursor.Current = Cursors.WaitCursor;
                        }
                        else
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                delegate void _loginPanelCloseCallback();
                private void LoginPanelCloseCallback()
                {
                        if (this.InvokeRequired)
                        {
                                this.Invoke(new _loginPanelCloseCallback(LoginPanelCloseCallback));
                        }
                        else
                        {
                                // Yes marks a finished login, online or offline. Close then ends
                                // the form on its own thread.
                                this.DialogResult = DialogResult.Yes;
                                this.Close();
                        }
                }

                delegate bool _isCheckedRememberMeCallback();
                private bool IsCheckedRememberMeCallback()
                {
                        if (this.InvokeRequired)
                        {
                                return (bool)this.Invoke(new _isCheckedRememberMeCallback(IsCheckedRememberMeCallback));
                        }

                        return this.menuItem_remember_me.Checked;
                }

                delegate bool _isCheckedAutoLoginCallback();
                private bool IsCheckedAutoLoginCallback()
                {
                        if (this.InvokeRequired)
                        {
                                return (bool)this.Invoke(new _isCheckedAutoLoginCallback(IsCheckedAutoLoginCallback));
                        }

                        return menuItem_login_auto.Checked;
                }

                delegate void _updateStatusBarCallback(String value);
                #endregion

                /// <summary>
                /// There are three outcomes. A successful online login saves or clears the
                /// credentials and closes the form. Offline mode saves the settings and closes
                /// without calling SpeeedReader.Login. Otherwise an error is shown and the form is
                /// re-enabled for another try. stateInfo is ignored.
                /// </summary>
                private void Login(object stateInfo)
                {
                        EnableWaitCursorCallback(false);
                        EnableFormCallback(false);
                        // Copied into Settings before the attempt, so it is set in every branch,
                        // but only the success and offline branches call WriteSettings.
                        Settings.offline_mode_enabled = IsOfflineModeChecked();

                        // try to log in
                        if (IsOfflineModeChecked() == false && SpeeedReader.Login(GetCredentialsCallback()))
                        {
                                // cache credentials if necessary, else forget those cached before
                                if (IsCheckedRememberMeCallback() == true)
                                {
                                        // The fields are read from the form again rather than
                                        // reusing the array passed to SpeeedReader.Login.
                                        String[] credentials = GetCredentialsCallback();
                                        Settings.username = credentials[0];
                                        Settings.password = credentials[1];
                                        // Auto-login is saved only in this branch. The toggle
                                        // handler keeps it unchecked whenever Remember Me is off.
                                        Settings.auto_login = IsCheckedAutoLoginCallback();
                                        Settings.WriteSettings();
                                }
                                else
                                {
                                        // Empty strings make the constructor's length check fail
                                        // next time, so neither the prefill nor auto-login
                                        // happens.
                                        Settings.username = Settings.password = String.Empty;
                                        Settings.auto_login = false;
                                        Settings.WriteSettings();
                                }

                                // Restores the cursor before closing. The controls stay disabled
                                // because the form is about to close.
                                EnableWaitCursorCallback(true);
                                LoginPanelCloseCallback();
                        }
                        else if (IsOfflineModeChecked() == true)
                        {
                                // Reached only when offline mode is checked. The short-circuit in
                                // the first test keeps SpeeedReader.Login from being called at
                                // all.
                                Settings.WriteSettings();

                                EnableWaitCursorCallback(true);
                                EnableFormCallback(true);
                                LoginPanelCloseCallback();
                        }
                        else
                        {
                                // Reached when offline mode is off and SpeeedReader.Login returns
                                // false. WriteSettings is not called, and the controls come back
                                // on for another attempt.
                                MainForm.DisplayMessageBox("Unable to login, try again");
                                EnableWaitCursorCallback(true);
                                EnableFormCallback(true);
                        }
                }

                private void menuItem_remember_me_Click(object sender, EventArgs e)
                {
                        // Unchecking also unchecks and disables auto-login, which keeps the rule
                        // that auto-login needs Remember Me.
                        if (menuItem_remember_me.Checked)
                        {
                                menuItem_remember_me.Checked = false;
                                menuItem_login_auto.Enabled = false;
                                menuItem_login_auto.Checked = false;
                        }
                        else
                        {
                                menuItem_remember_me.Checked = true;
                                menuItem_login_auto.Enabled = true;
                        }
                }

                private void menuItem_login_offline_Click(object sender, EventArgs e)
                {
                        // Only the check mark flips. Login reads it when the login runs.
                        if (menuItem_login_offline.Checked)
                        {
                                menuItem_login_offline.Checked = false;
                        }
                        else
                        {
                                menuItem_login_offline.Checked = true;
                        }
                }

                private void menuItem_login_auto_Click(object sender, EventArgs e)
                {
                        // Only the check mark flips here. Login saves it, and only when Remember
                        // Me is checked.
                        if (menuItem_login_auto.Checked)
                        {
                                menuItem_login_auto.Checked = false;
                        }
                        else
                        {
                                menuItem_login_auto.Checked = true;
                        }
                }

                #region Dispose
                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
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
                #endregion

                #region Windows Form Designer generated code
                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (LoginForm));
                        this.mainMenu1 = new System.Windows.Forms.MainMenu();
                        this.menuItem_login = new System.Windows.Forms.MenuItem();
                        this.menuItem_menu = new System.Windows.Forms.MenuItem();
                        this.menuItem_remember_me = new System.Windows.Forms.MenuItem();
                        this.menuItem_login_auto = new System.Windows.Forms.MenuItem();
                        this.menuItem_login_offline = new System.Windows.Forms.MenuItem();
                        this.menuItem1 = new System.Windows.Forms.MenuItem();
                        this.menuItem_settings = new System.Windows.Forms.MenuItem();
                        this.menuItem_appearance = new System.Windows.Forms.MenuItem();
                        this.menuItem_behavior = new System.Windows.Forms.MenuItem();
                        this.menuItem_connectivity = new System.Windows.Forms.MenuItem();
                        this.menuItem_social = new System.Windows.Forms.MenuItem();
                        this.menuItem_about = new System.Windows.Forms.MenuItem();
                        this.menuItem_exit = new System.Windows.Forms.MenuItem();
                        this.label1 = new System.Windows.Forms.Label();
                        this.textBox_username = new System.Windows.Forms.TextBox();
                        this.label2 = new System.Windows.Forms.Label();
                        this.label4 = new System.Windows.Forms.Label();
                        this.textBox_password = new System.Windows.Forms.TextBox();
                        this.panel_textbox = new System.Windows.Forms.Panel();
                        this.pictureBox1 = new System.Windows.Forms.PictureBox();
                        this.label_version = new System.Windows.Forms.Label();
                        this.panel_textbox.SuspendLayout();
                        this.SuspendLayout();
                        // 
                        // mainMenu1
                        // 
                        this.mainMenu1.MenuItems.Add(this.menuItem_login);
                        this.mainMenu1.MenuItems.Add(this.menuItem_menu);
                        // 
                        // menuItem_login
                        // 
                        this.menuItem_login.Text = "Login";
                        this.menuItem_login.Click += new System.EventHandler(this.menuItem_login_Click);
                        // 
                        // menuItem_menu
                        // 
                        this.menuItem_menu.MenuItems.Add(this.menuItem_remember_me);
                        this.menuItem_menu.MenuItems.Add(this.menuItem_login_auto);
                        this.menuItem_menu.MenuItems.Add(this.menuItem_login_offline);
                        this.menuItem_menu.MenuItems.Add(this.menuItem1);
                        this.menuItem_menu.MenuItems.Add(this.menuItem_settings);
                        this.menuItem_menu.MenuItems.Add(this.menuItem_about);
                        this.menuItem_menu.MenuItems.Add(this.menuItem_exit);
                        this.menuItem_menu.Text = "Menu";
                        // 
                        // menuItem_remember_me
                        // 
                        this.menuItem_remember_me.Text = "Remember Me";
                        this.menuItem_remember_me.Click += new System.EventHandler(this.menuItem_remember_me_Click);
                        // 
                        // menuItem_login_auto
                        // 
                        this.menuItem_login_auto.Enabled = false;
                        this.menuItem_login_auto.Text = "Login Automatically";
                        this.menuItem_login_auto.Click += new System.EventHandler(this.menuItem_login_auto_Click);
                        // 
                        // menuItem_login_offline
                        // 
                        this.menuItem_login_offline.Text = "Login Offline";
                        this.menuItem_login_offline.Click += new System.EventHandler(this.menuItem_login_offline_Click);
                        // 
                        // menuItem1
                        // 
                        this.menuItem1.Text = "-";
                        // 
                        // menuItem_settings
                        // 
                        this.menuItem_settings.MenuItems.Add(this.menuItem_appearance);
                        this.menuItem_settings.MenuItems.Add(this.menuItem_behavior);
                        this.menuItem_settings.MenuItems.Add(this.menuItem_connectivity);
                        this.menuItem_settings.MenuItems.Add(this.menuItem_social);
                        this.menuItem_settings.Text = "Settings";
                        // 
                        // menuItem_appearance
                        // 
                        this.menuItem_appearance.Text = "Appearance...";
                        this.menuItem_appearance.Click += new System.EventHandler(this.menuItem_appearance_Click);
                        // 
                        // menuItem_behavior
                        // 
                        this.menuItem_behavior.Text = "Behavior...";
                        this.menuItem_behavior.Click += new System.EventHandler(this.menuItem_behavior_Click);
                        // 
                        // menuItem_connectivity
                        // 
                        this.menuItem_connectivity.Text = "Connectivity...";
                        this.menuItem_connectivity.Click += new System.EventHandler(this.menuItem_connectivity_Click);
                        // 
                        // menuItem_social
                        // 
                        this.menuItem_social.Text = "Social...";
                        this.menuItem_social.Click += new System.EventHandler(this.menuItem_social_Click);
                        // 
                        // menuItem_about
                        // 
                        this.menuItem_about.Text = "About...";
                        this.menuItem_about.Click += new System.EventHandler(this.menuItem_about_Click);
                        // 
                        // menuItem_exit
                        // 
                        this.menuItem_exit.Text = "Exit";
                        this.menuItem_exit.Click += new System.EventHandler(this.menuItem_exit_Click);
                        // 
                        // label1
                        // 
                        this.label1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                | System.Windows.Forms.AnchorStyles.Right));
                        this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
                        this.label1.ForeColor = System.Drawing.Color.White;
                        this.label1.Location = new System.Drawing.Point(3, 227);
                        this.label1.Name = "label1";
                        this.label1.Size = new System.Drawing.Size(474, 28);
                        this.label1.Text = "Enter your Google Reader account credentials";
                        this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        // 
                        // textBox_username
                        // 
                        this.textBox_username.AcceptsReturn = true;
                        this.textBox_username.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                | System.Windows.Forms.AnchorStyles.Right));
                        this.textBox_username.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        this.textBox_username.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.textBox_username.Location = new System.Drawing.Point(12, 76);
                        this.textBox_username.MaxLength = 64;
                        this.textBox_username.Name = "textBox_username";
                        this.textBox_username.Size = new System.Drawing.Size(456, 51);
                        this.textBox_username.TabIndex = 1;
                        this.textBox_username.WordWrap = false;
                        // 
                        // label2
                        // 
                        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                        this.label2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                        this.label2.ForeColor = System.Drawing.Color.White;
                        this.label2.Location = new System.Drawing.Point(12, 36);
                        this.label2.Name = "label2";
                        this.label2.Size = new System.Drawing.Size(456, 40);
                        this.label2.Text = "Username";
                        // 
                        // label4
                        // 
                        this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                        this.label4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
                        this.label4.ForeColor = System.Drawing.Color.White;
                        this.label4.Location = new System.Drawing.Point(12, 130);
                        this.label4.Name = "label4";
                        this.label4.Size = new System.Drawing.Size(456, 40);
                        this.label4.Text = "Password";
                        // 
                        // textBox_password
                        // 
                        this.textBox_password.AcceptsReturn = true;
                        this.textBox_password.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                | System.Windows.Forms.AnchorStyles.Right));
                        this.textBox_password.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        this.textBox_password.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
                        this.textBox_password.Location = new System.Drawing.Point(12, 173);
                        this.textBox_password.MaxLength = 64;
                        this.textBox_password.Name = "textBox_password";
                        this.textBox_password.PasswordChar = '*';
                        this.textBox_password.Size = new System.Drawing.Size(456, 51);
                        this.textBox_password.TabIndex = 5;
                        this.textBox_password.WordWrap = false;
                        // 
                        // panel_textbox
                        // 
                        this.panel_textbox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                | System.Windows.Forms.AnchorStyles.Right));
                        this.panel_textbox.BackColor = System.Drawing.Color.Black;
                        this.panel_textbox.Controls.Add(this.pictureBox1);
                        this.panel_textbox.Controls.Add(this.label1);
                        this.panel_textbox.Controls.Add(this.textBox_username);
                        this.panel_textbox.Controls.Add(this.label2);
                        this.panel_textbox.Controls.Add(this.textBox_password);
                        this.panel_textbox.Controls.Add(this.label4);
                        this.panel_textbox.Location = new System.Drawing.Point(0, 0);
                        this.panel_textbox.Name = "panel_textbox";
                        this.panel_textbox.Size = new System.Drawing.Size(480, 263);
                        // 
                        // pictureBox1
                        // 
                        this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
                        this.pictureBox1.Location = new System.Drawing.Point(413, 3);
                        this.pictureBox1.Name = "pictureBox1";
                        this.pictureBox1.Size = new System.Drawing.Size(64, 64);
                        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        // 
                        // label_version
                        // 
                        this.label_version.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                | System.Windows.Forms.AnchorStyles.Right));
                        this.label_version.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
                        this.label_version.ForeColor = System.Drawing.Color.White;
                        this.label_version.Location = new System.Drawing.Point(3, 508);
                        this.label_version.Name = "label_version";
                        this.label_version.Size = new System.Drawing.Size(474, 28);
                        this.label_version.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        // 
                        // LoginForm
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                        this.AutoScroll = true;
                        this.BackColor = System.Drawing.Color.Black;
                        this.ClientSize = new System.Drawing.Size(480, 536);
                        this.Controls.Add(this.label_version);
                        this.Controls.Add(this.panel_textbox);
                        this.KeyPreview = true;
                        this.Location = new System.Drawing.Point(0, 52);
                        this.Menu = this.mainMenu1;
                        this.Name = "LoginForm";
                        this.Text = "Login";
                        this.panel_textbox.ResumeLayout(false);
                        this.ResumeLayout(false);
                }
                #endregion
        }
}

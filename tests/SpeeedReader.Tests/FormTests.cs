/*
 * Exercises LoginForm, the program's startup path and AboutForm by showing real forms, setting
 * their private controls through Ui.Field and clicking menu items through Ui.Click. Watcher
 * catches message boxes and later forms as they open. Each test starts from reset settings and a
 * fresh local StandInServer; the constructor starts the server and Dispose stops it, so no test
 * depends on another's state. ShowLogin keeps the last login form in a field so Dispose can close
 * it if a test leaves it open.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Utilities;
using elvorix.SpeeedReaderUI.Forms;
using ReaderStub;
using Xunit;

namespace SpeeedReaderTests
{
    // The program's forms under Xvfb, against the stand-in server.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Started for each test by Helpers.StartStandIn, which also points Settings at its
        /// address; stopped in Dispose.
        /// </summary>
        private readonly StandInServer _server;
        /// <summary>
        /// Holds only the latest form from ShowLogin; a second call in the same test replaces it.
        /// </summary>
        private LoginForm _login;

        public FormTests()
        {
            // Resetting first gives each test its own cache folder and no settings file, so
            // credentials or caches saved by earlier tests cannot change how login behaves.
            Helpers.ResetSettings();
            _server = Helpers.StartStandIn();
        }

        public void Dispose()
        {
            // Skipped when no test called ShowLogin or when the form is already disposed.
            if (_login != null && !_login.IsDisposed)
                _login.Close();
            _server.Stop();
        }

        private LoginForm ShowLogin(string username, string password)
        {
            _login = new LoginForm();
            // Shown modelessly, so the test thread keeps running and has to pump messages itself
            // through Ui.WaitFor.
            _login.Show();
            Ui.Field<TextBox>(_login, "textBox_username").Text = username;
            Ui.Field<TextBox>(_login, "textBox_password").Text = password;
            return _login;
        }

        private static string LoginMessage(LoginForm login)
        {
            // Started before the click: if the click shows the message box modally, the call does
            // not return until the watcher has read and closed it.
            Watcher message = Watcher.Message();
            Ui.Click(login, "menuItem_login");
            message.Wait();
            return message.text;
        }

        [Fact]
        public void LoginAsksForEmptyFieldsAndStaysOpenWhenRefused()
        {
            LoginForm login = ShowLogin("", "");
            // With both fields empty, a message box asks for them.
            Assert.Equal("Please enter username/password", LoginMessage(login));

            Ui.Field<TextBox>(login, "textBox_username").Text = Helpers.USER;
            Ui.Field<TextBox>(login, "textBox_password").Text = "wrong";
            Assert.Equal("Unable to login, try again", LoginMessage(login));
            // Waits until the username box is enabled again after the refused attempt; the form
            // must still be open and must not have returned Yes.
            Ui.WaitFor(() => Ui.Field<TextBox>(login, "textBox_username").Enabled);
            Assert.False(login.IsDisposed);
            Assert.NotEqual(DialogResult.Yes, login.DialogResult);
        }

        [Fact]
        public void LoginClosesWithYesAndRemembersTheCredentials()
        {
            LoginForm login = ShowLogin(Helpers.USER, Helpers.PASSWORD);
            // Remember me is turned on before logging in, so the credentials get written to
            // settings.txt.
            Ui.Click(login, "menuItem_remember_me");
            Ui.Click(login, "menuItem_login");
            // Login may finish after the click returns, so the test pumps messages until the form
            // sets DialogResult.Yes.
            Ui.WaitFor(() => login.DialogResult == DialogResult.Yes);

            Assert.Contains("username=" + Helpers.USER, Helpers.SettingsFile());
            // The file must not hold the password as entered (the reader_server text is removed
            // before this check), yet clearing Settings.password and rereading the file must
            // restore it.
            Assert.DoesNotContain(Helpers.PASSWORD, Helpers.SettingsFile().Replace("reader_server", ""));
            Settings.password = "";
            Settings.ReadSettings();
            Assert.Equal(Helpers.PASSWORD, Settings.password);

            // A second login form reads the saved settings and starts with Remember me checked;
            // unchecking it and logging in again removes the username from the file and leaves the
            // reread password empty.
            login = ShowLogin(Helpers.USER, Helpers.PASSWORD);
            Assert.True(Ui.Field<MenuItem>(login, "menuItem_remember_me").Checked);
            Ui.Click(login, "menuItem_remember_me");
            Ui.Click(login, "menuItem_login");
            Ui.WaitFor(() => login.DialogResult == DialogResult.Yes);
            Assert.DoesNotContain(Helpers.USER, Helpers.SettingsFile());
            Settings.ReadSettings();
            Assert.Equal("", Settings.password);
        }

        [Fact]
        public void LoginOfflineOnceACacheExists()
        {
            // Offline mode is asked for before any cache exists: the offline item must then be
            // neither enabled nor checked.
            Settings.username = Helpers.USER;
            Settings.offline_mode_enabled = true;
            using (LoginForm before = new LoginForm())
            {
                MenuItem offline = Ui.Field<MenuItem>(before, "menuItem_login_offline");
                Assert.False(offline.Enabled || offline.Checked);
            }
            Settings.offline_mode_enabled = false;
            // Logs in, fetches the lists and caches them through the engine directly, so the next
            // LoginForm finds a cache.
            Assert.True(SpeeedReader.Login(new[] { Helpers.USER, Helpers.PASSWORD }) && SpeeedReader.PopulateLists());
            SpeeedReader.CacheData();

            // Any password is given here: the server is stopped after offline is chosen, and the
            // form still returns Yes and leaves offline mode on.
            LoginForm login = ShowLogin(Helpers.USER, "any");
            Assert.True(Ui.Field<MenuItem>(login, "menuItem_login_offline").Enabled);
            Ui.Click(login, "menuItem_login_offline");
            _server.Stop();
            Ui.Click(login, "menuItem_login");
            Ui.WaitFor(() => login.DialogResult == DialogResult.Yes);
            Assert.True(Settings.offline_mode_enabled);
        }

        [Fact]
        public void TheStartLogsInAutomaticallyAndShowsTheLists()
        {
            // Credentials and auto_login are written to the settings file and then cleared in
            // memory, so the login that follows has to come from Program.Main reading the file.
            Settings.username = Helpers.USER;
            Settings.password = Helpers.PASSWORD;
            Settings.auto_login = true;
            Settings.WriteSettings();
            Settings.username = Settings.password = "";

            string[] nodes = null;
            // Flattens the tag tree into lines, indenting child nodes by two spaces, then closes
            // MainForm so Main can return.
            Watcher main_form = Watcher.For<MainForm>(form =>
            {
                nodes = Ui.Field<TreeView>(form, "treeView_tags").Nodes.Cast<TreeNode>()
                    .SelectMany(n => new[] { n.Text }.Concat(n.Nodes.Cast<TreeNode>().Select(s => "  " + s.Text))).ToArray();
                form.Close();
            });
            // Main runs on a thread of its own in a single-threaded apartment, as Windows Forms
            // requires, and must end within 20 seconds once MainForm is closed.
            Thread program = new Thread(elvorix.SpeeedReaderUI.Program.Main);
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            main_form.Wait();
            Assert.True(program.Join(20000));

            // Each tag with its unread total, followed by its subscriptions indented; Tech Notes
            // appears under both News and Tech.
            Assert.Equal(new[] { "News (5)", "  Example News (3)", "  Tech Notes (2)", "Tech (2)", "  Tech Notes (2)",
                "No Label (1)", "  Quiet Blog (1)" }, nodes);
            Assert.True(SpeeedReader.DoesCacheExist());
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            LoginForm login = ShowLogin("", "");
            Ui.Click(login, "menuItem_about");
            // Clicking About must leave exactly one AboutForm open, or Single throws.
            AboutForm about = Application.OpenForms.OfType<AboutForm>().Single();
            Assert.Equal("Version 1.0.0", Ui.Field<Label>(about, "label_version").Text);
            Assert.Equal("Speeed Reader v1.0", Ui.Field<Label>(login, "label_version").Text);
            about.Close();
        }
    }
}

/*
 * Opens each settings dialog the way the program does: from a menu of a shown LoginForm, from the
 * SettingsForm hub, or directly through ShowDialog, and drives it while it is modal. Dialog starts
 * a Watcher for the dialog type before calling open; the watcher's action runs on the dialog's
 * thread, sets controls and clicks Save or Cancel, and that click ends the modal loop. Most tests
 * open a dialog once with Cancel to show nothing is stored, then again with Save to check both the
 * static Settings and the written settings.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using elvorix.ReaderEngine.Utilities;
using elvorix.SpeeedReaderUI.Forms;
using Xunit;

namespace SpeeedReaderTests
{
    // Each settings form opened as the program opens it: the stored values load, Save stores and
    // writes what was changed, Cancel changes nothing.
    public class SettingsFormTests : IDisposable
    {
        /// <summary>
        /// Shown for the whole test because the settings dialogs are reached from its menu items;
        /// closed in Dispose.
        /// </summary>
        private readonly LoginForm _login;

        public SettingsFormTests()
        {
            // Settings are reset first, so the dialogs load a new user's values and no settings
            // file exists until a Save writes one.
            Helpers.ResetSettings();
            _login = new LoginForm();
            _login.Show();
        }

        public void Dispose()
        {
            _login.Close();
        }

        // open shows the dialog and returns once it is closed; drive works it meanwhile.
        private static void Dialog<T>(Action open, Action<T> drive) where T : Form
        {
            // If drive throws, the watcher closes the dialog so open returns, and Wait throws the
            // failure again.
            Watcher watcher = Watcher.For<T>(drive);
            open();
            watcher.Wait();
        }

        private void FromMenu<T>(string menu_item, Action<T> drive) where T : Form
        {
            // Clicks the LoginForm menu item that opens the dialog of type T.
            Dialog(() => Ui.Click(_login, menu_item), drive);
        }

        [Fact]
        public void Appearance()
        {
            // Stored values the dialog has to show: page_size 20 as the text "20 Items" and theme
            // 1 as the selected index.
            Settings.page_size = 20;
            Settings.theme = 1;
            Settings.show_icons = true;
            FromMenu<SettingsAppearanceForm>("menuItem_appearance", form =>
            {
                Assert.Equal("20 Items", Ui.Field<ComboBox>(form, "comboBox_page_size").Text);
                Assert.Equal(1, Ui.Field<ComboBox>(form, "comboBox_theme").SelectedIndex);
                // A change followed by Cancel must leave page_size at 20.
                Ui.Field<ComboBox>(form, "comboBox_page_size").Text = "40 Items";
                Ui.Click(form, "menuItem_cancel");
            });
            Assert.Equal(20, Settings.page_size);

            FromMenu<SettingsAppearanceForm>("menuItem_appearance", form =>
            {
                Ui.Field<ComboBox>(form, "comboBox_page_size").Text = "40 Items";
                // Theme is stored as the combo box index, so index 2 saves theme 2.
                Ui.Field<ComboBox>(form, "comboBox_theme").SelectedIndex = 2;
                Ui.Field<CheckBox>(form, "checkBox_show_icons").Checked = false;
                Ui.Click(form, "menuItem_save");
            });
            Assert.Equal(40, Settings.page_size);
            Assert.Equal(2, Settings.theme);
            Assert.False(Settings.show_icons);
            // Save also writes the file, checked here by its key=value line.
            Assert.Contains("page_size=40", Helpers.SettingsFile());
        }

        [Fact]
        public void Behavior()
        {
            Settings.refresh_duration = 0;
            Settings.search_results_size = 50;
            Settings.hide_read_items = false;
            FromMenu<SettingsBehaviorForm>("menuItem_behavior", form =>
            {
                // A refresh_duration of 0 shows as "Disabled", and 50 search results show as "50
                // Articles".
                Assert.Equal("Disabled", Ui.Field<ComboBox>(form, "comboBox_refresh_duration").Text);
                Assert.Equal("50 Articles", Ui.Field<ComboBox>(form, "comboBox_search_results").Text);
                Ui.Field<CheckBox>(form, "checkBox_hide_read_items").Checked = true;
                Ui.Click(form, "menuItem_cancel");
            });
            Assert.False(Settings.hide_read_items);

            FromMenu<SettingsBehaviorForm>("menuItem_behavior", form =>
            {
                // The text "30 Minutes" is stored as 30, and "75 Articles" as 75.
                Ui.Field<ComboBox>(form, "comboBox_refresh_duration").Text = "30 Minutes";
                Ui.Field<ComboBox>(form, "comboBox_search_results").Text = "75 Articles";
                Ui.Field<CheckBox>(form, "checkBox_hide_read_items").Checked = true;
                Ui.Click(form, "menuItem_save");
            });
            Assert.Equal(30, Settings.refresh_duration);
            Assert.Equal(75, Settings.search_results_size);
            Assert.True(Settings.hide_read_items);
            Assert.Contains("refresh_duration=30", Helpers.SettingsFile());
        }

        [Fact]
        public void Connectivity()
        {
            Settings.download_images = true;
            FromMenu<SettingsConnectivityForm>("menuItem_connectivity", form =>
            {
                ComboBox sizes = Ui.Field<ComboBox>(form, "comboBox_download_size");
                // The list holds six sizes, the stored 20 shows as "20 Articles", and
                // checkBox_offline is disabled for a new user.
                Assert.Equal(6, sizes.Items.Count);
                Assert.Equal("20 Articles", sizes.Text);
                Assert.False(Ui.Field<CheckBox>(form, "checkBox_offline").Enabled);
                sizes.Text = "50 Articles";
                Ui.Click(form, "menuItem_cancel");
            });
            Assert.Equal(20, Settings.download_size);

            FromMenu<SettingsConnectivityForm>("menuItem_connectivity", form =>
            {
                // Index 5 is the last of the six entries and saves download_size 100.
                Ui.Field<ComboBox>(form, "comboBox_download_size").SelectedIndex = 5;
                Ui.Field<CheckBox>(form, "checkBox_download_images").Checked = false;
                Ui.Field<CheckBox>(form, "checkBox_roaming").Checked = true;
                Ui.Click(form, "menuItem_save");
            });
            Assert.Equal(100, Settings.download_size);
            Assert.False(Settings.download_images);
            // data_while_roaming_enabled follows the roaming check box.
            Assert.True(Settings.data_while_roaming_enabled);
            Assert.Contains("download_size=100", Helpers.SettingsFile());
        }

        [Fact]
        public void Social()
        {
            // twitter_username loads into the text box, and a Cancel keeps "old".
            Settings.twitter_username = "old";
            FromMenu<SettingsSocialForm>("menuItem_social", form =>
            {
                Assert.Equal("old", Ui.Field<TextBox>(form, "textBox_twitter_username").Text);
                Ui.Field<TextBox>(form, "textBox_twitter_username").Text = "new";
                Ui.Click(form, "menuItem_cancel");
            });
            Assert.Equal("old", Settings.twitter_username);

            FromMenu<SettingsSocialForm>("menuItem_social", form =>
            {
                Ui.Field<TextBox>(form, "textBox_twitter_username").Text = "speeed";
                Ui.Field<TextBox>(form, "textBox_twitter_password").Text = "tweet secret";
                Ui.Field<CheckBox>(form, "checkBox_use_tiny_url").Checked = false;
                Ui.Click(form, "menuItem_save");
            });
            Assert.Equal("speeed", Settings.twitter_username);
            Assert.Equal("tweet secret", Settings.twitter_password);
            Assert.False(Settings.use_tiny_url);
            Assert.Contains("twitter_username=speeed", Helpers.SettingsFile());
            // The Twitter password is kept in Settings but not written to the file as entered.
            Assert.DoesNotContain("tweet secret", Helpers.SettingsFile());
        }

        [Fact]
        public void TheSettingsHubOpensEachForm()
        {
            // The hub is shown modelessly; each button opens a modal dialog that Dialog's watcher
            // cancels, and its close item must dispose the hub.
            SettingsForm hub = new SettingsForm();
            hub.Show();
            Dialog<SettingsAppearanceForm>(() => Ui.Field<Button>(hub, "button_appearance").PerformClick(), f => Ui.Click(f, "menuItem_cancel"));
            Dialog<SettingsBehaviorForm>(() => Ui.Field<Button>(hub, "button_behavior").PerformClick(), f => Ui.Click(f, "menuItem_cancel"));
            Dialog<SettingsSocialForm>(() => Ui.Field<Button>(hub, "button_social").PerformClick(), f => Ui.Click(f, "menuItem_cancel"));
            Ui.Click(hub, "menuItem_close");
            Assert.True(hub.IsDisposed);
        }

        [Fact]
        public void SettingsStandardRefusesANumberAndChangesNothing()
        {
            Settings.refresh_duration = 0;
            Settings.page_size = 20;
            // SettingsStandard gathers several settings on one form; it is opened directly with
            // ShowDialog and disposed by the using block.
            Action open = () => { using (SettingsStandard form = new SettingsStandard()) form.ShowDialog(); };
            string message = null;
            Dialog<SettingsStandard>(open, form =>
            {
                // The interval box starts disabled and is enabled by checking auto refresh.
                TextBox interval = Ui.Field<TextBox>(form, "textBox_auto_update");
                Assert.False(interval.Enabled);
                Ui.Field<CheckBox>(form, "checkBox_auto_refresh").CheckState = CheckState.Checked;
                Assert.True(interval.Enabled);
                interval.Text = "45";
                Ui.Field<TextBox>(form, "textBox_twitter_username").Text = "changed";
                // A page size of 40000 makes Save refuse with a message box, and the other changes
                // on the form, including the username and interval, must not be stored.
                Ui.Field<TextBox>(form, "textBox_page_size").Text = "40000";
                // Started before Save; the message text is copied out so the assertion can run
                // after the dialog has closed.
                Watcher box = Watcher.Message();
                Ui.Click(form, "menuItem_save");
                box.Wait();
                message = box.text;
                Ui.Click(form, "menuItem_cancel");
            });
            Assert.Equal("Please enter numeric values only for Download Size, Page Size, & Refresh Duration", message);
            Assert.Equal("", Settings.twitter_username);
            Assert.Equal(0, Settings.refresh_duration);

            // Reopened, the form still shows page size 20, and valid values are saved: 45 minutes,
            // page size 30 and the username, with page_size=30 written to the file.
            Dialog<SettingsStandard>(open, form =>
            {
                Assert.Equal("20", Ui.Field<TextBox>(form, "textBox_page_size").Text);
                Ui.Field<CheckBox>(form, "checkBox_auto_refresh").CheckState = CheckState.Checked;
                Ui.Field<TextBox>(form, "textBox_auto_update").Text = "45";
                Ui.Field<TextBox>(form, "textBox_page_size").Text = "30";
                Ui.Field<TextBox>(form, "textBox_twitter_username").Text = "changed";
                Ui.Click(form, "menuItem_save");
            });
            Assert.Equal(45, Settings.refresh_duration);
            Assert.Equal(30, Settings.page_size);
            Assert.Equal("changed", Settings.twitter_username);
            Assert.Contains("page_size=30", Helpers.SettingsFile());
        }
    }
}

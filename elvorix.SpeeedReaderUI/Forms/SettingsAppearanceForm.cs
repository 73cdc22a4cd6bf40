/*
 * Copies the stored appearance settings into the form's controls and back. The constructor builds
 * the controls, then fills them from Settings; Save copies each control back, persists with
 * WriteSettings and closes with OK, while Cancel closes without touching Settings.
 */
using System;
using System.Windows.Forms;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
    /// <summary>
    /// Form for configuring the appearance settings.
    /// </summary>
    public partial class SettingsAppearanceForm : System.Windows.Forms.Form
    {
        

        public SettingsAppearanceForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must follow InitializeComponent, which creates the controls this fills.
            LoadSettings();
        }

        public void LoadSettings()
        {
            // Page size is matched by display text, so 20 becomes "20 Items".
            comboBox_page_size.Text = Settings.page_size + " Items";
            checkBox_show_progress.Checked = Settings.show_progress_bar;
            // Index follows item order: 0 Small, 1 Normal.
            comboBox_item_size.SelectedIndex = Settings.item_size;
            checkBox_show_icons.Checked = Settings.show_icons;
            comboBox_theme.SelectedIndex = Settings.theme;
            checkBox_simple_lists.Checked = Settings.use_smaller_list_font;

           

        }


        

        private void menuItem_save_Click(object sender, EventArgs e)
        {
            Settings.theme = comboBox_theme.SelectedIndex;
            // Takes the number before the first space, so "25 Items" gives 25.
            Settings.page_size = int.Parse(comboBox_page_size.Text.Split(' ')[0]);
            Settings.show_progress_bar = checkBox_show_progress.Checked;
            Settings.item_size = comboBox_item_size.SelectedIndex;
            Settings.show_icons = checkBox_show_icons.Checked;
            Settings.use_smaller_list_font = checkBox_simple_lists.Checked;
            Settings.WriteSettings();

            // On a modal form, setting DialogResult also closes it.
            DialogResult = System.Windows.Forms.DialogResult.OK;

        }

        private void menuItem_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        



       
    }
}

namespace elvorix.SpeeedReaderUI.Forms
{
    partial class SettingsAppearanceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem_save;
        private System.Windows.Forms.MenuItem menuItem_cancel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox_page_size;
        private System.Windows.Forms.CheckBox checkBox_show_progress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_item_size;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox_show_icons;
        private System.Windows.Forms.ComboBox comboBox_theme;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox_simple_lists;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem_save = new System.Windows.Forms.MenuItem();
            this.menuItem_cancel = new System.Windows.Forms.MenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_page_size = new System.Windows.Forms.ComboBox();
            this.checkBox_show_progress = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_item_size = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox_show_icons = new System.Windows.Forms.CheckBox();
            this.comboBox_theme = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBox_simple_lists = new System.Windows.Forms.CheckBox();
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
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(5, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(155, 40);
            this.label4.Text = "Page Size";
            // 
            // comboBox_page_size
            // 
            this.comboBox_page_size.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.comboBox_page_size.Items.Add("5 Items");
            this.comboBox_page_size.Items.Add("10 Items");
            this.comboBox_page_size.Items.Add("15 Items");
            this.comboBox_page_size.Items.Add("20 Items");
            this.comboBox_page_size.Items.Add("25 Items");
            this.comboBox_page_size.Items.Add("30 Items");
            this.comboBox_page_size.Items.Add("40 Items");
            this.comboBox_page_size.Items.Add("50 Items");
            this.comboBox_page_size.Location = new System.Drawing.Point(180, 103);
            this.comboBox_page_size.Name = "comboBox_page_size";
            this.comboBox_page_size.Size = new System.Drawing.Size(200, 51);
            this.comboBox_page_size.TabIndex = 2;
            // 
            // checkBox_show_progress
            // 
            this.checkBox_show_progress.BackColor = System.Drawing.Color.Black;
            this.checkBox_show_progress.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.checkBox_show_progress.ForeColor = System.Drawing.Color.White;
            this.checkBox_show_progress.Location = new System.Drawing.Point(5, 217);
            this.checkBox_show_progress.Name = "checkBox_show_progress";
            this.checkBox_show_progress.Size = new System.Drawing.Size(362, 40);
            this.checkBox_show_progress.TabIndex = 4;
            this.checkBox_show_progress.Text = "Show Progress Bar";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 40);
            this.label1.Text = "Item Size";
            // 
            // comboBox_item_size
            // 
            this.comboBox_item_size.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.comboBox_item_size.Items.Add("Small");
            this.comboBox_item_size.Items.Add("Normal");
            this.comboBox_item_size.Location = new System.Drawing.Point(180, 46);
            this.comboBox_item_size.Name = "comboBox_item_size";
            this.comboBox_item_size.Size = new System.Drawing.Size(200, 51);
            this.comboBox_item_size.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(472, 33);
            this.label2.Text = "Configure the appearance of Speeed Reader";
            // 
            // checkBox_show_icons
            // 
            this.checkBox_show_icons.BackColor = System.Drawing.Color.Black;
            this.checkBox_show_icons.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.checkBox_show_icons.ForeColor = System.Drawing.Color.White;
            this.checkBox_show_icons.Location = new System.Drawing.Point(5, 263);
            this.checkBox_show_icons.Name = "checkBox_show_icons";
            this.checkBox_show_icons.Size = new System.Drawing.Size(362, 40);
            this.checkBox_show_icons.TabIndex = 5;
            this.checkBox_show_icons.Text = "Show Icons";
            // 
            // comboBox_theme
            // 
            this.comboBox_theme.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.comboBox_theme.Items.Add("Normal");
            this.comboBox_theme.Items.Add("Noir");
            this.comboBox_theme.Items.Add("Beach");
            this.comboBox_theme.Location = new System.Drawing.Point(180, 160);
            this.comboBox_theme.Name = "comboBox_theme";
            this.comboBox_theme.Size = new System.Drawing.Size(200, 51);
            this.comboBox_theme.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(5, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(155, 40);
            this.label3.Text = "Theme";
            // 
            // checkBox_simple_lists
            // 
            this.checkBox_simple_lists.BackColor = System.Drawing.Color.Black;
            this.checkBox_simple_lists.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.checkBox_simple_lists.ForeColor = System.Drawing.Color.White;
            this.checkBox_simple_lists.Location = new System.Drawing.Point(5, 309);
            this.checkBox_simple_lists.Name = "checkBox_simple_lists";
            this.checkBox_simple_lists.Size = new System.Drawing.Size(471, 40);
            this.checkBox_simple_lists.TabIndex = 6;
            this.checkBox_simple_lists.Text = "Use Smaller List Font";
            // 
            // SettingsAppearanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.checkBox_simple_lists);
            this.Controls.Add(this.comboBox_theme);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBox_show_icons);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox_item_size);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox_show_progress);
            this.Controls.Add(this.comboBox_page_size);
            this.Controls.Add(this.label4);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "SettingsAppearanceForm";
            this.Text = "Appearance";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

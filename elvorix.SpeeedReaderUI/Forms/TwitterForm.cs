/*
 * Lets the user post an article to the microblogging service: the constructor builds the message
 * from the title and a shortened link, and the counter label shows how many of 140 characters are
 * left. Pressing Tweet copies the text into message and hands Tweet to ThreadFactory.DoWork. The
 * callback methods use Invoke to rerun themselves on the UI thread when called from another
 * thread, so Tweet can change the cursor, controls and form through them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using elvorix.ReaderEngine.Utilities;
using elvorix.ReaderEngine.Adapters;

namespace elvorix.SpeeedReaderUI.Forms
{
	public class TwitterForm : Form
	{
		/// <summary>
		/// Holds the text captured on the UI thread when Tweet is pressed, so Tweet reads this copy
		/// instead of the TextBox.
		/// </summary>
		private string message;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem_tweet;
		private System.Windows.Forms.MenuItem menuItem_cancel;
		private System.Windows.Forms.TextBox textBox_message;
		private System.Windows.Forms.Label label_char_count;

		public TwitterForm(string url, string title)
		{
			InitializeComponent();

			EnableWaitCursorCallback(true);

			// Construct the message
			textBox_message.Text = title + " -> " + WebManager.ShortenUrl(url);

			// The suffix is 20 characters, so adding it only below 120 keeps the prefilled text at
			// most 139 characters.
			if (textBox_message.Text.Length < 120)
				textBox_message.Text += " (via #SpeeedReader)";

			// Set char counter
			label_char_count.Text = (140 - textBox_message.Text.Length).ToString();

			EnableWaitCursorCallback(false);
		}

		#region Callbacks
		private delegate void _closeCallback();
		private void CloseCallback()
		{
			if (this.InvokeRequired)
			{
				_closeCallback _callback = new _closeCallback(this.CloseCallback);
				this.Invoke(_callback);
				return;
			}

			this.Close();
		}

		private delegate void _enableFormCallBack(bool enable);
		private void EnableFormCallback(bool enable)
		{
			if (this.InvokeRequired)
			{
				_enableFormCallBack _callback = new _enableFormCallBack(this.EnableFormCallback);
				this.Invoke(_callback, new object[] { enable });
				return;
			}

			this.textBox_message.Enabled = enable;
			this.menuItem_cancel.Enabled = enable;
			this.menuItem_tweet.Enabled = enable;

		}

		private delegate void _enableWaitCursorCallback(bool enable);
		private void EnableWaitCursorCallback(bool enable)
		{
			if (this.InvokeRequired)
			{
				_enableWaitCursorCallback _callback = new _enableWaitCursorCallback(this.EnableWaitCursorCallback);
				this.Invoke(_callback, new object[] { enable });
				return;
			}

			if (enable == true)
				Cursor.Current = Cursors.WaitCursor;
			else
				Cursor.Current = Cursors.Default;

		}

		#endregion


		#region Button Events
		/// <summary>
		/// Disables the controls while the post runs and enables them again afterwards. On success
		/// it shows a message and closes the form; on failure it shows a message and leaves the
		/// form open so the user can edit the text or try again.
		/// </summary>
		private void Tweet(object stateInfo)
		{
			this.EnableWaitCursorCallback(true);
			this.EnableFormCallback(false);
			bool success = TwitterEngine.PostTweet(message, Settings.twitter_username, Settings.twitter_password);
			this.EnableWaitCursorCallback(false);
			this.EnableFormCallback(true);

			if (success == true)
			{
				EnableWaitCursorCallback(false);
				MainForm.DisplayMessageBox("You have tweeted the article successfully.");
				this.CloseCallback();
				return;
			}
			else
			{
				EnableWaitCursorCallback(false);
				MainForm.DisplayMessageBox("Tweet unsuccessful");
			}
		}
		#endregion

		private void menuItem_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void menuItem_tweet_Click(object sender, EventArgs e)
		{
			// Captured here, before the work is handed off, so Tweet posts exactly what was on
			// screen when the menu item was clicked.
			this.message = this.textBox_message.Text;
			ThreadFactory.DoWork(Tweet);
		}

		private void textBox_message_TextChanged(object sender, EventArgs e)
		{
			label_char_count.Text = (140 - textBox_message.Text.Length).ToString();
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
			this.menuItem_tweet = new System.Windows.Forms.MenuItem();
			this.menuItem_cancel = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_message = new System.Windows.Forms.TextBox();
			this.label_char_count = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem_tweet);
			this.mainMenu1.MenuItems.Add(this.menuItem_cancel);
			// 
			// menuItem_tweet
			// 
			this.menuItem_tweet.Text = "Tweet";
			this.menuItem_tweet.Click += new System.EventHandler(this.menuItem_tweet_Click);
			// 
			// menuItem_cancel
			// 
			this.menuItem_cancel.Text = "Cancel";
			this.menuItem_cancel.Click += new System.EventHandler(this.menuItem_cancel_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(286, 37);
			this.label1.Text = "What's happening?";
			// 
			// textBox_message
			// 
			this.textBox_message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_message.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.textBox_message.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBox_message.Location = new System.Drawing.Point(4, 43);
			this.textBox_message.Multiline = true;
			this.textBox_message.Name = "textBox_message";
			this.textBox_message.Size = new System.Drawing.Size(473, 247);
			this.textBox_message.TabIndex = 1;
			this.textBox_message.TextChanged += new System.EventHandler(this.textBox_message_TextChanged);
			// 
			// label_char_count
			// 
			this.label_char_count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label_char_count.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.label_char_count.ForeColor = System.Drawing.Color.White;
			this.label_char_count.Location = new System.Drawing.Point(395, 0);
			this.label_char_count.Name = "label_char_count";
			this.label_char_count.Size = new System.Drawing.Size(82, 40);
			this.label_char_count.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// TwitterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.label_char_count);
			this.Controls.Add(this.textBox_message);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "TwitterForm";
			this.Text = "Twitter";
			this.ResumeLayout(false);
		}
	}
}

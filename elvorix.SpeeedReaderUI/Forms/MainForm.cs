/*
 * The main window: each tag that login and SpeeedReader.PopulateLists() produced, with its unread
 * count, and under it its subscriptions with theirs. Offline, each subscription is read back from
 * the cache.
 */
using System;
using System.Windows.Forms;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Objects;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.SpeeedReaderUI.Forms
{
	/// <summary>
	/// Fills its tree only once, from the constructor: one node per tag, with child nodes for that
	/// tag's subscriptions.
	/// </summary>
	public class MainForm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView treeView_tags;

		public MainForm()
		{
			InitializeComponent();

			this.LoadTags();
		}

		private void LoadTags()
		{
			Tags tags = SpeeedReader.tags;

			// A null tag list gives an empty tree instead of an exception.
			for (int c = 0; tags != null && c < tags.Count; c++)
			{
				Tag tag = tags.Get(c);
				TreeNode tag_node = new TreeNode();

				for (int d = 0; d < tag.subscriptions.Count; d++)
				{
					// Offline, each subscription is replaced by the copy imported by its title
					// before it is read, so the counts shown come from that copy.
					if (Settings.offline_mode_enabled)
						tag.subscriptions.Set(d, SpeeedReader.ImportSubscription(tag.subscriptions.Get(d).title));

					Subscription subscription = tag.subscriptions.Get(d);
					// Entries that stand for a whole tag are skipped here; the tag node's own text
					// shows that total.
					if (!subscription.is_reading_list)
						tag_node.Nodes.Add(subscription.title + " (" + subscription.unread_count + ")");
				}

				// Set after the loop, so the sum covers the subscriptions as they were replaced
				// offline.
				tag_node.Text = tag.name + " (" + tag.subscriptions.unread_count + ")";
				this.treeView_tags.Nodes.Add(tag_node);
			}

			this.treeView_tags.ExpandAll();
		}

		// Called from any thread.
		public static void DisplayMessageBox(string message)
		{
			MessageBox.Show(message, "Speeed Reader");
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
			this.treeView_tags = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeView_tags
			// 
			this.treeView_tags.BackColor = System.Drawing.Color.Black;
			this.treeView_tags.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView_tags.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.treeView_tags.ForeColor = System.Drawing.Color.White;
			this.treeView_tags.Name = "treeView_tags";
			this.treeView_tags.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.treeView_tags);
			this.Location = new System.Drawing.Point(0, 52);
			this.Name = "MainForm";
			this.Text = "Speeed Reader";
			this.ResumeLayout(false);
		}
	}
}

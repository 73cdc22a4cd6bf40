/*
 * Opens TwitterForm for one article, with Twitter and TinyURL requests going to the local
 * StandInServer. The tests check the composed text, the remaining-character label and what the
 * server records as posted. Tweet starts a message watcher before clicking and returns the message
 * box text; the tests then check whether the form closed. _form holds the form from Open so
 * Dispose can close it.
 */
using System;
using System.Windows.Forms;
using elvorix.ReaderEngine.Utilities;
using elvorix.SpeeedReaderUI.Forms;
using ReaderStub;
using Xunit;

namespace SpeeedReaderTests
{
    // TwitterForm opened for an article as a caller opens it, against the stand-in server.
    public class TwitterTests : IDisposable
    {
        private const string URL = "http://news.example.com/1";
        /// <summary>
        /// The &amp; here, and later the %, + and = characters, show that the text reaches the
        /// server unchanged.
        /// </summary>
        private const string TITLE = "Markets & more";
        private readonly StandInServer _server;
        private TwitterForm _form;

        public TwitterTests()
        {
            Helpers.ResetSettings();
            _server = Helpers.StartStandIn();
            // Credentials the server accepts; the refused-tweet test replaces the password.
            Settings.twitter_username = "speeed";
            Settings.twitter_password = "tweetpw";
        }

        public void Dispose()
        {
            if (!_form.IsDisposed)
                _form.Close();
            _server.Stop();
        }

        private TextBox Open()
        {
            _form = new TwitterForm(URL, TITLE);
            _form.Show();
            return Ui.Field<TextBox>(_form, "textBox_message");
        }

        private string Tweet()
        {
            Watcher message = Watcher.Message();
            Ui.Click(_form, "menuItem_tweet");
            message.Wait();
            return message.text;
        }

        [Fact]
        public void TweetPostsTheTextWithAShortLink()
        {
            TextBox text = Open();
            // With use_tiny_url on by default, the article link is replaced by the server's short
            // link.
            Assert.Equal(TITLE + " -> " + _server.address + "/s/0 (via #SpeeedReader)", text.Text);
            // The label shows 140 minus the text length and follows edits to the text.
            Assert.Equal((140 - text.Text.Length).ToString(), Ui.Field<Label>(_form, "label_char_count").Text);

            text.Text = TITLE + " + 100% rain=wet";
            Assert.Equal((140 - text.Text.Length).ToString(), Ui.Field<Label>(_form, "label_char_count").Text);
            Assert.Equal("You have tweeted the article successfully.", Tweet());
            // Each entry in statuses holds the username and the posted text.
            Assert.Equal(new[] { "speeed", TITLE + " + 100% rain=wet" }, _server.statuses[0]);
            // A successful tweet closes the form.
            Ui.WaitFor(() => _form.IsDisposed);
        }

        [Fact]
        public void ARefusedTweetLeavesTheFormOpen()
        {
            Settings.twitter_password = "wrong";
            Open();
            Assert.Equal("Tweet unsuccessful", Tweet());
            // After a refusal the tweet item is enabled again, the form stays open and nothing is
            // posted.
            Ui.WaitFor(() => Ui.Field<MenuItem>(_form, "menuItem_tweet").Enabled);
            Assert.False(_form.IsDisposed);
            Assert.Empty(_server.statuses);
        }

        [Fact]
        public void WithoutTinyUrlTheLinkStaysAsItIs()
        {
            Settings.use_tiny_url = false;
            Assert.Equal(TITLE + " -> " + URL + " (via #SpeeedReader)", Open().Text);
        }
    }
}

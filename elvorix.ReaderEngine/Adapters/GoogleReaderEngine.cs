/*
 * Talks to the reader service over HTTP. Connect runs ClientLogin and stores the returned token,
 * and Request then signs every later call with it in an Authorization header. Calls that read
 * lists and Atom streams return the raw response text for XmlEngine or AtomEngine to parse.
 * Marking calls fetch a fresh edit token with a separate GET, then post form data that includes
 * it. Stream ids are built from fixed state and label prefixes, and GetStream may add a filter
 * that leaves out read items.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.ReaderEngine.Adapters
{
    // The Google Reader API client; the server's address is Settings.reader_server.
    public static class GoogleReaderEngine
    {
        private const string _API_PATH = "/reader/api/0/";
        private const string _ATOM_PATH = "/reader/atom/";
        private const string _STATE_PREFIX = "user/-/state/com.google/";
        private const string _LABEL_PREFIX = "user/-/label/";

        private static string _auth = String.Empty;

        public static string username = String.Empty;
        public static string password = String.Empty;

        /// <summary>
        /// True once Connect found an Auth line. Connect clears the token first, so a failed login
        /// leaves this false.
        /// </summary>
        public static bool is_connected { get { return (_auth.Length > 0); } }

        // ClientLogin; a refused login throws a WebException.
        public static void Connect(string user, string pass)
        {
            username = user;
            password = pass;
            // Cleared before the login request, so that request goes out without an old token and
            // a throw leaves is_connected false.
            _auth = String.Empty;

            string response = Request("/accounts/ClientLogin", "Email=" + Uri.EscapeDataString(user) +
                "&Passwd=" + Uri.EscapeDataString(pass) + "&service=reader&source=SpeeedReader");

            // The reply is a set of name=value lines. Only the Auth line is kept, with its
            // five-character prefix cut off and any trailing carriage return trimmed. Without an
            // Auth line, _auth stays empty and no exception is raised.
            foreach (string line in response.Split('\n'))
            {
                if (line.StartsWith("Auth="))
                    _auth = line.Substring(5).Trim();
            }
        }

        #region "Lists"
        public static string GetSubscriptionList()
        {
            return (Request(_API_PATH + "subscription/list?output=xml", null));
        }

        public static string GetTagList()
        {
            return (Request(_API_PATH + "tag/list?output=xml", null));
        }

        public static string GetUnreadCount()
        {
            return (Request(_API_PATH + "unread-count?output=xml", null));
        }
        #endregion

        #region "Streams"
        /// <summary>
        /// state is appended to the state prefix, so "starred" becomes the starred state stream;
        /// quantity is sent as n.
        /// </summary>
        public static string GetArticlesByState(string state, int quantity)
        {
            return (GetStream(_STATE_PREFIX + state, "n=" + quantity));
        }

        /// <summary>
        /// feed is used as the stream id exactly as given.
        /// </summary>
        public static string GetArticlesByFeed(string feed, int quantity)
        {
            return (GetStream(feed, "n=" + quantity));
        }

        public static string GetArticlesByTag(string tag, int quantity)
        {
            return (GetStream(_LABEL_PREFIX + tag, "n=" + quantity));
        }

        /// <summary>
        /// This overload sends the timestamp as ot instead of a count n.
        /// </summary>
        public static string GetArticlesByTag(string tag, string timestamp)
        {
            return (GetStream(_LABEL_PREFIX + tag, "ot=" + timestamp));
        }

        /// <summary>
        /// continuation is the token AtomEngine put in the CONTINUATION column of an earlier page.
        /// It is escaped because it goes into the query string.
        /// </summary>
        public static string GetMoreFeedArticles(string continuation, string feed, int quantity)
        {
            return (GetStream(feed, "n=" + quantity + "&c=" + Uri.EscapeDataString(continuation)));
        }

        public static string GetMoreTagArticles(string continuation, string tag, int quantity)
        {
            return (GetStream(_LABEL_PREFIX + tag, "n=" + quantity + "&c=" + Uri.EscapeDataString(continuation)));
        }

        public static string GetFeedData(string feed, string timestamp)
        {
            return (GetStream(feed, "ot=" + timestamp));
        }

        // Read articles are left out unless Settings.download_read_articles.
        private static string GetStream(string stream, string query)
        {
            // Example: with read articles turned off, n=20 becomes n=20&xt= followed by the
            // escaped read-state id.
            if (!Settings.download_read_articles)
                query += "&xt=" + Uri.EscapeDataString(_STATE_PREFIX + "read");

            // The whole stream id, slashes included, is escaped into a single path segment.
            return (Request(_ATOM_PATH + Uri.EscapeDataString(stream) + "?" + query, null));
        }
        #endregion

        #region "Marking"
        public static void MarkArticleRead(string id)
        {
            EditTag(id, "&a=" + Uri.EscapeDataString(_STATE_PREFIX + "read"));
        }

        /// <summary>
        /// Removes the read state and adds the kept-unread state in one edit-tag call.
        /// </summary>
        public static void MarkArticleUnread(string id)
        {
            EditTag(id, "&r=" + Uri.EscapeDataString(_STATE_PREFIX + "read") +
                "&a=" + Uri.EscapeDataString(_STATE_PREFIX + "tracking-kept-unread"));
        }

        public static void MarkArticleStarred(string id)
        {
            EditTag(id, "&a=" + Uri.EscapeDataString(_STATE_PREFIX + "starred"));
        }

        public static void MarkArticleBroadcast(string id)
        {
            EditTag(id, "&a=" + Uri.EscapeDataString(_STATE_PREFIX + "broadcast"));
        }

        // id is the stream to mark: a feed or a label.
        public static void MarkAllAsRead(string id, string title)
        {
            // The stream goes in s, the title in t, and the token is fetched just before the post.
            Request(_API_PATH + "mark-all-as-read", "s=" + Uri.EscapeDataString(id) + "&t=" +
                Uri.EscapeDataString(title) + "&T=" + Uri.EscapeDataString(GetToken()));
        }

        /// <summary>
        /// edits must begin with an ampersand, because it is appended straight after the escaped
        /// id.
        /// </summary>
        private static void EditTag(string id, string edits)
        {
            Request(_API_PATH + "edit-tag", "i=" + Uri.EscapeDataString(id) + edits + "&T=" + Uri.EscapeDataString(GetToken()));
        }

        /// <summary>
        /// A plain GET, so each marking call makes two requests: this one and the post that uses
        /// its result.
        /// </summary>
        private static string GetToken()
        {
            return (Request(_API_PATH + "token", null));
        }
        #endregion

        // A GET, or a form POST when post_data is given; signed once connected.
        private static string Request(string path, string post_data)
        {
            // A null post_data means GET; an empty string still means a POST with an empty body.
            HttpWebRequest request = WebManager.GetWebRequest(Settings.reader_server + path, post_data != null);
            if (is_connected)
                request.Headers.Add("Authorization", "GoogleLogin auth=" + _auth);

            if (post_data != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(post_data);
                // ContentLength must be set before GetRequestStream is called; the same length is
                // added to the shared byte counter.
                WebManager.bytes_transferred += request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }

            return (WebManager.GetResponseStreamData(request));
        }
    }
}

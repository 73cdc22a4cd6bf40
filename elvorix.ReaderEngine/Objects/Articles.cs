/*
 * Keeps a list of Article objects and turns rows of feed data (a two-dimensional string array, one
 * row per article, columns picked by FeedData) into articles. Build fills each article's fields,
 * derives the unread and starred flags from its tag string, and assembles an HTML summary. It then
 * sorts the list with Sort, which uses Article's own comparison and then reverses the result. The
 * continuation string is read from the first row. The two static converters turn a millisecond
 * timestamp into a local display string and turn such a string back into Unix seconds, and
 * GetLatestUnixTimeStamp chains them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Articles
    {
        private const Char _DATE_TIME_SPLIT = 'T';
        private const Char _DATE_SPLIT      = '-';
        private const Char _TIME_SPLIT      = ':';

        /// <summary>
        /// Public and possibly null when the list constructor is given null, which is why Count
        /// checks for null instead of reading _items.Count directly.
        /// </summary>
        public List<Article> _items;
        private string       _continuation;

        public Articles()
        {
            _items = new List<Article>(10);
        }

        public Articles(List<Article> items)
        {
            // Stores the caller's list itself, so later changes through either reference are seen
            // by both.
            _items = items;
        }

        /// <summary>
        /// Linear search on id; the first match is returned, and null means no article has that id.
        /// </summary>
        public Article Get(string name)
        {
            for (int c = 0; c < Count; c++)
            {
                if (name == _items[c].id)
                    return (_items[c]);
            }

            return (null);
        }

        public Article Get(int index)
        {
            return (_items[index]);
        }

        /// <summary>
        /// List.Sort uses Article's comparison and Reverse flips it, so Get(0) becomes the item
        /// that comparison places last; Build and GetLatestUnixTimeStamp depend on this order.
        /// </summary>
        public void Sort()
        {
            _items.Sort();
            _items.Reverse();
        }

        public void Add(Article item)
        {
            if (item != null)
                _items.Add(item);
        }

        /// <summary>
        /// When add_to_end is false the incoming items go to the front. A null argument, or one
        /// with a null list, adds nothing, but the sort still runs when asked.
        /// </summary>
        public void Add(Articles items, bool add_to_end, bool sort)
        {
            if (add_to_end && items != null && items._items != null)
                _items.InsertRange(_items.Count, items._items);
            else if (items != null && items._items != null)
                _items.InsertRange(0, items._items);

            if (sort)
                Sort();
        }

        /// <summary>
        /// Returns 0 for a null list, so the loops bounded by Count never touch a null _items.
        /// </summary>
        public int Count
        {
            get
            {
                if (_items != null)
                    return (_items.Count);

                else
                    return (0);
            }
        }

        public string continuation
        {
            get { return (_continuation); }
            set { _continuation = value; }
        }

        public void MarkAllArticlesRead()
        {
            for (int c = 0; c < Count; c++)
            {
                if (Get(c) != null)
                    Get(c).unread = false;
            }
        }

        public int UnreadCount()
        {
            int count = 0;

            for (int c = 0; c < Count; c++)
            {
                if (Get(c).unread)
                    count++;
            }

            return (count);
        }

        /// <summary>
        /// this() has already made a list, and it is replaced here. Length is the total element
        /// count, so an empty array leaves an empty collection with a null continuation.
        /// </summary>
        public Articles(string[,] article_data) : this()
        {
            if (article_data.Length > 0)
            {
                _items = new List<Article>(10);
                try
                {
                    // Only the first row carries the continuation. A missing column is ignored,
                    // and continuation stays null.
                    _continuation = article_data[0, (int)FeedData.CONTINUATION];
                }
                catch (IndexOutOfRangeException)
                { }//do nothing

                Build(article_data);
            }
        }

        /// <summary>
        /// Returns an empty string when there are no articles. Otherwise it takes the formatted
        /// date of the first article after sorting and converts it back to Unix seconds with one
        /// extra minute.
        /// </summary>
        public string GetLatestUnixTimeStamp()
        {
            string unix_timestamp = string.Empty;

            Sort();

            if (Count > 0)
            {
                unix_timestamp = Get(0).date;
                unix_timestamp = ConvertDateTimeToUnixTime(unix_timestamp, 1);
            }

            return (unix_timestamp);
        }

        /// <summary>
        /// long.Parse throws on a date cell that is not numeric, which stops the loop and leaves
        /// the rows already added in place.
        /// </summary>
        public void Build(string[,] articles)
        {
            for (int c = 0; c < articles.GetLength(0); c++)
            {
                Article article = new Article();
                article.title = FilterSymbols(articles[c, (int)FeedData.TITLE]);
                article.long_date = long.Parse(articles[c, (int)FeedData.DATE]);
                article.date = ConvertUnixTimetoDateTime(articles[c, (int)FeedData.DATE]);
                article.id = articles[c, (int)FeedData.UID];
                article.tag = GetTags(articles[c, (int)FeedData.TAGS]);
                article.url = articles[c, (int)FeedData.URL];
                article.author = FilterSymbols(articles[c, (int)FeedData.AUTHOR]);
                // The flags are read from the tag string after GetTags has turned the '~'
                // separators into commas.
                article.unread = GetUnread(article.tag);
                article.starred = GetStarred(article.tag);
                article.site_url = articles[c, (int)FeedData.SITEURL];
                article.site_name = FilterSymbols(articles[c, (int)FeedData.SITENAME]);
                // Order inside the summary is title heading, bold site name, date, author line and
                // raw content. The FilterSymbols pass that follows runs over all of it, content
                // included.
                article.summary = (AddArticleTitle(article.title, article.url) + AddArticleSiteName(article.site_name) +
                    "<br />" + article.date + "<br />" + AddArticleAuthor(article.author) + "<br /><br />" +
                    articles[c, (int)FeedData.CONTENT] + "<br /><br />");
                article.summary = FilterSymbols(article.summary);

                Add(article);
            }

            Sort();
        }

        /// <summary>
        /// Any author containing "unknown" anywhere, not only an exact match, gets no "by" line.
        /// </summary>
        private string AddArticleAuthor(string author)
        {
            if (!author.Contains("unknown"))
                return ("by " + author);
            else
                return ("");
        }

        private string AddArticleSiteName(string sitename)
        {
            return ("<b>" + sitename + "</b>");
        }

        /// <summary>
        /// The title is made a link only when Settings.always_use_internal_browser is set.
        /// </summary>
        private string AddArticleTitle(string title, string link)
        {
            if (Settings.always_use_internal_browser)
                return ("<h3><a href=\"" + link + "\">" + title + "</a></h3>");
            else
                return ("<h3>" + title + "</h3>");
        }

        private string AddArticleLink(string link)
        {
            return ("<h3><a href=\"" + link + "\">Link to article</a></h3>");
        }

        /// <summary>
        /// "reading-list" is removed first because it contains "read" and would otherwise mark
        /// every item as read. Example: "reading-list,fresh" becomes ",fresh", which has no "read",
        /// so the result is unread (true).
        /// </summary>
        private bool GetUnread(string data)
        {
            data = data.Replace("reading-list", string.Empty);
            if (data.ToLower().Contains("read") && !data.ToLower().Contains("tracking-kept-unread"))
                return (false);

            return (true);
        }

        private bool GetStarred(string data)
        {
            if (data.ToLower().Contains("starred"))
                return (true);

            return (false);
        }

        /// <summary>
        /// "~a~b" gives "a,b": the leading '~' is dropped and the rest become commas. An empty
        /// string throws, because data[0] does not exist.
        /// </summary>
        private string GetTags(string data)
        {
            if (data[0].Equals('~'))
                data = data.Remove(0, 1);

            return (data.Replace('~', ','));
        }

        private string FormatBody(string data)
        {
            return (data);
        }

        /// <summary>
        /// "&amp;amp;" is decoded before "&amp;lt;" and "&amp;gt;", so "&amp;amp;lt;" ends up as
        /// "&lt;" after two steps.
        /// </summary>
        private string FilterSymbols(string input)
        {

            input = input.Replace("&#39;", "'");
            input = input.Replace("&amp;", "&");
            input = input.Replace("&gt;", ">");
            input = input.Replace("&lt;", "<");
            input = input.Replace("&quot;", "\"");
            input = input.Replace("<em>", String.Empty);
            input = input.Replace("</em>", String.Empty);
            return (input);
        }

        /// <summary>
        /// The input is taken as milliseconds. For example, "90500" divided by 1000 is 90.5, and
        /// the int cast makes it 90 seconds added to Settings.unix_datetime. Text that will not
        /// parse returns an empty string.
        /// </summary>
        public static string ConvertUnixTimetoDateTime(string date)
        {
            double unix_timestamp = 0;
            int seconds = 0;

            try
            {
                unix_timestamp = double.Parse(date);
                seconds = (int)(unix_timestamp / 1000);
            }
            catch (System.Exception)
            {
                return String.Empty;
            }


            // Unix timestamp is seconds past epoch
            DateTime converted_datetime = Settings.unix_datetime.AddSeconds(seconds);
            converted_datetime = TimeZone.CurrentTimeZone.ToLocalTime(converted_datetime);
            // The "g" format of the current culture has no seconds, so a round trip through
            // ConvertDateTimeToUnixTime loses them.
            return ((converted_datetime).ToString("g", CultureInfo.CurrentCulture.DateTimeFormat));
        }

        /// <summary>
        /// The date is parsed with the current culture, shifted to UTC, given additional_min
        /// minutes, and returned as whole seconds since Settings.unix_datetime. Text that will not
        /// parse falls back to DateTime's default value.
        /// </summary>
        public static string ConvertDateTimeToUnixTime(string date, int additional_min)
        {
            DateTime source;

            source = new DateTime();

            try
            {
                source = TimeZone.CurrentTimeZone.ToUniversalTime(DateTime.Parse(date, CultureInfo.CurrentCulture.DateTimeFormat));
            }
            catch (Exception)
            {
                source = new DateTime();
            }

            source = source.AddMinutes(additional_min);

            return ((source - Settings.unix_datetime).TotalSeconds.ToString());
        }

        /// <summary>
        /// Copies the first count items into a new list. List.GetRange throws when count is more
        /// than Count.
        /// </summary>
        public Articles GetRange(int count)
        {
            return (new Articles(_items.GetRange(0, count)));
        }
    }
}

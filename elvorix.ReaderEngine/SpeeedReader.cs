/*
 * Static front end that holds the session state: the tag tree, the reading, starred and shared
 * article lists, and search results. Login connects through GoogleReaderEngine. PopulateLists then
 * either loads the tags from CacheEngine in offline mode, or fetches the subscription, tag and
 * unread-count lists on three threads and builds Tags from them. The retrieval methods all follow
 * one path: a GoogleReaderEngine request, then AtomEngine.ProcessFeedData, then a new Articles.
 */
using System;
using System.Reflection;
using elvorix.ReaderEngine.Adapters;
using elvorix.ReaderEngine.Objects;
using elvorix.ReaderEngine.Utilities;
using System.Threading;

namespace elvorix.ReaderEngine
{
    public static class SpeeedReader
    {
        /// <summary>
        /// These three raw lists are written by the worker threads and read by PopulateLists after
        /// the joins. They are set back to null once Tags is built.
        /// </summary>
        private static string[] _tag_list;
        private static string[] _subscription_list;
        private static string[] _unread_count_list;
        private static Tags _tags;
        private static Articles _reading_list_articles;
        private static Articles _starred_articles;
        private static Articles _shared_articles;
        private static Articles _search_results;
        public static Articles search_results
        {
            get { return _search_results; }
            set { _search_results = value; }
        }

        public static Tags tags { get { return (_tags); } }
        public static Articles reading { get { return (_reading_list_articles); } }
        public static Articles starred { get { return (_starred_articles); } }
        public static Articles shared { get { return (_shared_articles); } }

        public static void InitializeStorageCardPath()
        {
            CacheEngine.InitializeStorageCardPath();
        }

        /// <summary>
        /// Only a WebException is caught, logged and turned into false; any other exception from
        /// Connect reaches the caller. On success the result is whatever
        /// GoogleReaderEngine.is_connected reports.
        /// </summary>
        public static bool Login(string[] credentials)
        {
            try
            {
                GoogleReaderEngine.Connect(credentials[0], credentials[1]);
            }
            catch (System.Net.WebException wexc)
            {
                LogManager.LogError("SpeeedReader.Login", wexc.Message);
                return (false);
            }

            return (GoogleReaderEngine.is_connected);
        }

        /// <summary>
        /// _tags is passed by ref, so CacheEngine may replace the tree that tags returns.
        /// </summary>
        public static void CacheData()
        {
            if (Settings.caching_enabled)
                CacheEngine.CacheData(ref _tags);
        }

        public static bool PopulateLists()
        {
            // Offline mode returns true right after loading tags; the reading, starred and shared
            // lists are not touched.
            if (Settings.offline_mode_enabled)
            {
                _tags = CacheEngine.LoadTags();
                return (true);
            }

            Thread subscription_thread = ThreadFactory.GetThread("ProcessSubscription", new ThreadStart(ProcessSubscription));
            Thread tag_thread = ThreadFactory.GetThread("ProcessTags", new ThreadStart(ProcessTagList));
            Thread unread_count_thread = ThreadFactory.GetThread("ProcessUnreadCounts", new ThreadStart(ProcessUnreadCounts));

            // All three threads start before any join, so the three requests overlap. Each worker
            // catches its own exceptions and stores an empty array instead.
            subscription_thread.Start();
            tag_thread.Start();
            unread_count_thread.Start();

            subscription_thread.Join();
            tag_thread.Join();
            unread_count_thread.Join();

            // Tags is built only when both the subscription and tag lists are non-empty, and true
            // is returned then. The reading, starred and shared lists below are fetched only on
            // the other path, which returns false.
            if (_subscription_list.Length > 0 && _tag_list.Length > 0)
            {
                _tags = new Tags(_tag_list, _subscription_list, _unread_count_list);

                _tag_list = null;
                _subscription_list = null;
                _unread_count_list = null;

                return (true);
            }

            _reading_list_articles = GetReadingList(Settings.download_size);
            _starred_articles = GetArticlesByState("starred");
            _shared_articles = GetArticlesByState("broadcast");

            return (false);
        }

        private static void ProcessSubscription()
        {
            try
            {
                _subscription_list = XmlEngine.ProcessSubscriptionList(GoogleReaderEngine.GetSubscriptionList());
            }
            catch (Exception e)
            {
                _subscription_list = new string[0];
                LogManager.LogError("SpeeedReader.ProcessSubscription", e.ToString());
            }
        }

        private static void ProcessTagList()
        {
            try
            {
                _tag_list = XmlEngine.ProcessTagList(GoogleReaderEngine.GetTagList());
            }
            catch (Exception e)
            {
                _tag_list = new string[0];
                LogManager.LogError("SpeeedReader.ProcessTagList", e.ToString());
            }
        }

        private static void ProcessUnreadCounts()
        {
            try
            {
                _unread_count_list = XmlEngine.ProcessUnreadCounts(GoogleReaderEngine.GetUnreadCount());
            }
            catch (Exception e)
            {
                _unread_count_list = new string[0];
                LogManager.LogError("SpeeedReader.ProcessUnreadCounts", e.ToString());
            }
        }

        /// <summary>
        /// The stored list is replaced only when a non-null result comes back.
        /// </summary>
        public static void RefreshReadingList(bool first_refresh_run)
        {
            Articles refresh_articles = GetReadingList(Settings.download_size);
            if (refresh_articles != null)
                _reading_list_articles = refresh_articles;
        }

        public static void RefreshStarredList()
        {
            Articles refresh_articles = GetArticlesByState("starred");
            if (refresh_articles != null)
                _starred_articles = refresh_articles;
        }

        public static void RefreshSharedList()
        {
            Articles refresh_articles = GetArticlesByState("broadcast");
            if (refresh_articles != null)
                _shared_articles = refresh_articles;
        }

        public static Subscription ImportSubscription(string name)
        {
            return (CacheEngine.ImportSubscription(name));
        }

        /// <summary>
        /// Bytes are shown as megabytes with two decimals: 3145728 / 1024 gives 3072, and 3072 /
        /// 1024.0 gives "3.00MB".
        /// </summary>
        public static string CacheSize()
        {
            if (CacheEngine.DoesCacheExist())
                return ((CacheEngine.GetCacheSize() / 1024 / 1024.0).ToString("0.00") + "MB");
            else
                return ("0.00MB");
        }

        public static bool EmptyCache()
        {
            return (CacheEngine.EmptyCache());
        }

        public static bool CopyCache(string source)
        {
            // The destination is Settings.cache_path with Settings.username appended directly to
            // it.
            return (CacheEngine.CopyCache(source, Settings.cache_path + Settings.username));
        }

        #region "Data Retrieval"
        public static Articles GetReadingList(int quantity)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByState("reading-list", quantity))));
        }

        public static Articles GetArticlesByFeed(string feed, int quantity)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByFeed(feed, quantity))));
        }

        /// <summary>
        /// Reads _tags, so PopulateLists or an offline load has to have set it first.
        /// </summary>
        public static Article GetArticleByID(string ID)
        {
            return _tags.GetArticleByID(ID);
        }

        public static Articles GetArticleByTag(string tag)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByTag(tag, Settings.download_size))));
        }

        public static Articles GetArticlesByTag(string tag, int quantity)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByTag(tag, quantity))));
        }

        public static Articles GetArticlesByTag(string tag, string timestamp)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByTag(tag, timestamp))));
        }

        public static Articles GetArticlesByState(string state)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetArticlesByState(state, Settings.download_size))));
        }

        public static Articles GetMoreFeedArticles(string continuation, string feed)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetMoreFeedArticles(continuation, feed, Settings.download_size))));
        }

        public static Articles GetMoreTagArticles(string continuation, string tag)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetMoreTagArticles(continuation, tag, Settings.download_size))));
        }

        public static Articles GetArticlesByTimestamp(string feed, string timestamp)
        {
            return (new Articles(AtomEngine.ProcessFeedData(GoogleReaderEngine.GetFeedData(feed, timestamp))));
        }

        #endregion

        /// <summary>
        /// Takes an object to match the single-object callback signature; the value must be a
        /// string, or the cast throws.
        /// </summary>
        public static void MarkArticleUnread(object stateInfo)
        {
            GoogleReaderEngine.MarkArticleUnread((string)stateInfo);
        }

        public static void MarkItemStarred(object item_id)
        {
            GoogleReaderEngine.MarkArticleStarred((string)item_id);
        }

        public static void MarkItemBroadcast(object item_id)
        {
            GoogleReaderEngine.MarkArticleBroadcast((string)item_id);
        }

        public static void MarkItemRead(string item_id)
        {
            GoogleReaderEngine.MarkArticleRead(item_id);
        }

        public static void MarkAllAsRead(string id, string title)
        {
            // Nothing is sent for the no-tag keyword.
            if (id != XmlEngine._NO_TAG_KEYWORD)
                GoogleReaderEngine.MarkAllAsRead(id, title);
        }

        #region "Setters/Getters"
        /// <summary>
        /// The three version methods read the major, minor and build parts of the executing
        /// assembly's version.
        /// </summary>
        public static string MajorVersion()
        {
            return (Assembly.GetExecutingAssembly().GetName().Version.Major.ToString());
        }

        public static string MinorVersion()
        {
            return (Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString());
        }

        public static string BuildVersion()
        {
            return (Assembly.GetExecutingAssembly().GetName().Version.Build.ToString());
        }

        public static void SetCredentials()
        {
            GoogleReaderEngine.username = Settings.username;
            GoogleReaderEngine.password = Settings.password;
        }

        public static bool DoesCacheExist()
        {
            return (CacheEngine.DoesCacheExist());
        }
        #endregion
    }
}

/*
 * Exercises the reader engine without a network. Fixed XML strings in the Google Reader list
 * formats and a hand-built Atom stream are parsed by XmlEngine and AtomEngine into Tags and
 * Articles. The facts then check tag building with unread counts, article order and states,
 * finding articles by ID, the on-disk cache used offline, settings read back without plain
 * passwords in the file, registration keys and the error log. xUnit builds a new instance for each
 * fact, so the constructor's Helpers.ResetSettings runs before every one of them.
 */
using System;
using System.IO;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Adapters;
using elvorix.ReaderEngine.Objects;
using elvorix.ReaderEngine.Utilities;
using Xunit;

namespace SpeeedReaderTests
{
    // The engine's offline jobs, on lists and streams made here as the Google Reader API gives them.
    public class EngineTests
    {
        /// <summary>
        /// Three feeds: Alpha is labelled News, Beta is labelled News and Tech, and Gamma has no
        /// label. The label ids here use user/1, yet the facts expect each Tag id in the user/-
        /// form.
        /// </summary>
        private const string SUBSCRIPTIONS = "<object><list name=\"subscriptions\">" +
            "<object><string name=\"id\">feed/http://a.example/rss</string><string name=\"title\">Alpha</string><list name=\"categories\">" +
            "<object><string name=\"id\">user/1/label/News</string><string name=\"label\">News</string></object></list></object>" +
            "<object><string name=\"id\">feed/http://b.example/rss</string><string name=\"title\">Beta</string><list name=\"categories\">" +
            "<object><string name=\"id\">user/1/label/News</string><string name=\"label\">News</string></object>" +
            "<object><string name=\"id\">user/1/label/Tech</string><string name=\"label\">Tech</string></object></list></object>" +
            "<object><string name=\"id\">feed/http://c.example/rss</string><string name=\"title\">Gamma</string><list name=\"categories\"/></object>" +
            "</list></object>";
        /// <summary>
        /// Lists the starred and broadcast states and the News and Tech labels.
        /// </summary>
        private const string TAG_LIST = "<object><list name=\"tags\">" +
            "<object><string name=\"id\">user/1/state/com.google/starred</string></object>" +
            "<object><string name=\"id\">user/1/state/com.google/broadcast</string></object>" +
            "<object><string name=\"id\">user/1/label/News</string></object><object><string name=\"id\">user/1/label/Tech</string></object>" +
            "</list></object>";
        /// <summary>
        /// Per-feed counts are 3, 2 and 1, with a label total of 5 for News. Tech has no count line
        /// of its own, yet the facts expect Beta to show 2 under Tech as well.
        /// </summary>
        private const string UNREAD_COUNTS = "<object><list name=\"unreadcounts\">" +
            "<object><string name=\"id\">feed/http://a.example/rss</string><number name=\"count\">3</number></object>" +
            "<object><string name=\"id\">feed/http://b.example/rss</string><number name=\"count\">2</number></object>" +
            "<object><string name=\"id\">feed/http://c.example/rss</string><number name=\"count\">1</number></object>" +
            "<object><string name=\"id\">user/1/label/News</string><number name=\"count\">5</number></object>" +
            "</list></object>";

        /// <summary>
        /// Builds one entry the way the stream gives it. It always has the reading-list category,
        /// then one state category for each space-separated word in states. It also has an escaped
        /// &amp; in the title, an author element only when author is not null, and feed Alpha as
        /// the source.
        /// </summary>
        private static string Entry(string id, long time, string states, string author, string content)
        {
            string categories = "<category term=\"user/1/state/com.google/reading-list\"/>";
            foreach (string state in states.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                categories += "<category term=\"user/1/state/com.google/" + state + "\"/>";
            return "<entry gr:crawl-timestamp-msec=\"" + time + "\"><id>" + id + "</id>" + categories +
                "<title>Title &amp; " + id + "</title><link rel=\"alternate\" href=\"http://a.example/" + id + "\"/>" +
                "<content type=\"html\">" + content + "</content>" + (author == null ? "" : "<author><name>" + author + "</name></author>") +
                "<source gr:stream-id=\"feed/http://a.example/rss\"><title>Alpha</title><link rel=\"alternate\" href=\"http://a.example/\"/></source></entry>";
        }

        public static Articles MakeArticles()
        {
            // The entries are written out of time order (item1, item3, item2), and the facts
            // expect them back newest first. item2 is marked both read and tracking-kept-unread,
            // and item1 carries a 30000-character body.
            string atom = "<feed xmlns=\"http://www.w3.org/2005/Atom\" xmlns:gr=\"http://www.google.com/schemas/reader/atom/\">" +
                "<gr:continuation>CONT1</gr:continuation>" +
                Entry("item1", 1700000000000, "read", "Ann", new string('x', 30000)) +
                Entry("item3", 1700000900000, "starred", null, "Three") +
                Entry("item2", 1700000500000, "read tracking-kept-unread", "Bo", "Two") + "</feed>";
            return new Articles(AtomEngine.ProcessFeedData(atom));
        }

        public static Tags MakeTags()
        {
            return new Tags(XmlEngine.ProcessTagList(TAG_LIST), XmlEngine.ProcessSubscriptionList(SUBSCRIPTIONS),
                XmlEngine.ProcessUnreadCounts(UNREAD_COUNTS));
        }

        public EngineTests()
        {
            Helpers.ResetSettings();
        }

        [Fact]
        public void ListsBuildTagsWithUnreadCounts()
        {
            Tags tags = MakeTags();

            // starred and broadcast give no Tag. That leaves News, Tech and the
            // XmlEngine._NO_TAG_KEYWORD group, which holds Gamma.
            Assert.Equal(3, tags.Count);
            Assert.Null(tags.Get("starred"));
            Assert.Null(tags.Get("broadcast"));
            Tag news = tags.Get("News");
            Assert.Equal("user/-/label/News", news.id);
            // Entry 0 of a tag is its whole-tag reading-list entry, and it carries the label count
            // of 5.
            Assert.True(news.subscriptions.Get(0).is_reading_list);
            Assert.Equal(5, news.subscriptions.Get(0).unread_count);
            Assert.Equal(5, news.subscriptions.unread_count);
            Assert.Equal(3, news.subscriptions.Get("Alpha").unread_count);
            Assert.Equal("feed/http://b.example/rss", news.subscriptions.Get("Beta").id);
            Assert.Equal(2, tags.Get("Tech").subscriptions.Get("Beta").unread_count);
            // Gamma has an empty categories list, so it is placed in the group named by
            // XmlEngine._NO_TAG_KEYWORD.
            Subscriptions unlabelled = tags.Get(XmlEngine._NO_TAG_KEYWORD).subscriptions;
            Assert.Equal(1, unlabelled.Count);
            Assert.Equal(1, unlabelled.Get("Gamma").unread_count);
        }

        [Fact]
        public void ArticlesComeNewestFirstWithTheirStates()
        {
            Articles articles = MakeArticles();

            Assert.Equal("CONT1", articles.continuation);
            // Newest first by crawl time: item3 at 1700000900000 ms, then item2 at 1700000500000,
            // then item1 at 1700000000000.
            Assert.Equal(new[] { "item3", "item2", "item1" }, new[] { articles.Get(0).id, articles.Get(1).id, articles.Get(2).id });
            Assert.True(articles.Get("item3").starred && articles.Get("item3").unread);
            // item2 has both read and tracking-kept-unread and still counts as unread. Together
            // with item3, that makes UnreadCount 2.
            Assert.True(articles.Get("item2").unread);
            Assert.False(articles.Get("item2").starred);
            Assert.False(articles.Get("item1").unread);
            Assert.Equal(2, articles.UnreadCount());
            Assert.Equal("Title & item1", articles.Get("item1").title);
            Assert.Equal("http://a.example/item1", articles.Get("item1").url);
            Assert.Equal("Alpha", articles.Get("item1").site_name);
            // item1's summary names its author Ann. item3 has no author element, so it shows
            // (author unknown) and its summary has no "by" line.
            Assert.Contains("by Ann", articles.Get("item1").summary);
            Assert.Equal("(author unknown)", articles.Get("item3").author);
            Assert.DoesNotContain("by ", articles.Get("item3").summary);

            // A feed with no entries gives an empty string as its latest timestamp. Add with both
            // flags true then takes all three articles into it.
            Articles empty = new Articles(AtomEngine.ProcessFeedData("<feed xmlns=\"http://www.w3.org/2005/Atom\"/>"));
            Assert.Equal(String.Empty, empty.GetLatestUnixTimeStamp());
            empty.Add(articles, true, true);
            Assert.Equal(3, empty.Count);
        }

        [Fact]
        public void TagsFindArticlesByIdOutsideTheWholeTagEntry()
        {
            Tags tags = MakeTags();
            Articles articles = MakeArticles();
            tags.Get("News").subscriptions.Get(0).articles = articles;
            // Articles set only on the whole-tag entry at index 0 are not found by GetArticleByID.
            // Once the same list is set on Beta under Tech, the very same object comes back.
            Assert.Null(tags.GetArticleByID("item2"));

            tags.Get("Tech").subscriptions.Get("Beta").articles = articles;
            Assert.Same(articles.Get("item2"), tags.GetArticleByID("item2"));
        }

        [Fact]
        public void CacheKeepsTheListsForOfflineUse()
        {
            // The cache folder is Settings.cache_path plus this username, as user_cache below
            // shows.
            Settings.username = "cacheuser";
            Tags tags = MakeTags();
            tags.Get("News").subscriptions.Get("Alpha").articles = MakeArticles();
            Assert.False(SpeeedReader.DoesCacheExist());

            Assert.True(CacheEngine.CacheData(ref tags));
            Assert.True(SpeeedReader.DoesCacheExist());
            // CacheSize gives megabytes with two decimals; for example, 1572864 bytes gives
            // 1.50MB.
            Assert.Equal((CacheEngine.GetCacheSize() / 1024 / 1024.0).ToString("0.00") + "MB", SpeeedReader.CacheSize());
            Assert.NotEqual("0.00MB", SpeeedReader.CacheSize());

            // With offline mode on, PopulateLists reads the lists back from the cache. News comes
            // first, with its whole-tag entry at 0 and then Alpha and Beta, and the no-label group
            // comes third.
            Settings.offline_mode_enabled = true;
            Assert.True(SpeeedReader.PopulateLists());
            Assert.Equal(new[] { "News", "Alpha", "Beta" }, new[] { SpeeedReader.tags.Get(0).name,
                SpeeedReader.tags.Get(0).subscriptions.Get(1).title, SpeeedReader.tags.Get(0).subscriptions.Get(2).title });
            Assert.Equal(XmlEngine._NO_TAG_KEYWORD, SpeeedReader.tags.Get(2).name);

            // ImportSubscription loads one cached entry by its title. Alpha brings back 3 unread,
            // its feed id as url and 3 cached articles, and News loads as a reading-list entry.
            Subscription alpha = SpeeedReader.ImportSubscription("Alpha");
            Assert.Equal(3, alpha.unread_count);
            Assert.Equal("feed/http://a.example/rss", alpha.url);
            Assert.Equal(3, alpha.article_count);
            Assert.True(SpeeedReader.ImportSubscription("News").is_reading_list);

            string user_cache = Settings.cache_path + Settings.username;
            string backup = Settings.cache_path + "backup";
            // Copies the user's cache files into a backup folder, then deletes Gamma.xml so that
            // Gamma no longer loads. CopyCache from the backup brings Gamma back with a count of
            // 1.
            Directory.CreateDirectory(backup);
            foreach (string file in Directory.GetFiles(user_cache))
                File.Copy(file, Path.Combine(backup, Path.GetFileName(file)));
            File.Delete(Path.Combine(user_cache, "Gamma.xml"));
            Assert.Null(SpeeedReader.ImportSubscription("Gamma"));
            Assert.True(SpeeedReader.CopyCache(backup));
            Assert.Equal(1, SpeeedReader.ImportSubscription("Gamma").unread_count);
            Directory.Move(user_cache, backup);
            Assert.True(SpeeedReader.CopyCache(backup));
            Assert.Equal(1, SpeeedReader.ImportSubscription("Gamma").unread_count);

            // After EmptyCache, no cache is found and the size reads 0.00MB.
            Assert.True(SpeeedReader.EmptyCache());
            Assert.False(SpeeedReader.DoesCacheExist());
            Assert.Equal("0.00MB", SpeeedReader.CacheSize());
        }

        [Fact]
        public void SettingsAreWrittenAndReadBackWithoutPlainPasswords()
        {
            Settings.username = "someone";
            Settings.password = "p@ss=word";
            Settings.twitter_password = "tweet secret";
            Settings.download_size = 50;
            Settings.hide_read_items = true;
            Settings.WriteSettings();

            // The settings file is read as raw text to check that neither password appears in it
            // as written.
            string text = Helpers.SettingsFile();
            Assert.DoesNotContain("p@ss=word", text);
            Assert.DoesNotContain("tweet secret", text);

            // Every field is first set to some other value, so the asserts show ReadSettings
            // restoring each one, the passwords included.
            Settings.username = Settings.password = Settings.twitter_password = "";
            Settings.download_size = 20;
            Settings.hide_read_items = false;
            Settings.ReadSettings();
            Assert.Equal("someone", Settings.username);
            Assert.Equal("p@ss=word", Settings.password);
            Assert.Equal("tweet secret", Settings.twitter_password);
            Assert.Equal(50, Settings.download_size);
            Assert.True(Settings.hide_read_items);

            // A password written under another key, and one written in plain text, read as empty.
            string zero_key = Convert.ToBase64String(new byte[32]), zero_block = Convert.ToBase64String(new byte[16]);
            File.WriteAllText(Settings.application_directory + "settings.txt", "Key=" + zero_key + "\nFour=" + zero_block +
                "\npassword=" + zero_block + "\ntwitter_password=tweet secret\ndownload_size=30\n");
            Settings.ReadSettings();
            Assert.Equal("", Settings.password);
            Assert.Equal("", Settings.twitter_password);
            // Lines that are not passwords still apply, so download_size reads as 30.
            Assert.Equal(30, Settings.download_size);
        }

        [Fact]
        public void RegistrationTakesOnlyAKeyFromTheList()
        {
            // The registered state follows Settings.registration_key, and with it empty nothing
            // counts as registered.
            Settings.registration_key = "";
            Assert.False(RegistrationManager.IsRegistered());

            // A key that is not on the list is refused and leaves the program unregistered.
            Assert.False(RegistrationManager.RegisterApplication("REGISTRATION_KEY_99"));
            Assert.False(RegistrationManager.IsRegistered());

            // An accepted key is saved to the settings file, because after it is cleared in
            // memory, ReadSettings brings it back.
            Assert.True(RegistrationManager.RegisterApplication("REGISTRATION_KEY_07"));
            Settings.registration_key = "";
            Settings.ReadSettings();
            Assert.True(RegistrationManager.IsRegistered());
            Settings.registration_key = "";
        }

        [Fact]
        public void LogManagerWritesErrorsOnlyWhenLoggingIsOnAndCrashesAlways()
        {
            string log = Settings.application_directory + "SR_Error_Log.txt";
            // The log file is deleted first, so File.Exists shows whether LogError wrote anything.
            File.Delete(log);

            LogManager.LogError("Test.Off", "not written");
            Assert.False(File.Exists(log));

            // LogError writes only while logging_enabled is true, but LogCrash writes after it is
            // turned off again. The fact also expects the settings in the log, with
            // download_size=20 after the reset.
            Settings.logging_enabled = true;
            LogManager.LogError("Test.On", "written");
            Settings.logging_enabled = false;
            LogManager.LogCrash("Test.Crash", "crashed");

            string text = File.ReadAllText(log);
            Assert.Contains("ERROR Test.On: written", text);
            Assert.Contains("download_size=20", text);
            Assert.Contains("ERROR Test.Crash: crashed", text);
        }
    }
}

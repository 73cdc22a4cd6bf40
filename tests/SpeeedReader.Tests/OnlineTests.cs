/*
 * Runs the engine's static SpeeedReader calls against the local StandInServer loaded with data.xml
 * and checks the results by article id endings. The constructor resets settings, starts the server
 * and logs in, so each test begins with a session. Marks a test makes (read, unread, starred,
 * shared) go to the server and are checked through the next fetch. Ids turns an Articles list into
 * a short string, which compares order and content in one assertion.
 */
using System;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Objects;
using elvorix.ReaderEngine.Utilities;
using ReaderStub;
using Xunit;

namespace SpeeedReaderTests
{
    // The engine's online jobs, through SpeeedReader against the stand-in server and its data file.
    public class OnlineTests : IDisposable
    {
        private const string NEWS_FEED = "feed/http://news.example.com/rss";
        /// <summary>
        /// Common prefix of the data file's item ids; the tests name items as this prefix plus one
        /// digit, e.g. ITEM + "4".
        /// </summary>
        private const string ITEM = "tag:google.com,2005:reader/item/000000000000000";
        private readonly StandInServer _server;

        public OnlineTests()
        {
            Helpers.ResetSettings();
            _server = Helpers.StartStandIn();
            // The login must succeed here, since the later calls rely on its session.
            Assert.True(SpeeedReader.Login(new[] { Helpers.USER, Helpers.PASSWORD }));
        }

        public void Dispose()
        {
            _server.Stop();
        }

        private static string Ids(Articles articles)
        {
            // Joins what follows the ITEM prefix in each id, in list order: items ending 6 down to
            // 1 give "654321".
            string ids = "";
            for (int c = 0; c < articles.Count; c++)
                ids += articles.Get(c).id.Substring(ITEM.Length);
            return ids;
        }

        [Fact]
        public void LoginIsRefusedWithAWrongPassword()
        {
            // A refused login is followed by a good one, so a failed attempt does not block
            // logging in again.
            Assert.False(SpeeedReader.Login(new[] { Helpers.USER, "wrong" }));
            Assert.True(SpeeedReader.Login(new[] { Helpers.USER, Helpers.PASSWORD }));
        }

        [Fact]
        public void PopulateListsGivesTheTagsAndUnreadCounts()
        {
            Assert.True(SpeeedReader.PopulateLists());

            Tags tags = SpeeedReader.tags;
            // Tags come back in this order, with No Label as a tag of its own.
            Assert.Equal(new[] { "News", "Tech", "No Label" }, new[] { tags.Get(0).name, tags.Get(1).name, tags.Get(2).name });
            // A tag's total is the sum of its subscriptions' unread counts: News holds Example
            // News with 3 and Tech Notes with 2, giving 5.
            Assert.Equal(5, tags.Get("News").subscriptions.unread_count);
            Assert.Equal(3, tags.Get("News").subscriptions.Get("Example News").unread_count);
            Assert.Equal(2, tags.Get("Tech").subscriptions.Get("Tech Notes").unread_count);
            Assert.Equal(1, tags.Get("No Label").subscriptions.Get("Quiet Blog").unread_count);
        }

        [Fact]
        public void ReadingStarredAndSharedListsFollowTheMarks()
        {
            // Before any marks, the reading list holds items 6 to 1, and nothing is starred or
            // shared.
            SpeeedReader.RefreshReadingList(true);
            SpeeedReader.RefreshStarredList();
            SpeeedReader.RefreshSharedList();
            Assert.Equal("654321", Ids(SpeeedReader.reading));
            Assert.Equal(0, SpeeedReader.starred.Count);
            Assert.Equal(0, SpeeedReader.shared.Count);

            // Starring item 4 and sharing item 2 show up after the next refresh, and the starred
            // flag is set on the returned article.
            SpeeedReader.MarkItemStarred(ITEM + "4");
            SpeeedReader.MarkItemBroadcast(ITEM + "2");
            SpeeedReader.RefreshStarredList();
            SpeeedReader.RefreshSharedList();
            Assert.Equal("4", Ids(SpeeedReader.starred));
            Assert.True(SpeeedReader.starred.Get(0).starred);
            Assert.Equal("2", Ids(SpeeedReader.shared));
        }

        [Fact]
        public void FeedAndTagArticlesContinue()
        {
            // The "more" calls take no count argument, so download_size is set to 2, the same size
            // as the first page.
            Settings.download_size = 2;

            Articles feed = SpeeedReader.GetArticlesByFeed(NEWS_FEED, 2);
            Assert.Equal("32", Ids(feed));
            // The feed has three items: 3 and 2 on the first page and 1 on the next, after which
            // continuation is empty.
            Articles more = SpeeedReader.GetMoreFeedArticles(feed.continuation, NEWS_FEED);
            Assert.Equal("1", Ids(more));
            Assert.Equal("", more.continuation);

            // News spans both of its feeds: 5 and 4 first, then 3 and 2; GetArticleByTag starts
            // again from the top.
            Articles tag = SpeeedReader.GetArticlesByTag("News", 2);
            Assert.Equal("54", Ids(tag));
            Assert.Equal("32", Ids(SpeeedReader.GetMoreTagArticles(tag.continuation, "News")));
            Assert.Equal("54", Ids(SpeeedReader.GetArticleByTag("News")));
        }

        [Fact]
        public void ArticlesNewerThanATimestamp()
        {
            // Only items newer than the given timestamp, passed as a string, come back.
            Assert.Equal("32", Ids(SpeeedReader.GetArticlesByTimestamp(NEWS_FEED, "1700003600")));
            Assert.Equal("5", Ids(SpeeedReader.GetArticlesByTag("Tech", "1700014400")));
        }

        [Fact]
        public void MarksAreSeenInTheNextRequest()
        {
            // A read mark shows on the next fetch as unread false; with download_read_articles
            // off, the read item 1 is left out, leaving 3 and 2.
            SpeeedReader.MarkItemRead(ITEM + "1");
            Assert.False(SpeeedReader.GetArticlesByFeed(NEWS_FEED, 5).Get(ITEM + "1").unread);

            Settings.download_read_articles = false;
            Assert.Equal("32", Ids(SpeeedReader.GetArticlesByFeed(NEWS_FEED, 5)));
            Settings.download_read_articles = true;

            // Marking item 1 unread again also adds the kept-unread tracking tag to it.
            SpeeedReader.MarkArticleUnread(ITEM + "1");
            Article article = SpeeedReader.GetArticlesByFeed(NEWS_FEED, 5).Get(ITEM + "1");
            Assert.True(article.unread);
            Assert.Contains("tracking-kept-unread", article.tag);

            // Marking the feed all read brings its unread count to zero; after PopulateLists the
            // News total drops from 5 to 2, which is Tech Notes' share.
            SpeeedReader.MarkAllAsRead(NEWS_FEED, "Example News");
            Assert.Equal(0, SpeeedReader.GetArticlesByFeed(NEWS_FEED, 5).UnreadCount());
            Assert.True(SpeeedReader.PopulateLists());
            Assert.Equal(0, SpeeedReader.tags.Get("News").subscriptions.Get("Example News").unread_count);
            Assert.Equal(2, SpeeedReader.tags.Get("News").subscriptions.unread_count);
        }
    }
}

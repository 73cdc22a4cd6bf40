using System;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Subscription
    {
        public string title;
        public string url;
        public string id;
        public string tag;
        public int unread_count;
        public Articles articles = new Articles();

        // True for the entry that stands for a whole tag, which Subscriptions leaves out of
        // unread sums and ID look-ups.
        public bool is_reading_list;

        public Subscription()
        {
        }

        public Subscription(string name)
        {
            title = name;
            tag = name;
            is_reading_list = true;
        }

        public bool articles_loaded { get { return (article_count > 0); } }
        public int article_count { get { return (articles.Count); } }
    }
}

/*
 * A serializable article record whose default ordering is by long_date, oldest first.
 */
using System;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Article : IComparable<Article>
    {
        public string title;
        public string date;
        public string id;
        public string tag;
        public string url;
        public string author;
        public string site_url;
        public string site_name;
        public string summary;
        /// <summary>
        /// The sort key CompareTo uses; the string date plays no part in ordering.
        /// </summary>
        public long long_date;
        public bool unread;
        public bool starred;

        // Articles.Sort() sorts, then reverses: the newest article comes first.
        public int CompareTo(Article other)
        {
            return (long_date.CompareTo(other.long_date));
        }
    }
}

/*
 * Builds the tag tree from three arrays of '~'-separated records. These are tag names,
 * subscriptions as url~title~tag, and unread counts as url~count. Each kept tag becomes a Tag with
 * a "user/-/label/" id, holding the subscriptions whose third field equals the tag name, each with
 * its unread count looked up by url. Marking read and looking up articles by id are passed down to
 * each tag's Subscriptions.
 */
using System;
using System.Collections.Generic;
using elvorix.ReaderEngine.Adapters;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Tags
    {
        private const string _TAG_ID_PREFIX = "user/-/label/";

        private List<Tag> _items;

        public Tags()
        {
            _items = new List<Tag>(10);
        }

        public Tags(string[] tags, string[] subscriptions, string[] unread_count)
        {
            _items = new List<Tag>(10);
            Build(tags, subscriptions, unread_count);
        }

        public Tag Get(string name)
        {
            for (int c = 0; c < Count; c++)
            {
                if (name == _items[c].name)
                    return (_items[c]);
            }

            return (null);
        }

        public Tag Get(int index)
        {
            return (_items[index]);
        }

        public void Add(Tag item)
        {
            if (item != null)
                _items.Add(item);
        }

        /// <summary>
        /// A subscription listed under several tags is counted once per tag, and the tag's own
        /// first Subscription is counted too.
        /// </summary>
        public int subscription_count
        {
            get
            {
                int count = 0;

                for (int c = 0; c < _items.Count; c++)
                    count += _items[c].subscriptions.Count;

                return (count);
            }
        }

        public int Count { get { return (_items.Count); } }

        private void Build(string[] tags, string[] subscriptions, string[] unread_count)
        {
            for (int c = 0; c < tags.Length; c++)
            {
                // The "starred", "broadcast" and "blogger-following" entries are skipped and get
                // no Tag.
                if (!tags[c].Equals("starred") && !tags[c].Equals("broadcast") && !tags[c].Equals("blogger-following"))
                {
                    Tag newtag = new Tag();
                    newtag.name = tags[c];
                    newtag.id = _TAG_ID_PREFIX + newtag.name;

                    // Every tag except XmlEngine._NO_TAG_KEYWORD starts with a Subscription built
                    // from the tag's own name, ahead of the real feeds.
                    if (newtag.name != XmlEngine._NO_TAG_KEYWORD)
                        newtag.subscriptions.Add(new Subscription(newtag.name));

                    for (int d = 0; d < subscriptions.Length; d++)
                    {
                        // Each subscription record needs at least three fields, or
                        // parsed_subscription[2] throws.
                        string[] parsed_subscription = subscriptions[d].Split(new char[] { '~' });

                        if (parsed_subscription[2].Equals(tags[c]))
                        {
                            Subscription newsubs = new Subscription();
                            newsubs.url = parsed_subscription[0];
                            newsubs.title = parsed_subscription[1];
                            newsubs.tag = parsed_subscription[2];
                            newsubs.unread_count = 0;
                            newsubs.id = newsubs.url;

                            // All unread records are scanned, so when a url repeats the last one
                            // wins. Example: "u~12" sets 12 for url "u", and a non-numeric count
                            // throws from int.Parse.
                            for (int e = 0; e < unread_count.Length; e++)
                            {
                                parsed_subscription = unread_count[e].Split(new char[] { '~' });

                                if (parsed_subscription[0].Equals(newsubs.url))
                                {
                                    newsubs.unread_count = int.Parse(parsed_subscription[1]);
                                }
                            }

                            newtag.subscriptions.Add(newsubs);
                        }
                    }

                    // Called after all subscriptions are added, so the tag's total takes every one
                    // into account.
                    newtag.RefreshUnreadCount();
                    Add(newtag);
                }
            }
        }

        public void MarkAllTagsRead()
        {
            for (int c = 0; c < Count; c++)
                this.Get(c).subscriptions.MarkAllSubscriptionsRead();
        }

        public Article GetArticleByID(string ID)
        {
            for (int c = 0; c < Count; c++)
            {
                if (Get(c).subscriptions.GetArticleByID(ID) != null)
                    return (Get(c).subscriptions.GetArticleByID(ID));
            }

            return (null);
        }
    }
}

/*
 * Keeps the subscriptions under one tag and answers questions across them: lookup by title or
 * position, replacement in place, total article and unread counts, marking loaded articles read,
 * and finding an article by id.
 */
using System;
using System.Collections.Generic;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Subscriptions
    {
        private List<Subscription> _items;

        public Subscriptions()
        {
            _items = new List<Subscription>(10);
        }

        public Subscription Get(string name)
        {
            for (int c = 0; c < Count; c++)
            {
                if (name == _items[c].title)
                    return (_items[c]);
            }

            return (null);
        }

        public Subscription Get(int index)
        {
            return (_items[index]);
        }

        /// <summary>
        /// Null values are ignored; an index outside the list throws from the list indexer.
        /// </summary>
        public void Set(int index, Subscription value)
        {
            if (value != null)
                _items[index] = value;
        }

        public void Add(Subscription item)
        {
            if (item != null)
                _items.Add(item);
        }

        public void Remove(Subscription item)
        {
            if (item != null)
                _items.Remove(item);
        }

        public int Count { get { return (_items.Count); } }

        public void MarkAllSubscriptionsRead()
        {
            for (int c = 0; c < Count; c++)
            {
                // Only subscriptions whose articles are loaded are touched; the others keep their
                // state.
                if (Get(c).articles_loaded)
                    Get(c).articles.MarkAllArticlesRead();
            }
        }

        public int unread_count { get { return (GetUnreadCount()); } }
        public int article_count { get { return (GetArticleCount()); } }

        private int GetArticleCount()
        {
            int count = 0;

            for (int c = 0; c < Count; c++)
                count += Get(c).article_count;

            return (count);
        }

        /// <summary>
        /// Reading-list subscriptions are left out of the unread total, though GetArticleCount
        /// still counts their articles.
        /// </summary>
        private int GetUnreadCount()
        {
            int count = 0;

            for (int c = 0; c < Count; c++)
            {
                if (!Get(c).is_reading_list)
                    count += Get(c).unread_count;
            }

            return (count);
        }

        /// <summary>
        /// Subscriptions are checked in order, and the first that has articles, contains the id and
        /// is not the reading list wins. Null is returned when none matches.
        /// </summary>
        public Article GetArticleByID(string ID)
        {
            for (int c = 0; c < Count; c++)
            {
                if (Get(c).article_count > 0 && Get(c).articles.Get(ID) != null && !Get(c).is_reading_list)
                    return (Get(c).articles.Get(ID));
            }

            return (null);
        }
    }
}

using System;

namespace elvorix.ReaderEngine.Objects
{
    [Serializable]
    public class Tag
    {
        public string name;
        public string id;
        public Subscriptions subscriptions = new Subscriptions();

        // The entry that stands for the whole tag carries the unread count of its subscriptions.
        public void RefreshUnreadCount()
        {
            for (int c = 0; c < subscriptions.Count; c++)
            {
                if (subscriptions.Get(c).is_reading_list)
                    subscriptions.Get(c).unread_count = subscriptions.unread_count;
            }
        }
    }
}

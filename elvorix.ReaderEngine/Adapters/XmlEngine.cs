/*
 * Parses the reader API's XML list replies (subscriptions, tags and unread counts) into flat
 * string arrays whose fields are joined with tildes. GetObjects selects the object elements of the
 * named top-level list. GetValue reads a child by its name attribute and gives an empty string
 * when that child is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace elvorix.ReaderEngine.Adapters
{
    // Reads the Google Reader API's XML lists.
    public static class XmlEngine
    {
        /// <summary>
        /// Also stands for subscriptions with no label, so it appears in both the subscription
        /// array and the tag array.
        /// </summary>
        public const string _NO_TAG_KEYWORD = "No Label";

        private static XmlNodeList GetObjects(string xml, string list_name)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            // Every call loads the whole document again; XML that is not well-formed throws.
            return (document.SelectNodes("/object/list[@name='" + list_name + "']/object"));
        }

        private static string GetValue(XmlNode node, string name)
        {
            XmlNode value = node.SelectSingleNode("*[@name='" + name + "']");
            return (value == null ? String.Empty : value.InnerText);
        }

        // "id~title~label" for each subscription and label; _NO_TAG_KEYWORD for none.
        public static string[] ProcessSubscriptionList(string xml)
        {
            List<string> subscriptions = new List<string>();
            foreach (XmlNode subscription in GetObjects(xml, "subscriptions"))
            {
                // A subscription with two labels gives two strings, id~title~a and id~title~b, one
                // for each label.
                string entry = GetValue(subscription, "id") + "~" + GetValue(subscription, "title") + "~";
                XmlNodeList labels = subscription.SelectNodes("list[@name='categories']/object");

                foreach (XmlNode label in labels)
                    subscriptions.Add(entry + GetValue(label, "label"));

                if (labels.Count == 0)
                    subscriptions.Add(entry + _NO_TAG_KEYWORD);
            }

            return (subscriptions.ToArray());
        }

        // The last part of each tag id, then _NO_TAG_KEYWORD.
        public static string[] ProcessTagList(string xml)
        {
            List<string> tags = new List<string>();
            foreach (XmlNode tag in GetObjects(xml, "tags"))
            {
                string id = GetValue(tag, "id");
                // An id ending in /label/News gives News. An id with no slash is kept whole,
                // because LastIndexOf returns -1 and Substring then starts at 0.
                tags.Add(id.Substring(id.LastIndexOf('/') + 1));
            }

            // Added even when the reply has no tags, so the array always has at least one entry.
            tags.Add(_NO_TAG_KEYWORD);
            return (tags.ToArray());
        }

        // "id~count" for each unread count.
        public static string[] ProcessUnreadCounts(string xml)
        {
            List<string> counts = new List<string>();
            foreach (XmlNode count in GetObjects(xml, "unreadcounts"))
                counts.Add(GetValue(count, "id") + "~" + GetValue(count, "count"));

            return (counts.ToArray());
        }
    }
}

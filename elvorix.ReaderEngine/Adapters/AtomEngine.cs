/*
 * Parses an Atom document from the reader service into a table with one row per entry and one
 * column per FeedData member, ready for new Articles(string[,]). Each field is read with a
 * namespace-qualified XPath through the Text helper, which gives an empty string for any missing
 * node, so no cell is ever null. The feed-level continuation token is copied into every row.
 */
using System;
using System.Xml;
using elvorix.ReaderEngine.Objects;

namespace elvorix.ReaderEngine.Adapters
{
    // Turns a Google Reader Atom stream into the rows that new Articles(string[,]) builds from.
    public static class AtomEngine
    {
        private const string _ATOM_NAMESPACE = "http://www.w3.org/2005/Atom";
        private const string _READER_NAMESPACE = "http://www.google.com/schemas/reader/atom/";

        /// <summary>
        /// Throws an XmlException when atom is not well-formed XML; a feed with no entries gives an
        /// array with zero rows.
        /// </summary>
        public static string[,] ProcessFeedData(string atom)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(atom);
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            // The prefixes are needed because XPath has no default namespace: an unprefixed name
            // would match only elements outside any namespace.
            ns.AddNamespace("a", _ATOM_NAMESPACE);
            ns.AddNamespace("gr", _READER_NAMESPACE);

            XmlNodeList entries = document.SelectNodes("/a:feed/a:entry", ns);
            string[,] data = new string[entries.Count, Enum.GetValues(typeof(FeedData)).Length];

            for (int c = 0; c < entries.Count; c++)
            {
                XmlNode entry = entries[c];
                string tags = String.Empty;
                // Each category term gets a leading tilde, so terms a and b give "~a~b", and no
                // categories give an empty string.
                foreach (XmlNode category in entry.SelectNodes("a:category/@term", ns))
                    tags += "~" + category.Value;

                string author = Text(entry, "a:author/a:name", ns);

                // Read from the feed root, not the entry, so every row carries the same token, or
                // an empty string when the feed has none.
                data[c, (int)FeedData.CONTINUATION] = Text(document, "/a:feed/gr:continuation", ns);
                data[c, (int)FeedData.TITLE] = Text(entry, "a:title", ns);
                data[c, (int)FeedData.DATE] = Text(entry, "@gr:crawl-timestamp-msec", ns);
                data[c, (int)FeedData.UID] = Text(entry, "a:id", ns);
                data[c, (int)FeedData.TAGS] = tags;
                data[c, (int)FeedData.URL] = Text(entry, "a:link[@rel='alternate']/@href", ns);
                data[c, (int)FeedData.AUTHOR] = author.Length > 0 ? author : "(author unknown)";
                data[c, (int)FeedData.SITEURL] = Text(entry, "a:source/a:link[@rel='alternate']/@href", ns);
                data[c, (int)FeedData.SITENAME] = Text(entry, "a:source/a:title", ns);
                // Content and summary are joined; when only one is present, the other adds an
                // empty string.
                data[c, (int)FeedData.CONTENT] = Text(entry, "a:content", ns) + Text(entry, "a:summary", ns);
            }

            return (data);
        }

        private static string Text(XmlNode node, string xpath, XmlNamespaceManager ns)
        {
            XmlNode found = node.SelectSingleNode(xpath, ns);
            return (found == null ? String.Empty : found.InnerText);
        }
    }
}

// Stand-in for the Google Reader, Twitter and TinyURL services, which can't be had: a small HTTP
// server on 127.0.0.1 that answers the calls the program makes, working from its data file.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace ReaderStub
{
    public class StandInServer
    {
        private const string _STATE = "/state/com.google/";

        private class Account
        {
            public string email, password, token = Guid.NewGuid().ToString("N");
            public Dictionary<string, HashSet<string>> states = new Dictionary<string, HashSet<string>>();

            public HashSet<string> StatesOf(string item_id)
            {
                if (!states.ContainsKey(item_id))
                    states[item_id] = new HashSet<string>();
                return states[item_id];
            }
        }

        private class Item
        {
            public string id, title, link, author, content, feed_url, feed_title, site;
            public string[] labels;
            public long time;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Account> _accounts = new List<Account>();
        private readonly List<Item> _items = new List<Item>();
        private readonly List<XElement> _feeds;
        private readonly Dictionary<string, string> _twitter_accounts = new Dictionary<string, string>();
        private readonly Dictionary<string, Account> _sessions = new Dictionary<string, Account>();
        private readonly List<string> _short_urls = new List<string>();

        public readonly string address;
        // Each posted status as { username, text }.
        public readonly List<string[]> statuses = new List<string[]>();

        public StandInServer(int port, string data_file)
        {
            XElement data = XElement.Load(data_file);
            foreach (XElement account in data.Elements("account"))
                _accounts.Add(new Account { email = (string)account.Attribute("email"), password = (string)account.Attribute("password") });
            foreach (XElement account in data.Elements("twitter"))
                _twitter_accounts[(string)account.Attribute("username")] = (string)account.Attribute("password");

            _feeds = data.Elements("feed").ToList();
            foreach (XElement feed in _feeds)
            {
                foreach (XElement item in feed.Elements("item"))
                {
                    _items.Add(new Item
                    {
                        id = (string)item.Attribute("id"), title = (string)item.Attribute("title"), link = (string)item.Attribute("link"),
                        author = (string)item.Attribute("author"), content = item.Value, time = (long)item.Attribute("time"),
                        feed_url = (string)feed.Attribute("url"), feed_title = (string)feed.Attribute("title"), site = (string)feed.Attribute("site"),
                        labels = Labels(feed)
                    });
                }
            }

            address = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(address + "/");
        }

        private static string[] Labels(XElement feed)
        {
            return ((string)feed.Attribute("labels") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        // One request at a time, so the states need no lock.
        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }

                try { Handle(context); }
                catch (Exception e) { Reply(context, 500, e.Message, "text/plain"); }
            }
        }

        private static NameValueCollection Parse(string text)
        {
            NameValueCollection values = new NameValueCollection(StringComparer.Ordinal);
            foreach (string pair in text.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                values.Add(Decode(parts[0]), parts.Length > 1 ? Decode(parts[1]) : "");
            }
            return values;
        }

        private static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        private static void Reply(HttpListenerContext context, int status, string body, string type)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            string raw = context.Request.RawUrl;
            int split = raw.IndexOf('?');
            string path = split < 0 ? raw : raw.Substring(0, split);
            NameValueCollection query = Parse(split < 0 ? "" : raw.Substring(split));
            NameValueCollection form = new NameValueCollection();
            if (context.Request.HttpMethod == "POST")
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    form = Parse(reader.ReadToEnd());

            if (path == "/accounts/ClientLogin")
            {
                Account account = _accounts.FirstOrDefault(a => a.email == form["Email"] && a.password == form["Passwd"]);
                if (account == null)
                {
                    Reply(context, 403, "Error=BadAuthentication\n", "text/plain");
                    return;
                }
                string auth = Guid.NewGuid().ToString("N");
                _sessions[auth] = account;
                Reply(context, 200, "SID=" + Guid.NewGuid().ToString("N") + "\nLSID=" + Guid.NewGuid().ToString("N") + "\nAuth=" + auth + "\n", "text/plain");
            }
            else if (path == "/api-create.php")
            {
                // The real TinyURL answers with an address on its own host. This stub answers with
                // its own address plus the list index, so the first URL shortened becomes /s/0,
                // and a request for /s/0 redirects back to it.
                _short_urls.Add(query["url"]);
                Reply(context, 200, address + "/s/" + (_short_urls.Count - 1), "text/plain");
            }
            else if (path.StartsWith("/s/"))
            {
                context.Response.Redirect(_short_urls[int.Parse(path.Substring(3))]);
                context.Response.Close();
            }
            else if (path == "/statuses/update.xml")
                PostStatus(context, form);
            else
                HandleReader(context, path, query, form);
        }

        private void PostStatus(HttpListenerContext context, NameValueCollection form)
        {
            string header = context.Request.Headers["Authorization"] ?? "";
            string[] credentials = header.StartsWith("Basic ")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2)
                : new string[0];
            string password;
            if (credentials.Length != 2 || !_twitter_accounts.TryGetValue(credentials[0], out password) || password != credentials[1])
            {
                Reply(context, 401, "<hash><error>Could not authenticate you.</error></hash>", "application/xml");
                return;
            }

            statuses.Add(new[] { credentials[0], form["status"] });
            // Twitter gives each status its own large id. This stub numbers the statuses from 1,
            // in the order they are posted while it runs.
            Reply(context, 200, "<status><id>" + statuses.Count + "</id><text>" + SecurityElement.Escape(form["status"]) + "</text></status>", "application/xml");
        }

        private void HandleReader(HttpListenerContext context, string path, NameValueCollection query, NameValueCollection form)
        {
            string header = context.Request.Headers["Authorization"] ?? "";
            Account account;
            if (!header.StartsWith("GoogleLogin auth=") || !_sessions.TryGetValue(header.Substring(17), out account))
            {
                Reply(context, 401, "Unauthorized", "text/plain");
                return;
            }

            string api = "/reader/api/0/";
            if (path == api + "token")
                Reply(context, 200, account.token, "text/plain");
            else if (path == api + "subscription/list")
                Reply(context, 200, SubscriptionList(), "text/xml");
            else if (path == api + "tag/list")
                Reply(context, 200, TagList(), "text/xml");
            else if (path == api + "unread-count")
                Reply(context, 200, UnreadCounts(account), "text/xml");
            else if (path.StartsWith("/reader/atom/"))
                Reply(context, 200, Stream(account, Decode(path.Substring(13)), query), "application/atom+xml");
            else if ((path == api + "edit-tag" || path == api + "mark-all-as-read") && form["T"] != account.token)
                Reply(context, 400, "Invalid token", "text/plain");
            else if (path == api + "edit-tag")
            {
                foreach (string id in form.GetValues("i") ?? new string[0])
                {
                    foreach (string state in (form.GetValues("r") ?? new string[0]).Select(StateOf))
                        account.StatesOf(id).Remove(state);
                    foreach (string state in (form.GetValues("a") ?? new string[0]).Select(StateOf))
                        MarkState(account, id, state);
                }
                Reply(context, 200, "OK", "text/plain");
            }
            else if (path == api + "mark-all-as-read")
            {
                foreach (Item item in InStream(account, form["s"]))
                    MarkState(account, item.id, "read");
                Reply(context, 200, "OK", "text/plain");
            }
            else
                Reply(context, 404, "Not found", "text/plain");
        }

        private static void MarkState(Account account, string id, string state)
        {
            account.StatesOf(id).Add(state);
            if (state == "read")
                account.StatesOf(id).Remove("tracking-kept-unread");
        }

        private static string StateOf(string stream)
        {
            return stream.Substring(stream.LastIndexOf('/') + 1);
        }

        private IEnumerable<Item> InStream(Account account, string stream)
        {
            if (stream.StartsWith("feed/"))
                return _items.Where(i => "feed/" + i.feed_url == stream);
            if (stream.Contains("/label/"))
                return _items.Where(i => i.labels.Contains(StateOf(stream)));
            if (stream.EndsWith(_STATE + "reading-list"))
                return _items;
            return _items.Where(i => account.StatesOf(i.id).Contains(StateOf(stream)));
        }

        #region "Lists"
        private static string Value(string type, string name, object value)
        {
            return "<" + type + " name=\"" + name + "\">" + SecurityElement.Escape(value.ToString()) + "</" + type + ">";
        }

        private static string List(string name, IEnumerable<string> objects)
        {
            return "<object><list name=\"" + name + "\">" + string.Concat(objects.Select(o => "<object>" + o + "</object>")) + "</list></object>";
        }

        private string SubscriptionList()
        {
            return List("subscriptions", _feeds.Select(f => Value("string", "id", "feed/" + (string)f.Attribute("url")) +
                Value("string", "title", (string)f.Attribute("title")) +
                "<list name=\"categories\">" + string.Concat(Labels(f).Select(l => "<object>" +
                    Value("string", "id", "user/-/label/" + l) + Value("string", "label", l) + "</object>")) + "</list>"));
        }

        private string TagList()
        {
            IEnumerable<string> tags = new[] { "user/-" + _STATE + "starred", "user/-" + _STATE + "broadcast" }
                .Concat(_items.SelectMany(i => i.labels).Distinct().Select(l => "user/-/label/" + l));
            return List("tags", tags.Select(t => Value("string", "id", t)));
        }

        private string UnreadCounts(Account account)
        {
            List<Item> unread = _items.Where(i => !account.StatesOf(i.id).Contains("read")).ToList();
            IEnumerable<IGrouping<string, Item>> counts = unread.GroupBy(i => "feed/" + i.feed_url)
                .Concat(unread.SelectMany(i => i.labels.Select(l => new { l, i })).GroupBy(x => "user/-/label/" + x.l, x => x.i))
                .Concat(unread.GroupBy(i => "user/-" + _STATE + "reading-list"));
            return List("unreadcounts", counts.Select(g => Value("string", "id", g.Key) + Value("number", "count", g.Count())));
        }
        #endregion

        // An Atom stream, newest first: n items from continuation c, none older than ot seconds,
        // none in the state xt.
        private string Stream(Account account, string stream, NameValueCollection query)
        {
            int count = int.Parse(query["n"] ?? "20");
            int start = query["c"] == null ? 0 : int.Parse(query["c"].Substring(1));
            double oldest = double.Parse(query["ot"] ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            string exclude = query["xt"] == null ? null : StateOf(query["xt"]);
            List<Item> items = InStream(account, stream).Where(i => i.time / 1000.0 >= oldest)
                .Where(i => exclude == null || !account.StatesOf(i.id).Contains(exclude)).OrderByDescending(i => i.time).ToList();

            string atom = "http://www.w3.org/2005/Atom", gr = "http://www.google.com/schemas/reader/atom/";
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("feed", atom);
                writer.WriteAttributeString("xmlns", "gr", null, gr);
                writer.WriteElementString("id", atom, "tag:google.com,2005:reader/" + stream);
                if (start + count < items.Count)
                    writer.WriteElementString("continuation", gr, "C" + (start + count));

                foreach (Item item in items.Skip(start).Take(count))
                {
                    writer.WriteStartElement("entry", atom);
                    writer.WriteAttributeString("crawl-timestamp-msec", gr, item.time.ToString());
                    writer.WriteElementString("id", atom, item.id);
                    IEnumerable<string> categories = new[] { "reading-list" }.Concat(account.StatesOf(item.id)).Select(s => "user/-" + _STATE + s)
                        .Concat(item.labels.Select(l => "user/-/label/" + l));
                    foreach (string category in categories)
                    {
                        writer.WriteStartElement("category", atom);
                        writer.WriteAttributeString("term", category);
                        writer.WriteEndElement();
                    }
                    writer.WriteElementString("title", atom, item.title);
                    writer.WriteStartElement("link", atom);
                    writer.WriteAttributeString("rel", "alternate");
                    writer.WriteAttributeString("href", item.link);
                    writer.WriteEndElement();
                    writer.WriteElementString("content", atom, item.content);
                    if (item.author != null)
                    {
                        writer.WriteStartElement("author", atom);
                        writer.WriteElementString("name", atom, item.author);
                        writer.WriteEndElement();
                    }
                    writer.WriteStartElement("source", atom);
                    writer.WriteAttributeString("stream-id", gr, "feed/" + item.feed_url);
                    writer.WriteElementString("title", atom, item.feed_title);
                    writer.WriteStartElement("link", atom);
                    writer.WriteAttributeString("rel", "alternate");
                    writer.WriteAttributeString("href", item.site);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return text.ToString();
        }
    }
}

/*
 * Shared HTTP helpers. GetWebRequest creates a request, set up as a form POST when asked, and
 * GetResponseStreamData reads a whole response as text. ShortenUrl uses both to call TinyURL. The
 * adapters add each request body and each response to the one static counter here.
 */
using System;
using System.IO;
using System.Net;
using elvorix.ReaderEngine.Utilities;

namespace elvorix.ReaderEngine.Adapters
{
    public static class WebManager
    {
        // Bytes sent and received since the program started.
        public static long bytes_transferred;

        /// <summary>
        /// Logs and returns null when the URL cannot be turned into a request, for example a
        /// malformed address.
        /// </summary>
        public static HttpWebRequest GetWebRequest(string url, bool post)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                if (post)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                }
                return (request);
            }
            catch (Exception e)
            {
                LogManager.LogError("WebManager.GetWebRequest", e.Message);
                return (null);
            }
        }

        // The response body; throws a WebException when the request failed.
        public static string GetResponseStreamData(HttpWebRequest request)
        {
            // The response and the reader are both disposed, even when reading throws.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string data = reader.ReadToEnd();
                bytes_transferred += data.Length;
                return (data);
            }
        }

        // The TinyURL link when Settings.use_tiny_url is on; else, or on failure, the url itself.
        public static string ShortenUrl(string url)
        {
            if (!Settings.use_tiny_url)
                return (url);

            try
            {
                // Trim removes whitespace around the returned link. Any failure, including a null
                // request from GetWebRequest, is caught and gives back the original url.
                return (GetResponseStreamData(GetWebRequest(Settings.tiny_url_server + "/api-create.php?url=" + Uri.EscapeDataString(url), false)).Trim());
            }
            catch (Exception e)
            {
                LogManager.LogError("WebManager.ShortenUrl", e.Message);
                return (url);
            }
        }
    }
}

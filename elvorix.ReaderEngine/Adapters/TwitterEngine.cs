/*
 * Posts a status update to the Twitter service with HTTP Basic authentication, sending the tweet
 * as a form field. Failures are logged and reported as false instead of being thrown.
 */
using System;
using System.Text;

namespace elvorix.ReaderEngine.Adapters
{
    public class TwitterEngine
    {
        /// <summary>
        /// Read on each call, so a change to twitter_server takes effect on the next post.
        /// </summary>
        private static string _UPDATE_URL { get { return (Utilities.Settings.twitter_server + "/statuses/update.xml"); } }

        /// <summary>
        /// Returns true only when the whole response was read without an exception, and false when
        /// no request could be created.
        /// </summary>
        public static bool PostTweet(string tweet, string username, string password)
        {
            System.Net.HttpWebRequest WebReq = WebManager.GetWebRequest(_UPDATE_URL + "?source=Speeed Reader", true);

            if (WebReq != null)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                // The header value is the base64 of username:password encoded in UTF-8.
                var auth_data = Convert.ToBase64String(encoding.GetBytes(username + ":" + password));
                var data = encoding.GetBytes("status=" + Uri.EscapeDataString(tweet));

                WebReq.Headers.Add("Authorization", "Basic " + auth_data);
                // Set before the request stream is opened; the body length also counts toward
                // WebManager.bytes_transferred.
                WebManager.bytes_transferred += WebReq.ContentLength = data.Length;

                try
                {
                    using (var stream = WebReq.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    // Throws when the tweet does not post, and so returns false.
                    WebManager.GetResponseStreamData(WebReq);
                }
                catch (System.Net.WebException e)
                {
                    Utilities.LogManager.LogError("TwitterEngine.PostTweet", e.Message + " " + e.Status);
                    return (false);
                }
                catch (Exception e)
                {
                    Utilities.LogManager.LogError("WebManager.GetResponseStreamData", e.Message);
                    return (false);
                }

                return (true);
            }

            return (false);
        }
    }
}

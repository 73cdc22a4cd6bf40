/*
 * Carries the URL a browser is about to open; since it derives from CancelEventArgs, a handler can
 * set Cancel to stop the navigation.
 */
using System.ComponentModel;

namespace elvorix.SpeeedReaderUI.NativeWebBrowser.Windows.Forms
{
    /// <summary>
    /// Provides data for the Web Browser Control before browser navigates
    /// </summary>
    public class WebBrowserNavigatingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through Url.
        /// </summary>
        string m_url;

        /// <summary>
        /// Initial constructor
        /// </summary>
        public WebBrowserNavigatingEventArgs(string url)
        {
            m_url = url;
        }

        /// <summary>
        /// Url requested to navigate.
        /// </summary>
        public string Url
        {
            get { return m_url; }
        }
    }
}

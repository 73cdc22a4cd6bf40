using System;

namespace elvorix.SpeeedReaderUI.NativeWebBrowser.Windows.Forms
{

/// <summary>
/// Event args to navigate event
/// </summary>
public class WebBrowserNavigatedEventArgs : EventArgs
{

#region "Public"

/// <summary>
/// Construction
/// </summary>
/// <param name="url">The url to navigate to</param>
public WebBrowserNavigatedEventArgs(string url)
{
  m_url = url;
}

/// <summary>
/// The navigated URL
/// </summary>
public string Url
{
  get
  { 
    return this.m_url; 
  }
}
#endregion

#region "Private variables"
private string m_url;
#endregion

}
}

namespace elvorix.ReaderEngine.Objects
{
    // Column indexes of the string[,] that AtomEngine.ProcessFeedData returns.
    public enum FeedData
    {
        CONTINUATION,
        TITLE,
        DATE,
        UID,
        TAGS,
        URL,
        AUTHOR,
        SITEURL,
        SITENAME,
        CONTENT
    }
}

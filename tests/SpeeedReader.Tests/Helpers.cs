/*
 * Shared setup for the test classes: resets the static Settings to a new user's values and starts
 * a local StandInServer that Settings then points at. The assembly attribute turns off parallel
 * test runs, because all tests share the static Settings and the one settings file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using elvorix.ReaderEngine.Utilities;
using ReaderStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpeeedReaderTests
{
    public static class Helpers
    {
        public const string USER = "reader@example.com";
        public const string PASSWORD = "secret";

        // Settings as a new user has them, with a cache folder of the test's own.
        public static void ResetSettings()
        {
            // A GUID-named folder under the temp directory, ending in a directory separator in the
            // same form as application_directory, which gets joined to file names by plain
            // concatenation.
            Settings.cache_path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Settings.username = Settings.password = Settings.twitter_username = Settings.twitter_password = String.Empty;
            Settings.offline_mode_enabled = Settings.auto_login = Settings.logging_enabled = false;
            Settings.caching_enabled = Settings.download_read_articles = Settings.use_tiny_url = true;
            Settings.download_size = 20;
            // With the file gone, tests can check exactly what a save writes.
            File.Delete(Settings.application_directory + "settings.txt");
        }

        public static string SettingsFile()
        {
            return File.ReadAllText(Settings.application_directory + "settings.txt");
        }

        // A stand-in server with the shipped data file, on a free port, that Settings points at.
        public static StandInServer StartStandIn()
        {
            // Binding to port 0 lets the operating system pick a free port; the listener is
            // stopped at once and the port is handed to the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            StandInServer server = new StandInServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            server.Start();
            // The reader, Twitter and TinyURL servers all point at this one server.
            Settings.reader_server = Settings.twitter_server = Settings.tiny_url_server = server.address;
            return server;
        }
    }
}

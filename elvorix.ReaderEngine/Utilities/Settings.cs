/*
 * Holds the program's settings in public static fields and saves or loads them by reflection as
 * name=value lines. Every public static field that is not readonly is written, so a new field is
 * saved with no extra code. Readonly fields such as application_directory are never written and
 * never read back. The two password fields pass through Security: they are encrypted on write and
 * decrypted after a read, and Security.Initialize is called before either step.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace elvorix.ReaderEngine.Utilities
{
    // The program's settings, kept as "name=value" lines in one plain file next to the program.
    public static class Settings
    {
        private const string _SETTINGS_FILE_NAME = "settings.txt";

        public static readonly string application_directory =
            Path.GetDirectoryName(typeof(Settings).Assembly.Location) + Path.DirectorySeparatorChar;
        public static readonly DateTime unix_datetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #region "Service addresses"
        /// <summary>
        /// Base addresses without a trailing slash, because the engines append paths that begin
        /// with one.
        /// </summary>
        public static string reader_server = "https://www.google.com";
        public static string twitter_server = "https://twitter.com";
        public static string tiny_url_server = "http://tinyurl.com";
        #endregion

        public static string username = String.Empty;
        public static string password = String.Empty;
        public static string cache_path = application_directory + "Cache" + Path.DirectorySeparatorChar;
        public static string registration_key = String.Empty;
        public static string Key = String.Empty;
        public static string Four = String.Empty;
        public static string twitter_username = String.Empty;
        public static string twitter_password = String.Empty;

        public static bool caching_enabled = true;
        public static bool offline_mode_enabled = false;
        public static bool always_use_internal_browser = false;
        public static bool logging_enabled = false;
        public static bool auto_login = false;
        public static bool hide_read_items = false;
        public static bool show_reading_list_at_startup = true;
        public static bool download_read_articles = true;
        public static bool enable_transitions = true;
        public static bool always_open_in_browser = false;
        public static bool download_images = true;
        public static bool use_tiny_url = true;
        public static bool show_progress_bar = true;
        public static bool show_icons = true;
        public static bool use_smaller_list_font = false;
        public static bool check_for_update_at_login = false;
        public static bool data_while_roaming_enabled = false;

        public static int download_size = 20;
        public static int refresh_duration = 0;
        public static int page_size = 20;
        public static int item_size = 1;
        public static int theme = 0;
        public static int search_results_size = 25;

        private static string settings_file { get { return (application_directory + _SETTINGS_FILE_NAME); } }

        /// <summary>
        /// Matched by field name, so renaming either password field would stop it from being
        /// encrypted.
        /// </summary>
        private static bool IsSecret(FieldInfo field)
        {
            return (field.Name == "password" || field.Name == "twitter_password");
        }

        // Reads the settings file, when there is one; the passwords are stored encrypted.
        public static void ReadSettings()
        {
            // With no file, every field keeps its initializer value.
            if (!File.Exists(settings_file))
                return;

            foreach (string line in File.ReadAllLines(settings_file))
            {
                // Splits at the first equals sign, so a value may itself contain '='. A line with
                // no name before the '=', or with no '=' at all, is skipped.
                int split = line.IndexOf('=');
                // GetField finds only public fields, so unknown names are ignored.
                FieldInfo field = split > 0 ? typeof(Settings).GetField(line.Substring(0, split)) : null;
                if (field != null && !field.IsInitOnly)
                    field.SetValue(null, Convert.ChangeType(line.Substring(split + 1), field.FieldType));
            }

            Security.Initialize();
            // Empty passwords stay empty instead of being decrypted.
            password = password.Length > 0 ? Security.Decrypt(password) : password;
            twitter_password = twitter_password.Length > 0 ? Security.Decrypt(twitter_password) : twitter_password;
        }

        public static void WriteSettings()
        {
            File.WriteAllText(settings_file, DumpSettings());
        }

        // The text of all settings, as the settings file holds them.
        public static string DumpSettings()
        {
            Security.Initialize();
            StringBuilder dump = new StringBuilder();
            foreach (FieldInfo field in typeof(Settings).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!field.IsInitOnly)
                {
                    object value = field.GetValue(null);
                    // Bools are written as True or False, which ChangeType reads back. Passwords
                    // are encrypted only in this text; the fields in memory stay plain.
                    dump.Append(field.Name + "=" + (IsSecret(field) ? Security.Encrypt((string)value) : value) + "\n");
                }
            }

            return (dump.ToString());
        }
    }
}

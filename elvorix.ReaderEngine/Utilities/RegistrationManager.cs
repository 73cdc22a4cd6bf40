/*
 * Checks a registration key against a fixed list and saves an accepted key to the settings. It
 * also keeps a marker file in the user's application-data folder, whose creation time
 * GetNotifierFileCreationTime reports and which is created on first use.
 */
using System;
using System.IO;
using System.Linq;

namespace elvorix.ReaderEngine.Utilities
{
    public static class RegistrationManager
    {
        private static string[] _app_keys =
            {"REGISTRATION_KEY_01", "REGISTRATION_KEY_02", "REGISTRATION_KEY_03", "REGISTRATION_KEY_04", "REGISTRATION_KEY_05", 
             "REGISTRATION_KEY_06", "REGISTRATION_KEY_07", "REGISTRATION_KEY_08", "REGISTRATION_KEY_09", "REGISTRATION_KEY_10", 
             "REGISTRATION_KEY_11", "REGISTRATION_KEY_12", "REGISTRATION_KEY_13", "REGISTRATION_KEY_14", "REGISTRATION_KEY_15", 
             "REGISTRATION_KEY_16", "REGISTRATION_KEY_17", "REGISTRATION_KEY_18", "REGISTRATION_KEY_19", "REGISTRATION_KEY_20", 
             "REGISTRATION_KEY_21", "REGISTRATION_KEY_22", "REGISTRATION_KEY_23"};

        private static string _trial_notifier_file = 
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\notifier.ini";

        public static bool IsRegistered()
        {
            // An empty key returns false at once. A valid key is written back to the settings on
            // every check, through RegisterApplication.
            return (Settings.registration_key.Length > 0 && RegisterApplication(Settings.registration_key));
        }

        /// <summary>
        /// Creates the file when it is missing. If it still does not exist afterwards, a fixed
        /// fallback DateTime is returned.
        /// </summary>
        public static DateTime GetNotifierFileCreationTime()
        {
            if (File.Exists(_trial_notifier_file))
                return (File.GetCreationTime(_trial_notifier_file));

            CreateFirstInstallFile();

            if (File.Exists(_trial_notifier_file))
                return (File.GetCreationTime(_trial_notifier_file));

            return (new DateTime(2020, 12, 31));

        }

        public static void CreateFirstInstallFile()
        {
            try
            {
                // FileMode.CreateNew throws an IOException when the file exists, and that
                // exception is caught. Other exceptions, such as denied access, reach the caller.
                using (FileStream fs = new FileStream(_trial_notifier_file, FileMode.CreateNew))
                {
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("redaer deeeps");
                        writer.Close();
                    }
                }
            }
            catch (IOException exc)
            {
                exc.ToString();
            }
        }

        public static bool RegisterApplication(string key)
        {
            try
            {
                // An exact, case-sensitive match against _app_keys. Only an accepted key is stored
                // and saved.
                if (_app_keys.Contains(key))
                {
                    Settings.registration_key = key;
                    Settings.WriteSettings();
                    return (true);
                }

                return (false);
            }
            catch (ArgumentNullException)
            {
                return (false);
            }
        }
    }
}

/*
 * The start: loads the settings, logs crashes that nothing else catches, and shows LoginForm.
 * After a login it fills the lists, caches them when online, and shows MainForm.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using elvorix.ReaderEngine;
using elvorix.ReaderEngine.Utilities;
using elvorix.SpeeedReaderUI.Forms;

namespace elvorix.SpeeedReaderUI
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Settings.ReadSettings();
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                LogManager.LogCrash("Application.ThreadException", e.Exception.ToString());
            };
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e)
            {
                LogManager.LogCrash("AppDomain.UnhandledException", e.ExceptionObject.ToString());
            };

            if (new LoginForm().ShowDialog() != DialogResult.Yes)
                return;

            SpeeedReader.PopulateLists();
            // Offline, the lists come from the cache; caching them again would leave only titles.
            if (!Settings.offline_mode_enabled)
                SpeeedReader.CacheData();

            Application.Run(new MainForm());
        }
    }
}

/*
 * Appends timestamped lines to a text file in the application directory. LogError and LogDebug
 * write only when Settings.logging_enabled is set. LogCrash always writes and puts the output of
 * Settings.DumpSettings before the error text.
 */
using System;
using System.IO;
using System.Text;
using elvorix.ReaderEngine.Adapters;

namespace elvorix.ReaderEngine.Utilities
{
	public class LogManager
	{
		private static string _LOG_FILE_PATH = Settings.application_directory + "SR_Error_Log.txt";

		/// <summary>
		/// Any failure to open or write the file is swallowed, so logging never throws to its
		/// caller.
		/// </summary>
		private static void Log(string message)
		{
			try
			{
				using (var writer = new StreamWriter(_LOG_FILE_PATH, true))
				{
					// "hh" is a 12-hour clock and the format has no AM/PM marker.
					StringBuilder log_message = new StringBuilder(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss"));
					log_message.Append(" --- ");
					log_message.Append(message);

					writer.WriteLine(log_message.ToString());
				}
			}
			catch (Exception)
			{}
		}

		public static void LogCrash(string function, string message)
		{
			string crash_message = Settings.DumpSettings();
			crash_message += "\nERROR " + function + ": " + message;
			Log(crash_message);
		}

		public static void LogError(string function, string message)
		{
			if (Settings.logging_enabled)
			{
				string error_message = "ERROR " + function + ": " + message;
				Log(error_message);
			}
		}

		public static void LogDebug(string function, string message)
		{
			if (Settings.logging_enabled)
			{
				string debug_message = "DEBUG " + function + ": " + message;
				Log(debug_message);
			}
		}
	}
}

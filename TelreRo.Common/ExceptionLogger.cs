using System;
using System.Globalization;
using System.IO;

namespace TelreRo.Common
{
    /// <summary>
    /// Writes messages to a plain text log file, one timestamped line each.
    /// </summary>
    public static class ExceptionLogger
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Appends the message to the log file, creating the file if it is missing.
        /// </summary>
        public static void Log(string message, FileInfo log)
        {
            if (log == null)
                throw new ArgumentNullException("log");

            // Local time in a fixed, culture-independent format, then a tab, then the message.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\t" + message + Environment.NewLine;
            // Serialises writers within this process only.
            lock (logLock)
            {
                File.AppendAllText(log.FullName, line);
            }
            // Refreshes the caller's FileInfo so Exists and Length reflect the new line.
            log.Refresh();
        }
    }
}

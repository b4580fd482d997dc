/*
 * Appends each non-null message as a line to vengine.log in the working directory and echoes it to
 * the diagnostics debug output; the static constructor first writes a session header with the
 * current time.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace V {
    public sealed class Debug {
        static Debug() {
            File.AppendAllText(LogFile,
                "NEW SESSION ===========================" +
                DateTime.Now + "\n");
        }

        const string LogFile = "vengine.log";

        public static void Log(object message) {
            if (message != null) {
                File.AppendAllText(LogFile, message + "\n");
                System.Diagnostics.Debug.WriteLine(message.ToString());
            }
        }

        /// <summary>
        /// LogError writes exactly as Log does, with no error marker.
        /// </summary>
        public static void LogError(object message) {
            if (message != null) {
                File.AppendAllText(LogFile, message + "\n");
                System.Diagnostics.Debug.WriteLine(message.ToString());
            }
        }
    }
}

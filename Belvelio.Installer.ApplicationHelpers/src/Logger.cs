/*
 * Appends timestamped lines to a log file named through static state that every caller in the
 * process shares. Write builds the line, and writeToLog opens, appends to and closes the file for
 * each message. Until LogFileName is set, messages are dropped.
 */
using System;
using System.IO;

namespace Belvelio.Installer.ApplicationHelpers
{
    public enum LogMessageType
    {
        INFO,
        DEBUG,
        WARNING,
        ERROR
    }

    public class Logger
    {
        private static string _logFileName = null;
        private static bool _debugMode = false;

        public static string LogFileName
        {
            get { return _logFileName; }
            set { _logFileName = value; }
        }

        public static bool DebugMode
        {
            get { return _debugMode; }
            set { _debugMode = value; }
        }

        public static void Write(LogMessageType mesType, string message)
        {
            // Example: Write(LogMessageType.WARNING, "x") appends one line. It holds WARNING, then
            // the local time as year.month.day hour:minute:second.millisecond, then x, separated
            // by spaces.
            var logTime = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff");
            switch (mesType)
            {
                case LogMessageType.INFO:
                    writeToLog(string.Format("{0} {1} {2}", "INFO", logTime, message));
                    break;
                case LogMessageType.ERROR:
                    writeToLog(string.Format("{0} {1} {2}", "ERROR", logTime, message));
                    break;
                case LogMessageType.WARNING:
                    writeToLog(string.Format("{0} {1} {2}", "WARNING", logTime, message));
                    break;
                case LogMessageType.DEBUG:
                    // DEBUG lines are written only while DebugMode is true. The other three types
                    // are always written.
                    if (DebugMode)
                    {
                        writeToLog(string.Format("{0} {1} {2}", "DEBUG", logTime, message));
                    }
                    break;
                default:
                    // Reached only for a value outside the four named members, such as one cast
                    // from an integer.
                    throw new Exception(string.Format("unresolved log message type: {0}", mesType));
            }
        }

        private static void writeToLog(string message)
        {

            if (!String.IsNullOrEmpty(_logFileName))
            {
                FileInfo fInfo = new FileInfo(_logFileName);
                // AppendText creates the file if needed, but the directory must already exist or
                // this throws.
                using (var sw = fInfo.AppendText())
                {
                    sw.WriteLine(message);
                    sw.Flush();
                }
            }
        }
    }
}

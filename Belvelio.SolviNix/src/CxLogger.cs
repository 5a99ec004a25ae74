/*
 * Sends log messages of four levels to System.Diagnostics.Trace. Each public method passes its
 * level, its message (or the exception's text) and its arguments to Write. Write builds one line
 * with FormatMessage and picks the Trace call that matches the level.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Belvelio.SolviNix
{
    /// <summary>
    /// Writes log messages of four levels through System.Diagnostics.Trace. Extra arguments fill
    /// the message's {n} place-holders, or are appended to it when it has none. Logging never
    /// throws to the caller.
    /// </summary>
    public static class CxLogger
    {
        public static void LogCriticalError(string msg, params object[] args)
        {
            Write(TraceEventType.Critical, msg, args);
        }

        public static void LogCriticalError(Exception exc, params object[] args)
        {
            // Convert.ToString gives an empty string for a null exception; otherwise it gives the
            // exception's ToString, so any args are placed after that whole text.
            Write(TraceEventType.Critical, Convert.ToString(exc), args);
        }

        public static void LogError(string msg, params object[] args)
        {
            Write(TraceEventType.Error, msg, args);
        }

        public static void LogError(Exception exc, params object[] args)
        {
            Write(TraceEventType.Error, Convert.ToString(exc), args);
        }

        public static void LogInformation(string msg, params object[] args)
        {
            Write(TraceEventType.Information, msg, args);
        }

        public static void LogDebugMessage(string msg, params object[] args)
        {
            // Verbose has no case of its own in Write, so it takes the default branch and is
            // written under the "Debug" category.
            Write(TraceEventType.Verbose, msg, args);
        }

        /// <summary>
        /// Joins the message and its arguments into one line.
        /// </summary>
        public static string FormatMessage(string msg, object[] args)
        {
            msg = msg ?? string.Empty;
            if (args == null || args.Length == 0)
            {
                return msg;
            }

            // The check for "{0" only picks the formatting path. For example, "x={0}" with {5}
            // gives "x=5", while "x={1}" never reaches string.Format and takes the appended form.
            if (msg.Contains("{0"))
            {
                try
                {
                    // A FormatException, such as "{0} {1}" with one argument or a stray brace,
                    // drops through to the appended form instead of failing.
                    return string.Format(msg, args);
                }
                catch (FormatException)
                {
                }
            }

            // For example, "count" with {3, null} gives "count 3, null".
            return msg + " " + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString()));
        }

        private static void Write(TraceEventType level, string msg, object[] args)
        {
            // The catch below swallows any exception, from formatting or from a Trace listener, so
            // a logging call cannot break its caller.
            try
            {
                string text = FormatMessage(msg, args);
                switch (level)
                {
                    case TraceEventType.Critical:
                        // Trace has no critical-level call, so a critical message goes out as an
                        // error with a "Critical: " prefix.
                        Trace.TraceError("Critical: " + text);
                        break;
                    case TraceEventType.Error:
                        Trace.TraceError(text);
                        break;
                    case TraceEventType.Information:
                        Trace.TraceInformation(text);
                        break;
                    default:
                        // Trace.WriteLine with a category writes "Debug: text". It is not marked
                        // as an error or as information.
                        Trace.WriteLine(text, "Debug");
                        break;
                }
            }
            catch
            {
            }
        }
    }
}

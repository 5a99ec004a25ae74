using System;
using System.Runtime.CompilerServices;

namespace Belvelio
{
    /// <summary>
    /// The engine's log: Write for messages and caught exceptions, Trace for progress lines.
    /// Lines go to the listeners of System.Diagnostics.Trace (the application's config file adds
    /// a file listener where a log file is wanted).
    /// </summary>
    public class Log
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Write(string message)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Write(Exception exception)
        {
            Write(exception.ToString());
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void Trace(string message)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message, "Trace");
        }
    }
}

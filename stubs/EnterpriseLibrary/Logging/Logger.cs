// Stand-in for Enterprise Library Logging: entries go to the System.Diagnostics trace listeners
// of one TraceSource per category (configured in <system.diagnostics><sources>).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>One log message with its categories and properties.</summary>
    public class LogEntry
    {
        public string Message { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public int Priority { get; set; } = -1;
        public TraceEventType Severity { get; set; } = TraceEventType.Information;
        public DateTime TimeStamp { get; set; } = DateTime.UtcNow;
        public ICollection<string> Categories { get; set; } = new List<string>();
        public IDictionary<string, object> ExtendedProperties { get; set; } = new Dictionary<string, object>();

        public override string ToString()
        {
            return new TextFormatter().Format(this);
        }
    }

    /// <summary>The trace source of each category, made on first use.</summary>
    public class TraceSourceMap
    {
        private readonly Dictionary<string, TraceSource> sources = new Dictionary<string, TraceSource>();

        public TraceSource this[string category]
        {
            get
            {
                lock (sources)
                {
                    TraceSource source;
                    if (!sources.TryGetValue(category, out source))
                    {
                        source = new TraceSource(category, SourceLevels.All);
                        sources[category] = source;
                    }
                    return source;
                }
            }
        }
    }

    /// <summary>Writes entries to the listeners of their categories' trace sources.</summary>
    public class LogWriter
    {
        private readonly TraceSourceMap traceSources = new TraceSourceMap();
        private readonly TextFormatter formatter = new TextFormatter();

        public TraceSourceMap TraceSources
        {
            get { return traceSources; }
        }

        /// <summary>
        /// Enterprise Library routes entries through the category sources, filters and formatters
        /// of its logging configuration; here each entry goes to every listener of its categories'
        /// trace sources, checked only against that listener's own filter.
        /// </summary>
        public void Write(LogEntry entry)
        {
            string text = formatter.Format(entry);
            IEnumerable<string> categories = entry.Categories != null && entry.Categories.Count > 0
                ? entry.Categories : new[] { LoggingSettings.DefaultCategory };
            foreach (string category in categories)
            {
                TraceSource source = traceSources[category];
                TraceEventCache cache = new TraceEventCache();
                foreach (TraceListener listener in source.Listeners)
                {
                    if (listener.Filter != null && !listener.Filter.ShouldTrace(cache, source.Name, entry.Severity, entry.Priority, text, null, null, null))
                    {
                        continue;
                    }
                    lock (listener)
                    {
                        listener.TraceEvent(cache, source.Name, entry.Severity, entry.Priority, text);
                        listener.Flush();
                    }
                }
            }
        }
    }

    /// <summary>Static entry point of the logging block.</summary>
    public static class Logger
    {
        private static readonly LogWriter writer = new LogWriter();

        public static LogWriter Writer
        {
            get { return writer; }
        }

        public static void Write(LogEntry log)
        {
            writer.Write(log);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>Names shared by the logging configuration.</summary>
    public static class LoggingSettings
    {
        /// <summary>Category of entries written without one.</summary>
        public const string DefaultCategory = "General";
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    /// <summary>Formats an entry as one text line: time, severity, title, message, properties.</summary>
    public class TextFormatter
    {
        /// <summary>
        /// Writes a single line; Enterprise Library's TextFormatter by default writes a multi-line
        /// template with labelled fields such as category, priority and event id.
        /// </summary>
        public string Format(LogEntry entry)
        {
            StringBuilder text = new StringBuilder();
            text.Append(entry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(' ').Append(entry.Severity);
            if (!string.IsNullOrEmpty(entry.Title))
            {
                text.Append(" [").Append(entry.Title).Append(']');
            }
            text.Append(' ').Append(entry.Message);
            foreach (KeyValuePair<string, object> property in entry.ExtendedProperties)
            {
                text.Append(' ').Append(property.Key).Append('=').Append(property.Value);
            }
            return text.ToString();
        }
    }
}

// Namespaces that CxControls' SObuilder.cs imports without using a type from them.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Filters { internal static class NamespaceMarker { } }
namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners { internal static class NamespaceMarker { } }

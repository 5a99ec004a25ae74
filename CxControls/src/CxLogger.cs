/*
 * Wraps the Enterprise Library Logger with one method per severity: Critical, Error, Information
 * and Debug. The static constructor probes the logging configuration once per category and stores
 * the answers in readonly flags. Each logging method checks its flag, gets a fresh LogEntry from
 * GetLogEntry with a severity and priority, adds its category and a one-letter SeverityAlias
 * property, then writes it. Every write sits in an empty catch, so a logging failure never reaches
 * the caller.
 */
using System;
using System.Linq;
using System.Web;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;



public static class CxLogger
{
    #region Methods

    /// <summary>
    /// The flags are computed only here, on the first use of CxLogger, so logging configuration
    /// changed later in the process is not seen.
    /// </summary>
    static CxLogger()
    {
        // at first time we check logging enabled. 
        try
        {
            isCriticalEnabled = isLogEnabled("Critical");
            isErrorEnabled = isLogEnabled("Error");           
            isInformationEnabled = isLogEnabled("Information");
            isDebugEnabled = isLogEnabled("Debug");
        }
        catch
        {
            // When probing fails outright, every category is enabled rather than silenced.
            isCriticalEnabled = true;
            isErrorEnabled = true;
            isInformationEnabled = true;
            isDebugEnabled = true;
        }  

    }

    /// <summary>
    /// A category counts as enabled if its trace source has any listener with no filter, or with a
    /// filter whose EventType is not SourceLevels.Off. A missing source or listener collection
    /// gives false.
    /// </summary>
    private static bool isLogEnabled(string pCategory)
    {
        bool res = false;
        
        try
        {
            if (Logger.Writer.TraceSources != null && Logger.Writer.TraceSources[pCategory] != null &&
                Logger.Writer.TraceSources[pCategory].Listeners != null)
            {

                foreach (TraceListener aListener in Logger.Writer.TraceSources[pCategory].Listeners)
                {
                    // The cast assumes an EventTypeFilter; any other filter type throws, and the
                    // catch below then enables the category.
                    if (aListener.Filter == null || ((EventTypeFilter)aListener.Filter).EventType != SourceLevels.Off)
                    {
                        res = true;
                        break;
                    }
                }
            }
        }
        catch
        {
            // Any exception while reading the configuration enables the category.
            res = true;
        }        

        return res;
    }  



    /// <summary>
    /// Log message. type CriticalError
    /// </summary>
    public static void LogCriticalError(string msg)
    {
        if (isCriticalEnabled)
        {
            try
            {
                // Priorities descend with severity: Critical 50, Error 40, Information and
                // LogHeader 30, Debug 20.
                LogEntry aLog = GetLogEntry(TraceEventType.Critical, 50);
                aLog.Message = msg;   
                aLog.Categories.Add("Critical");
                // Add cannot clash with an existing key, because GetLogEntry cleared
                // ExtendedProperties.
                aLog.ExtendedProperties.Add("SeverityAlias", "C");
                Logger.Write(aLog);
            }
            catch
            {
            }               
        }        
    }  

    
    /// <summary>
    /// Log exception. type CriticalError
    /// </summary>
    public static void LogCriticalError(Exception exc)
    {
        // A null exception is ignored silently, as is any call while the Critical category is
        // disabled.
        if (isCriticalEnabled && exc != null)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Critical, 50);
                // ToString carries the exception type, message, inner exceptions and stack trace,
                // not just Message.
                aLog.Message = exc.ToString();
                aLog.Categories.Add("Critical");
                aLog.ExtendedProperties.Add("SeverityAlias", "C");
                Logger.Write(aLog);
            }
            catch
            {
            }               
        }
    }



    /// <summary>
    /// Log message. type Error
    /// </summary>
    public static void LogError(string msg)
    {
        if (isErrorEnabled)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Error, 40);
                aLog.Message = msg;
                aLog.Categories.Add("Error");
                aLog.ExtendedProperties.Add("SeverityAlias", "E");
                Logger.Write(aLog);
            }
            catch
            {
            }       
        }

    }



    /// <summary>
    /// Log exception. type Error
    /// </summary>
    public static void LogError(Exception exc)
    {
        if (isErrorEnabled && exc != null)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Error, 40);
                aLog.Message = exc.ToString();
                aLog.Categories.Add("Error");
                aLog.ExtendedProperties.Add("SeverityAlias", "E");
                Logger.Write(aLog);
            }
            catch
            {
            }      
        }
    }

    /// <summary>
    /// Log message. type Information
    /// </summary>
    public static void LogInformation(string msg)
    {
        if (isInformationEnabled)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Information, 30);
                aLog.Message = msg;
                aLog.Categories.Add("Information");
                aLog.ExtendedProperties.Add("SeverityAlias", "I");
                Logger.Write(aLog);
            }
            catch { }

        }

    }



    /// <summary>
    /// Log message. type DebugMessage
    /// </summary>
    public static void LogDebugMessage(string msg)
    {
        // Debug messages are written with TraceEventType.Verbose severity under the "Debug"
        // category.
        if (isDebugEnabled)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Verbose, 20);
                aLog.Message = msg;
                aLog.Categories.Add("Debug");
                aLog.ExtendedProperties.Add("SeverityAlias", "D");
                Logger.Write(aLog);
            }
            catch
            {
            }  
        }

    }


    /// <summary>
    /// Writes two Information entries from one LogEntry: first a banner, where module "Scan" gives
    /// "---------- Scan ----------", then the title, which holds the product version.
    /// </summary>
    public static void LogHeader(string module)
    {
        if (isInformationEnabled)
        {
            try
            {
                LogEntry aLog = GetLogEntry(TraceEventType.Information, 30);
                aLog.Message = "---------- " + module + " ----------";
                // The indexer sets these memory properties to empty strings and adds the keys if
                // they are absent, unlike Add, which throws on an existing key.
                aLog.ExtendedProperties["AvailableMemory"] = string.Empty;
                aLog.ExtendedProperties["UsedMemory"] = string.Empty;
                aLog.Categories.Add("Information");
                aLog.ExtendedProperties.Add("SeverityAlias", "I");
                Logger.Write(aLog);
                // The same entry object is reused, so the second write keeps the categories and
                // extended properties set for the first.
                aLog.Message = aLog.Title;
                Logger.Write(aLog);
            }
            catch
            {
            }  
        }
    }


    /// <summary>
    /// Builds the entry shared by every logging method. The title reads "Product version:" followed
    /// by Application.ProductVersion. Categories and ExtendedProperties are cleared so that the
    /// callers' Add calls start from empty. If a step throws, the entry is still returned with
    /// whatever was set before the failure.
    /// </summary>
    private static LogEntry GetLogEntry(TraceEventType severity, int priority)
    {
        LogEntry aLog = new LogEntry();

        try
        {
            string aVersion = Application.ProductVersion;
            StringBuilder aTitle = new StringBuilder();
            aTitle.Append("Product version:");
            aTitle.Append(aVersion);


            
            aLog.Title = aTitle.ToString();
            aLog.Priority = priority;
            aLog.Severity = severity;
            aLog.Categories.Clear();
            aLog.ExtendedProperties.Clear();
        }
        catch
        {
        }         

        return aLog;
    }



    #endregion Methods

    #region Fields

    /// <summary>
    /// Set once in the static constructor and read on every call to the matching Log method.
    /// </summary>
    private static readonly bool isCriticalEnabled;
    private static readonly bool isErrorEnabled;
    private static readonly bool isInformationEnabled;
    private static readonly bool isDebugEnabled;

    #endregion Fields
}

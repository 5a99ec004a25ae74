/*
 * Builds a queue of external registration commands (aspnet_regiis or servicemodelreg with -i),
 * choosing the tool from the IIS version. RunAllFixes then runs the queue in order. AddFixCommand
 * appends to the instance's command list, and RunAllFixes empties that list whether or not the run
 * succeeds. Fixes must therefore be added again before another run. Tool folders come from
 * GetDotNetFolder, which works from the framework 2.0 path reported by ToolLocationHelper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Management;
using Belvelio.Installer.ApplicationHelpers;
using Microsoft.Build.Utilities;
using Logger = Belvelio.Installer.ApplicationHelpers.Logger;

namespace EntInstallation
{
    public enum DotNetVersion
    {
        Version20=0,
        Version30=1
    }

    public enum FixType
    {
        WCFNotSet = 0,
        ASPREG
    }


    public class FixesHelper
    {
        /// <summary>
        /// Commands are held in the order they were added; adding the same fix twice queues it
        /// twice.
        /// </summary>
        private List<ProcessStartInfo> fixesComands = new List<ProcessStartInfo>();

        public void ClearCommands()
        {
            fixesComands.Clear();
        }

        /// <summary>
        /// Any FixType value not handled in the switch adds nothing.
        /// </summary>
        public void AddFixCommand(FixType fixType)
        {
            switch (fixType)
            {
                case FixType.WCFNotSet:
                    AddWCFNotSetCommand();
                    break;
                case FixType.ASPREG:
                    AddAspReg();
                    break;
                    
                default:
                   break;
            }
        }

        /// <summary>
        /// IIS 6 gets aspnet_regiis from the 2.0 folder, and IIS 7 or later gets servicemodelreg
        /// from the WCF folder under v3.0. Any other major version sets no working directory, so no
        /// command is queued.
        /// </summary>
        private void AddWCFNotSetCommand()
        {
            ProcessStartInfo command = new ProcessStartInfo();
            Version ver = IISManager.GetIisVersion();
            string folder = string.Empty;
            if (ver.Major == 6)
            {
                folder = GetDotNetFolder(DotNetVersion.Version20);
                command.FileName = folder + "aspnet_regiis.exe";
                command.WorkingDirectory = folder;
                command.Arguments = "-i";
            }
            else if (ver.Major >= 7)
            {
                folder = GetDotNetFolder(DotNetVersion.Version30);
                command.FileName = folder + "servicemodelreg.exe";
                command.WorkingDirectory = folder;
                command.Arguments = "-i";
            }

            command.StandardOutputEncoding = Encoding.UTF8;
            command.RedirectStandardOutput = true;
            command.UseShellExecute = false;
            // An empty working directory means no tool folder was resolved, so the command is
            // dropped rather than queued.
            if (command.WorkingDirectory != string.Empty)
            {
                fixesComands.Add(command);
            }
        }

        /// <summary>
        /// Always targets aspnet_regiis in the 2.0 folder, whatever the IIS version is.
        /// </summary>
        private void AddAspReg()
        {
            ProcessStartInfo command = new ProcessStartInfo();
            Version ver = IISManager.GetIisVersion();
            string folder = string.Empty;
            
                folder = GetDotNetFolder(DotNetVersion.Version20);
                command.FileName = folder + "aspnet_regiis.exe";
                command.WorkingDirectory = folder;
                command.Arguments = "-i";
           
           command.StandardOutputEncoding = Encoding.UTF8;
            command.RedirectStandardOutput = true;
            command.UseShellExecute = false;
            if (command.WorkingDirectory != string.Empty)
            {
                fixesComands.Add(command);
            }
        }

        /// <summary>
        /// Drops the last segment of the framework 2.0 path and appends a version subfolder. For
        /// example, "C:\Windows\Microsoft.NET\Framework\v2.0.50727" gives
        /// "C:\Windows\Microsoft.NET\Framework\v3.0\Windows Communication Foundation\" for
        /// Version30. Results end in a backslash so that callers can append exe names directly, and
        /// the result is empty when there is no backslash after index 0.
        /// </summary>
        private string GetDotNetFolder(DotNetVersion version)
        {
            string ret = string.Empty;
            string folder = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version20);
            Logger.Write(LogMessageType.INFO, "DotNet Framwork Location: " + folder);
            int sep = folder.LastIndexOf('\\');
            if (sep > 0)
            {
                folder = folder.Remove(sep);
                if (version == DotNetVersion.Version20)
                {
                    ret = folder + "\\v2.0.50727\\";
                }
                else if (version == DotNetVersion.Version30)
                {
                    ret = folder + "\\v3.0\\Windows Communication Foundation\\";
                }

            }
            return ret;
        }

        /// <summary>
        /// Starts each queued command in turn and waits up to one minute for each. A timeout is
        /// logged as Status=False and the loop moves on. An exception stops the remaining commands,
        /// and the finally block clears the queue in every case.
        /// </summary>
        public void RunAllFixes()
        {
            try
            {
                foreach (ProcessStartInfo pi in fixesComands)
                {
                    Logger.Write(LogMessageType.INFO, "Run Command: " + pi.FileName + " " + pi.Arguments);
                    Process proc = Process.Start(pi);
                    bool bSucceeded = proc.WaitForExit(60 * 1000); // 1 minute
                    Logger.Write(LogMessageType.INFO, "Command Finished: Status=" + bSucceeded.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR,"Error running Command, Message:" + ex.Message);
            }
            finally
            {
                ClearCommands();
            }

        }





    }
}

/*
 * Inspects and changes the local IIS installation for an installer. The IIS version comes from the
 * InetStp registry key. Virtual directories are created or removed under the first web site's root
 * through the EnterpriseServices IISVirtualRoot helper. Three feature checks each run appcmd.exe
 * to list the handlers configuration section, then pass its redirected XML output to a private
 * parser that looks for add elements by name. The public checks and the parsers both report true
 * when launching the process or reading the XML throws, so false comes only from a completed read
 * that lacks the wanted handlers.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.EnterpriseServices.Internal;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Belvelio.Installer.ApplicationHelpers;
using System.Windows.Forms;

namespace EntInstallation
{
    public class IISManager
    {
        /// <summary>
        /// Builds the version from the MajorVersion and MinorVersion values; for example, 10 and 0
        /// give 10.0. A missing key, or either value absent so that the -1 default comes back,
        /// yields 0.0 rather than null.
        /// </summary>
        public static Version GetIisVersion()
        {

            using (RegistryKey componentsKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp", false))
            {
                if (componentsKey != null)
                {
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }
                return new Version(0, 0);
            }
        }

        /// <summary>
        /// IISVirtualRoot reports failure through its out string rather than by throwing, so any
        /// non-empty text is rethrown here as an ApplicationException carrying that message.
        /// </summary>
        public static void CreateVirtualDirectory(string directory, string name)
        {
            IISVirtualRoot root = new IISVirtualRoot();
            string result;
            root.Create(@"IIS://localhost/W3SVC/1/ROOT", directory, name, out result);

            if (result != "")
            {
                throw new ApplicationException(result);
            }
        }

        /// <summary>
        /// The out error text is not inspected, so this method returns normally whatever the
        /// outcome of the delete.
        /// </summary>
        public static void DeleteVirtualDirectory(string directory, string name)
        {
            IISVirtualRoot root = new IISVirtualRoot();
            string result;
            root.Delete(@"IIS://localhost/W3SVC/1/ROOT", directory, name, out result);
        }
      
        /// <summary>
        /// Reports whether .svc requests are mapped to an ASP.NET 2.0 ISAPI handler. The result
        /// starts as true, so a failure to launch appcmd.exe only logs the error and the check
        /// still passes.
        /// </summary>
        public static bool IsWCFEnabled()
        {
            bool result = true;

            string appCmdFilePath = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\inetsrv\\appcmd.exe";
            string modulesFile = System.IO.Directory.GetCurrentDirectory() + "\\modules.xml";

            Logger.Write(LogMessageType.DEBUG, "appCommand  @:" + appCmdFilePath);
            Logger.Write(LogMessageType.DEBUG, "modules.xml Content @:" + modulesFile);

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = appCmdFilePath;
            psi.WorkingDirectory = System.IO.Directory.GetCurrentDirectory();
            psi.StandardOutputEncoding = System.Text.Encoding.UTF8;
            // Redirecting output requires UseShellExecute to be false; the output is then read
            // from StandardOutput as UTF-8.
            psi.RedirectStandardOutput = true;
            psi.UseShellExecute = false;
            psi.Arguments = "list config /section:handlers";

            try
            {                
                Process command = Process.Start(psi);
                StreamReader cmdOutput = command.StandardOutput;

                Logger.Write(LogMessageType.DEBUG, string.Empty);
                Logger.Write(LogMessageType.DEBUG, string.Empty);
                // ReadToEnd drains this first process's output into the debug log, which leaves
                // nothing in this stream for the parser.
                Logger.Write(LogMessageType.DEBUG, cmdOutput.ReadToEnd());
                Logger.Write(LogMessageType.DEBUG, string.Empty);
                Logger.Write(LogMessageType.DEBUG, string.Empty);


                // A second appcmd run with the same start info supplies an unread stream to parse.
                Process command2 = Process.Start(psi);
                StreamReader cmdOutput2 = command2.StandardOutput;
                result = IsSvcDefinedForV35(cmdOutput2);
            }
            catch (Exception ex)
            {                
                Logger.Write(LogMessageType.ERROR, ex.Message);
            }            

            return result;
        }

        /// <summary>
        /// Uses the same appcmd handlers query as IsWCFEnabled but without the logging run;
        /// CreateNoWindow keeps the console window hidden.
        /// </summary>
        public static bool IsStaticContentEnabled()
        {
            bool result = true;

            string appCmdFilePath = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\inetsrv\\appcmd.exe";
            string modulesFile = System.IO.Directory.GetCurrentDirectory() + "\\modules.xml";

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = appCmdFilePath;
            psi.WorkingDirectory = System.IO.Directory.GetCurrentDirectory();
            psi.StandardOutputEncoding = Encoding.UTF8;            
            psi.RedirectStandardOutput = true;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.Arguments = "list config /section:handlers";            

            try
            {                
                Process command = Process.Start(psi);
                StreamReader cmdOutput = command.StandardOutput;
                result = IsIISSupportStaticContent(cmdOutput);
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
            }

            return result;
        }

        public static bool IsASPXEnabled()
        {
            bool result = true;

            string appCmdFilePath = Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\inetsrv\\appcmd.exe";
            string modulesFile = System.IO.Directory.GetCurrentDirectory() + "\\modules.xml";

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = appCmdFilePath;
            psi.WorkingDirectory = System.IO.Directory.GetCurrentDirectory();
            psi.StandardOutputEncoding = Encoding.UTF8;
            psi.RedirectStandardOutput = true;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.Arguments = "list config /section:handlers";

            try
            {                
                Process command = Process.Start(psi);
                StreamReader cmdOutput = command.StandardOutput;
                result = IsIISSupportASPX(cmdOutput);
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns true only after add elements named PageHandlerFactory-Integrated,
        /// PageHandlerFactory-ISAPI-2.0 and PageHandlerFactory-ISAPI-2.0-64 have all been seen, in
        /// any order. If the output ends with one of them missing, for example the -64 entry, the
        /// flags never all hold and the method returns false.
        /// </summary>
        private static bool IsIISSupportASPX(StreamReader outputStream)
        {
            bool result = false;

            bool PageHandlerFactory_Integrated = false;
            bool PageHandlerFactory_ISAPI_2_0 = false;
            bool PageHandlerFactory_ISAPI_2_0_64 = false;

            try
            {
                using (XmlTextReader reader = new XmlTextReader(outputStream))
                {
                    // Clearing XmlResolver stops the reader from resolving any external DTD or
                    // entity that the output refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "add")
                        {
                            string elementName = reader.GetAttribute("name");

                            if (elementName == "PageHandlerFactory-Integrated")
                            {
                                PageHandlerFactory_Integrated = true;
                            }

                            if (elementName == "PageHandlerFactory-ISAPI-2.0")
                            {
                                PageHandlerFactory_ISAPI_2_0 = true;
                            }

                            if (elementName == "PageHandlerFactory-ISAPI-2.0-64")
                            {
                                PageHandlerFactory_ISAPI_2_0_64 = true;
                            }
                            // This test runs after every add element, so the scan stops at the
                            // element that completes the set.
                            if (PageHandlerFactory_Integrated && PageHandlerFactory_ISAPI_2_0 && PageHandlerFactory_ISAPI_2_0_64)
                            {
                                result = true;
                                break;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                // Malformed or truncated XML counts as supported, which matches the callers'
                // default of true.
                result = true;
            }


            return result;
        }


        /// <summary>
        /// Returns true at the first add element named svc-ISAPI-2.0 or svc-ISAPI-2.0-64. Either
        /// name alone is enough, unlike the page handler check, which needs all three of its names.
        /// </summary>
        private static bool IsSvcDefinedForV35(StreamReader outputStream)
        {
            bool result = false;

            try
            {
                using (XmlTextReader reader = new XmlTextReader(outputStream))
                {
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "add")
                        {
                            string elementName = reader.GetAttribute("name");

                            if (elementName == "svc-ISAPI-2.0" || elementName == "svc-ISAPI-2.0-64")
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                result = true;
            }


            return result;
        }


        /// <summary>
        /// Looks for the StaticFile handler entry whose verb is exactly * and whose modules
        /// attribute contains StaticFileModule, DefaultDocumentModule and DirectoryListingModule.
        /// The module names are matched case-insensitively as substrings, so their order and
        /// separators do not matter. A StaticFile entry with any other verb is skipped and the scan
        /// continues.
        /// </summary>
        private static bool IsIISSupportStaticContent(StreamReader outputStream)
        {
            bool result = false;

            try
            {
                using (XmlTextReader reader = new XmlTextReader(outputStream))
                {
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {

                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "add")
                        {
                            string elementName = reader.GetAttribute("name");

                            if (elementName == "StaticFile")
                            {
                                string verb = reader.GetAttribute("verb");

                                // If the verb attribute is absent, GetAttribute returns null and
                                // this call throws; the catch below then reports true. A missing
                                // modules attribute ends the same way.
                                if (verb.Equals("*"))
                                {
                                    string modules = reader.GetAttribute("modules");
                                    if (modules.ToLower().Contains("staticfilemodule") && modules.ToLower().Contains("defaultdocumentmodule") && modules.ToLower().Contains("directorylistingmodule"))
                                    {
                                        result = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                result = true;
            }


            return result;
        }

    }
}

/*
 * Answers installation questions about the product's server components by asking RegistryHelper
 * about fixed application names. It also derives their shared install root, reads stored DB and
 * web type numbers, and creates folders. The class is static and keeps no state between calls, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.ServiceProcess;
using Belvelio.Installer.ApplicationHelpers;

namespace EntInstallation
{
    public static class ApplicationHelper
    {
        /// <summary>
        /// These four names are the keys passed to RegistryHelper; the first three are checked by
        /// every lookup method below, while the audit name is used only by IsAnythingInstalled.
        /// </summary>
        public const string MANAGER_NAME="Belvelio Application Server";
        public const string ENGINE_NAME="Belvelio Engine Server";
        public const string PORTAL_NAME="Belvelio Web Portal";
        public const string AUDIT_NAME = "Belvelio Audit";

        /// <summary>
        /// Returns true if any of the three server components is installed; all three lookups run,
        /// because |= on bool does not short-circuit.
        /// </summary>
        public static bool IsAnyServerInstalled()
        {
            bool ret = false;
            ret |= RegistryHelper.IsAppInstalled(MANAGER_NAME);
            ret |= RegistryHelper.IsAppInstalled(ENGINE_NAME);
            ret |= RegistryHelper.IsAppInstalled(PORTAL_NAME);
            return ret;
        }

        /// <summary>
        /// Extends IsAnyServerInstalled with the audit component, which counts only when its
        /// details report it installed and its version is non-empty.
        /// </summary>
        public static bool IsAnythingInstalled()
        {
            bool ret = false;
            ret |= RegistryHelper.IsAppInstalled(MANAGER_NAME);
            ret |= RegistryHelper.IsAppInstalled(ENGINE_NAME);
            ret |= RegistryHelper.IsAppInstalled(PORTAL_NAME);
            ApplicationDetails audit = RegistryHelper.GetApplicationDetails(AUDIT_NAME);
            ret |= audit.IsInstalled && audit.Version != String.Empty;
            return ret;
        }


        /// <summary>
        /// Takes the first installed component in the order manager, engine, portal, and returns
        /// the parent of its installation path. It returns an empty string when none is installed
        /// or the stored path is blank.
        /// </summary>
        public static string GetInstallationFolder()
        {
            string ret = string.Empty;
            ApplicationDetails details = null;
            if (RegistryHelper.IsAppInstalled(MANAGER_NAME))
            {
                details = RegistryHelper.GetApplicationDetails(MANAGER_NAME);
            }
            else if (RegistryHelper.IsAppInstalled(ENGINE_NAME))
            {
                  details = RegistryHelper.GetApplicationDetails(ENGINE_NAME);
            }
            else if (RegistryHelper.IsAppInstalled(PORTAL_NAME))
            {
                details = RegistryHelper.GetApplicationDetails(PORTAL_NAME);
            }
            if (details != null && details.InstllationPath.Trim() != string.Empty)
            {
                string realPath = details.InstllationPath.Trim();
                if (realPath != string.Empty)
                {
                    // A trailing separator is dropped first so the parent is taken, e.g.
                    // "C:\Apps\Belvelio\Manager\" gives "C:\Apps\Belvelio".
                    if (realPath[realPath.Length - 1] == '\\')
                    {
                        realPath = realPath.Remove(realPath.Length - 1);
                    }

                    ret = realPath.Remove(realPath.LastIndexOf('\\')); 
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the DB number under the installation key. An int.MinValue result from ReadNumber
        /// is treated as missing and becomes 1, and any exception is logged and also leaves 1.
        /// </summary>
        public static int GetInstalledDbType()
        {
            int ret = 1;
            try
            {
                ret = RegistryHelper.ReadNumber("Belvelio\\Installation", "DB");
                ret = ret == int.MinValue ? 1 : ret;
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Same defaults as GetInstalledDbType, but for the WEB value.
        /// </summary>
        public static int GetInstalledWebType()
        {
            int ret = 1;
            try
            {
                ret = RegistryHelper.ReadNumber("Belvelio\\Installation", "WEB");
                ret = ret == int.MinValue ? 1 : ret;
            }
            catch (Exception e)
            {
                Logger.Write(LogMessageType.ERROR, e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Creates the folder, including any missing parent folders, when it does not exist yet;
        /// returns false only after an exception has been logged.
        /// </summary>
        public static bool PrepareFolder(string folderPath)
        {
            bool ok = true;
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR,ex.Message);
                ok = false;
            }
            return ok;
        }

       

    }
    
}

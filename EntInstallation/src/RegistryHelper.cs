/*
 * Reads, writes and deletes installer values under HKEY_LOCAL_MACHINE, placing every path under
 * SOFTWARE, or under SOFTWARE\Wow6432Node when the processor architecture variable contains 64.
 * Each static RegistryHelper method creates a CxRegistryKey rooted at LocalMachine, asks it for a
 * sub key, and acts on the returned wrapper. CxRegistryKey prepends the base path and turns each
 * RegistryKey it gets back into another wrapper. Most failures are caught and logged, then
 * returned as null, an empty string, int.MinValue or false instead of being thrown.
 */
using System;
using Microsoft.Win32;
using Belvelio.Installer.ApplicationHelpers;

namespace EntInstallation
{
    public static class RegistryHelper
    {
        /// <summary>
        /// Returns an empty string when the value is missing or Convert.ToString throws, so an
        /// absent value looks the same as an empty one.
        /// </summary>
        public static string ReadString(string subKey, string KeyName)
        {
            string valueString = string.Empty;
            object valueObj = Read(subKey, KeyName);

            if (valueObj != null)
            {
                try
                {
                    valueString = Convert.ToString(valueObj);
                }
                catch (Exception ex)
                {
                    Logger.Write(LogMessageType.ERROR, ex.Message);
                    valueString = string.Empty;
                }
            }
            return valueString;
        }

        /// <summary>
        /// int.MinValue marks a missing or non-numeric value; for example, a string "42" converts
        /// to 42, while "abc" makes Convert.ToInt32 throw and the method returns the sentinel.
        /// </summary>
        public static int ReadNumber(string subKey, string KeyName)
        {
            int valueInt = int.MinValue;
            object valueObj = Read(subKey, KeyName);
            if (valueObj != null)
            {
                try
                {
                    valueInt = Convert.ToInt32(valueObj);
                }
                catch (Exception ex)
                {
                    Logger.Write(LogMessageType.ERROR, ex.Message);
                    valueInt = int.MinValue;
                }
            }

            return valueInt;
        }

        /// <summary>
        /// Reads the value under its upper-cased name, and the finally block closes the sub key
        /// whether the read succeeded or threw.
        /// </summary>
        public static object Read(string subKey, string KeyName)
        {
            CxRegistryKey myKey = new CxRegistryKey();
            CxRegistryKey OSubKey = null;
            try
            {
                OSubKey = myKey.OpenSubKey(subKey);
                // A missing sub key still produces a non-null wrapper whose inner key is null; its
                // GetValue then returns null, so a missing key and a missing value both come back
                // as null.
                if (OSubKey != null)
                {
                    return OSubKey.GetValue(KeyName.ToUpper());
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                Console.WriteLine(ex);
                return null;
            }
            finally
            {
                if (OSubKey != null)
                {
                    OSubKey.Close();
                }
            }
        }

        public static bool Write(string subKey, string KeyName, object Value)
        {
            bool CreateSubKeyResult = true;
            try
            {
                CxRegistryKey myKey = new CxRegistryKey();
                // CreateSubKey opens the key, or creates it along with any missing parents, so a
                // write does not need the key to exist beforehand.
                CxRegistryKey OSubKey = myKey.CreateSubKey(subKey); // create return Registry key to write to
                OSubKey.SetValue(KeyName.ToUpper(), Value);
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                Console.WriteLine(ex);
                CreateSubKeyResult = false;
            }

            return CreateSubKeyResult;
        }

        /// <summary>
        /// Removes one value, not a key. The sub key is reached through CreateSubKey, so a missing
        /// sub key is created before the delete. Deleting a value that does not exist throws inside
        /// RegistryKey.DeleteValue, and the method returns false.
        /// </summary>
        public static bool DeleteKey(string subKey, string KeyName)
        {
            bool DeleteKeyResult = true;
            try
            {
                CxRegistryKey myKey = new CxRegistryKey();
                CxRegistryKey OSubKey = myKey.CreateSubKey(subKey);
                
                if (OSubKey != null)
                {
                    OSubKey.DeleteValue(KeyName);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                Console.WriteLine(ex);
                DeleteKeyResult = false;
            }
            return DeleteKeyResult;
        }

        /// <summary>
        /// RegistryKey.DeleteSubKey throws if the key has child keys or does not exist, and either
        /// case returns false. Here the exception goes only to the console, not the logger.
        /// </summary>
        public static bool DeleteSubKey(string subKey)
        {
            bool deleteSubKeyResult = true;
            try
            {
                CxRegistryKey myKey = new CxRegistryKey();
                if (myKey != null)
                {
                    myKey.DeleteSubkey(subKey);
               }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                deleteSubKeyResult = false;
            }

            return deleteSubKeyResult;
        }
        /// <summary>
        /// Installed means the Belvelio\Installation\&lt;appName&gt; key exists; its values are not
        /// checked.
        /// </summary>
        public static bool IsAppInstalled(string appName)
        {
            bool isProductInstalled = false;
            string subKey = "Belvelio\\Installation\\" + appName;
            
            try
            {
                CxRegistryKey myKey = new CxRegistryKey();
                if (myKey != null)
                {
                    isProductInstalled = myKey.IsSubkeyExist(subKey);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                Console.WriteLine(ex);
                isProductInstalled = false;
            }

            return isProductInstalled;
        }

        /// <summary>
        /// When IsInstalled is false, only that flag is set and the strings stay null. Each detail
        /// comes from ReadString, so a missing value shows up as an empty string.
        /// </summary>
        public static ApplicationDetails GetApplicationDetails(string appName)
        {
            ApplicationDetails appDetails = new ApplicationDetails();
            string subKey = "Belvelio\\Installation\\" + appName;
            
            try
            {
                appDetails.IsInstalled = IsAppInstalled(appName);
                
                if (appDetails.IsInstalled)
                {
                    // set app common details
                    appDetails.Name = appName;
                    appDetails.ID = RegistryHelper.ReadString(subKey, "ProductID");
                    appDetails.Version = RegistryHelper.ReadString(subKey, "Version");
                    appDetails.Hotfix = RegistryHelper.ReadString(subKey, "Hotfix");
                    appDetails.InstllationPath = RegistryHelper.ReadString(subKey, "Path");
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                Console.WriteLine(ex);
                appDetails.IsInstalled = false;
            }

            
            return appDetails;
        }

    }

    /// <summary>
    /// Wraps one RegistryKey, HKEY_LOCAL_MACHINE by default, and puts the shared base path in front
    /// of every sub key path. The inner key may be null; reads then return null or false, while
    /// writes and deletes throw ApplicationException.
    /// </summary>
    class CxRegistryKey
    {
        /// <summary>
        /// Evaluated once per process from PROCESSOR_ARCHITECTURE; a value such as AMD64 contains
        /// 64 and selects the Wow6432Node branch.
        /// </summary>
        private static Boolean isOS64Bit = Environment.GetEnvironmentVariables()["PROCESSOR_ARCHITECTURE"].ToString().Contains("64");
        private static string baseSoftwareKey = isOS64Bit ? "SOFTWARE\\Wow6432Node\\" : "SOFTWARE\\";

        private Microsoft.Win32.RegistryKey myRegistryKey = Registry.LocalMachine;

        public CxRegistryKey()
        {
        }

        public CxRegistryKey(RegistryKey registryKey)
        {
            myRegistryKey = registryKey;
        }

        /// <summary>
        /// Lets RegistryKey results be cast directly to a wrapper; a null RegistryKey still yields
        /// a wrapper, one holding a null inner key.
        /// </summary>
        public static implicit operator CxRegistryKey(RegistryKey registryKey)
        {
            return new CxRegistryKey(registryKey);
        }

        public CxRegistryKey OpenSubKey(string subKey)
        {
            CxRegistryKey result = null;

            if (myRegistryKey != null)
            {
                result = (CxRegistryKey)myRegistryKey.OpenSubKey(baseSoftwareKey + subKey);
            }

            return result;
        }

        public CxRegistryKey CreateSubKey(string subKey)
        {
            CxRegistryKey result = null;

            if (myRegistryKey != null)
            {
                result = (CxRegistryKey)myRegistryKey.CreateSubKey(baseSoftwareKey + subKey);
            }

            return result;
        }

        /// <summary>
        /// Tests existence by opening the path; a null result means the key is absent.
        /// </summary>
        public bool IsSubkeyExist(string subKey)
        {
            bool result = false;

            if (myRegistryKey != null)
            {
                RegistryKey appNameKey = myRegistryKey.OpenSubKey(baseSoftwareKey + subKey);
            
                if (appNameKey != null) // subKey exist for installed app
                {
                    result = true;
                }
            }

            return result;
        }

        public object GetValue(string keyName)
        {
            object result = null;

            if (myRegistryKey != null)
            {
                result = myRegistryKey.GetValue(keyName);
            }

            return result;
        }

        public void SetValue(string keyName, object value)
        {
            if (myRegistryKey != null)
            {
                myRegistryKey.SetValue(keyName, value);
            }
            else
            {
                throw new ApplicationException("SetValue - Internal registry key is null");
            }
        }

        public void DeleteValue(string keyName)
        {
            if (myRegistryKey != null)
            {
                myRegistryKey.DeleteValue(keyName);
            }
            else
            {
                throw new ApplicationException("DeleteValue - Internal registry key is null");
            }
        }

        public void DeleteSubkey(string subKey)
        {
            if(myRegistryKey != null)
            {
                myRegistryKey.DeleteSubKey(baseSoftwareKey + subKey);
            }
            else
            {
                throw new ApplicationException("DeleteSubkey - Internal registry key is null");
            }
        }

        public void Close()
        {
            if (myRegistryKey != null)
            {
                myRegistryKey.Close();
            }
        }
    }
}

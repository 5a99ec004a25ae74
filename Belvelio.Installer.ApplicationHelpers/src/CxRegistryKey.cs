using Microsoft.Win32;
using System;

namespace Belvelio.Installer.ApplicationHelpers
{
    /// <summary>
    /// Encapsulates a registry key.
    /// </summary>
    /// <remarks>
    /// Creating a CxRegistryKey instance will, by default, use Registry.LocalMachine as its own
    /// handle. Any subkeys will be relative to this.
    /// </remarks>
    internal class CxRegistryKey
    {
        /// <summary>
        /// Root for every relative path unless another handle is supplied.
        /// </summary>
        private RegistryKey myRegistryKey = Registry.LocalMachine;

        /// <summary>
        /// Evaluated once per process. A 32-bit process on 64-bit Windows sees "x86" here. A
        /// missing variable makes the type initializer throw.
        /// </summary>
        private static bool isOS64Bit = (Environment.GetEnvironmentVariables()["PROCESSOR_ARCHITECTURE"].ToString().Contains("64")) ? true : false;
        /// <summary>
        /// A 64-bit process reaches the 32-bit software view by naming Wow6432Node explicitly. A
        /// 32-bit process reaches the same view through WOW64 redirection of SOFTWARE.
        /// </summary>
        private static string baseSoftwareKey = (isOS64Bit) ? @"SOFTWARE\Wow6432Node\" : @"SOFTWARE\";
        /// <summary>
        /// Create a CxRegistryKey.
        /// </summary>
        public CxRegistryKey() { }

        /// <summary>
        /// Create a CxRegistryKey given a handle.
        /// </summary>
        public CxRegistryKey(RegistryKey registryKey)
        {
            myRegistryKey = registryKey;
        }

        /// <summary>
        /// Conversion operator to create a CxRegistry key implicitly from a RegistryKey.
        /// </summary>
        public static implicit operator CxRegistryKey(RegistryKey registryKey)
        {
            // Also called for a null key, yielding a wrapper with a null handle. OpenSubKey and
            // CreateSubKey therefore return a non-null wrapper even when the key is missing. On
            // such a wrapper, GetValue returns null, while SetValue and DeleteValue throw
            // ApplicationException.
            return new CxRegistryKey(registryKey);
        }

        /// <summary>
        /// Open a subkey in read only mode.
        /// </summary>
        public CxRegistryKey OpenSubKey(string subKey)
        {
            return OpenSubKey(subKey, false);
        }

        /// <summary>
        /// Open a subkey. If writable is false the subkey is opened in read only
        /// mode.
        /// </summary>
        public CxRegistryKey OpenSubKey(string subKey, bool writable)
        {
            CxRegistryKey regKey = null;

            if (myRegistryKey != null)
            {
                // subKey is appended directly to the base path and must not start with a
                // backslash.
                regKey = myRegistryKey.OpenSubKey(baseSoftwareKey + subKey, writable);
            }

            return regKey;
        }

        /// <summary>
        /// Create a subkey.
        /// </summary>
        public CxRegistryKey CreateSubKey(string subKey)
        {
            CxRegistryKey regKey = null;

            if (myRegistryKey != null)
            {
                regKey = myRegistryKey.CreateSubKey(baseSoftwareKey + subKey);
            }
            return regKey;
        }

        public bool IsSubkeyExist(string subKey)
        {
            bool result = false;
            if (myRegistryKey != null)
            {
                RegistryKey regKey = myRegistryKey.OpenSubKey(baseSoftwareKey + subKey);
                if (regKey != null)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieve a value under the currently opened key.
        /// </summary>
        public object GetValue(string keyName)
        {
            object value = null;

            if (myRegistryKey != null)
            {
                value = myRegistryKey.GetValue(keyName);
            }
            return value;
        }

        /// <summary>
        /// Set the value of a key.
        /// </summary>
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

        /// <summary>
        /// Delete a value.
        /// </summary>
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
            if (myRegistryKey != null)
            {
                // Throws when the key is missing or has child keys.
                myRegistryKey.DeleteSubKey(baseSoftwareKey + subKey);
            }
            else
            {
                throw new ApplicationException("DeleteSubkey - Internal registry key is null");
            }
        }

        /// <summary>
        /// Close.
        /// </summary>
        public void Close()
        {
            if (myRegistryKey != null)
            {
                myRegistryKey.Close();
            }
        }
    }
}

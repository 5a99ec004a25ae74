using System;
using System.Linq;
using Microsoft.Win32;

namespace Belvelio.SolviNix
{
    /// <summary>
    /// Provides registry read and write operations for CX.
    /// </summary>
    public class CxRegistryKey
    {
        /// <summary>
        /// Any architecture text containing "64" counts as 64-bit. If the variable is absent, the
        /// indexer returns null and this type fails to initialize.
        /// </summary>
        private static bool isOS64Bit = Environment.GetEnvironmentVariables()["PROCESSOR_ARCHITECTURE"].ToString().Contains("64");

        /// <summary>
        /// This prefix is prepended to every subkey path below, but never to value names. For
        /// example, "Foo" on 64-bit becomes SOFTWARE\Wow6432Node\Foo. Because of the trailing
        /// backslash, subKey should not start with one.
        /// </summary>
        private static string baseSoftwareKey = isOS64Bit ? @"SOFTWARE\Wow6432Node\" : @"SOFTWARE\";

        /// <summary>
        /// The default is the machine root, so subkey paths resolve under its software area.
        /// Calling a subkey method on a key returned by OpenSubKey prepends the prefix again,
        /// relative to that key.
        /// </summary>
        private RegistryKey myRegistryKey = Registry.LocalMachine;

        /// <summary>
        /// Initializes a new instance of the <see cref="CxRegistryKey"/> class with the
        /// default inner registry container value.
        /// </summary>
        public CxRegistryKey()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CxRegistryKey"/> class per
        /// the passed registry-key value.
        /// </summary>
        /// <param name="registryKey">The registry-key to be encapsulated.</param>
        public CxRegistryKey(RegistryKey registryKey)
        {
            myRegistryKey = registryKey;
        }

        /// <summary>
        /// Implicit convert the RegistyKey object.
        /// </summary>
        /// <param name="registryKey">The registry-key to wrap with.</param>
        /// <returns>a new instance of the CxRegistryKey class.</returns>
        public static implicit operator CxRegistryKey(RegistryKey registryKey)
        {
            return new CxRegistryKey(registryKey);
        }

        /// <summary>
        /// Gets a CxRegistryKey object that represents the requested sub-key.
        /// </summary>
        /// <param name="subKey">A subkey of the inner registry container.</param>
        /// <returns>
        /// A CxRegistryKey representing the requested key, or null if the operation failed.
        /// </returns>
        public CxRegistryKey OpenSubKey(string subKey)
        {
            CxRegistryKey retValue = null;

            if (this.myRegistryKey != null)
            {
                // A missing key still passes through the implicit operator, which wraps null.
                // Callers therefore get a non-null wrapper whose GetValue returns null and whose
                // SetValue throws. The key is opened read-only.
                retValue = myRegistryKey.OpenSubKey(baseSoftwareKey + subKey);
            }

            return retValue;
        }

        /// <summary>
        /// Creates a new subkey if not accidentally exists, or open it if it does.
        /// </summary>
        /// <param name="subKey">A subkey of the inner registry container.</param>
        /// <returns>
        /// A CxRegistryKey representing the new subkey.
        /// </returns>
        public CxRegistryKey CreateSubKey(string subKey)
        {
            CxRegistryKey retValue = null;

            if (this.myRegistryKey != null)
            {
                // This opens the key for writing, so the call throws without write access to the
                // parent key.
                retValue = myRegistryKey.CreateSubKey(baseSoftwareKey + subKey);
            }

            return retValue;
        }

        /// <summary>
        /// Determines whether the specified subkey is exist.
        /// </summary>
        /// <param name="subKey">The value of the key to determine by this method.</param>
        /// <returns>
        ///   <c>true</c> if the specified subkey is exist; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSubkeyExist(string subKey)
        {
            bool retValue = false;

            if (this.myRegistryKey != null)
            {
                // Existence is tested by opening the key; a null result means it is absent.
                RegistryKey IsSubkeyExist = myRegistryKey.OpenSubKey(baseSoftwareKey + subKey);
                if (IsSubkeyExist != null)
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Gets the specified value by the passed name.
        /// </summary>
        /// <param name="keyName">The name of the requested value.</param>
        /// <returns>
        /// The requested value, otherwise null if the operation failed.
        /// </returns>
        public object GetValue(string keyName)
        {
            object retValue = null;

            if (this.myRegistryKey != null)
            {
                retValue = myRegistryKey.GetValue(keyName);
            }

            return retValue;
        }

        /// <summary>
        /// Sets the value by the specified name and value.
        /// </summary>
        /// <param name="keyName">The name of the requested value.</param>
        /// <param name="value">The value of the requested name.</param>
        public void SetValue(string keyName, object value)
        {
            if (this.myRegistryKey != null)
            {
                myRegistryKey.SetValue(keyName, value);
            }
            else
            {
                // This is reached when the wrapper holds null, for example after opening a missing
                // key.
                throw new ApplicationException("SetValue - Internal registry key is null");
            }
        }

        /// <summary>
        /// Deletes a value with the specified name.
        /// </summary>
        /// <param name="keyName">The name of the value to be deleted.</param>
        public void DeleteValue(string keyName)
        {
            if (this.myRegistryKey != null)
            {
                // Throws if no value with this name exists.
                myRegistryKey.DeleteValue(keyName);
            }
            else
            {
                throw new ApplicationException("DeleteValue - Internal registry key is null");
            }
        }

        /// <summary>
        /// Deletes a specified subkey.
        /// </summary>
        /// <param name="subKey">The subkey to be deleted.</param>
        public void DeleteSubkey(string subKey)
        {
            if (this.myRegistryKey != null)
            {
                // Throws if the subkey is missing or still has child keys.
                myRegistryKey.DeleteSubKey(baseSoftwareKey + subKey);
            }
            else
            {
                throw new ApplicationException("DeleteSubkey - Internal registry key is null");
            }
        }

        /// <summary>
        /// Close the inner registry container.
        /// </summary>
        public void Close()
        {
            if (this.myRegistryKey != null)
            {
                myRegistryKey.Close();
            }
        }
    }
}

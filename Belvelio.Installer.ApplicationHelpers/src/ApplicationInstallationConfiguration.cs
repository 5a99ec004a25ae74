/*
 * Plain data holders describe each installable component. Each one records whether the component
 * takes part in the install, whether its configuration file is carried over, and which appSettings
 * keys and XML element paths belong to it. The five component classes share the fields of
 * baseConfiguration and only pass their arguments through. ManagerConfigiration adds one flag of
 * its own. GeneralConfigiration stands apart from the base class and holds only version data.
 * ComponentsConfiguration fills these objects from an XML description.
 */
using System;
using System.Collections.Generic;

namespace Belvelio.Installer.ApplicationHelpers
{
    #region Base Configuration Classes
    public abstract class baseConfiguration
    {
        public baseConfiguration()
        {
            // The parameterless constructor leaves both lists null. Code that reads appSettingKeys
            // or configXmlPaths from an object built this way must allow for null. Every derived
            // default constructor takes this path.
            relevant = true;
            configurationFile = false;
        }

        public baseConfiguration(bool relevant, bool configurationFile, List<String> appSettingKeys, List<String> configXmlPaths)
        {
            this.relevant = relevant;
            this.configurationFile = configurationFile;
            // The lists are stored by reference, so later changes the caller makes to them show
            // through here.
            this.appSettingKeys = appSettingKeys;
            this.configXmlPaths = configXmlPaths;
        }

        public bool relevant;
        public bool configurationFile;
        public List<String> appSettingKeys;
        public List<string> configXmlPaths;

    }
    #endregion

    public class EngineConfigiration : baseConfiguration
    {
        public EngineConfigiration()
        {
        }
        public EngineConfigiration(bool relevant, bool configurationFile, List<String> appSettingKeys, List<string> configXmlPaths) : base(relevant, configurationFile, appSettingKeys, configXmlPaths) { }
    }

    public class ManagerConfigiration : baseConfiguration
    {

        public ManagerConfigiration()
        {
            runDbScript = false;
        }

        public ManagerConfigiration(bool relevant, bool configurationFile, bool runDbScript, List<String> appSettingKeys, List<string> configXmlPaths):base(relevant, configurationFile, appSettingKeys, configXmlPaths)
        {
            this.runDbScript = runDbScript;
        }
        /// <summary>
        /// ReadConfiguration in ComponentsConfiguration always passes false for this, so it stays
        /// false unless assigned afterwards.
        /// </summary>
        public bool runDbScript;
        
    }

    public class PortalConfigiration : baseConfiguration
    {
        public PortalConfigiration()
        {
        }

        public PortalConfigiration(bool relevant, bool configurationFile, List<String> appSettingKeys, List<string> configXmlPaths) : base(relevant, configurationFile, appSettingKeys, configXmlPaths) { }
    }

    public class AuditConfigiration : baseConfiguration
    {
        public AuditConfigiration()
        {
        }
        public AuditConfigiration(bool relevant, bool configurationFile, List<String> appSettingKeys, List<string>configXmlPaths) : base(relevant, configurationFile, appSettingKeys, configXmlPaths) { }
    }

    public class WinClientConfigiration : baseConfiguration
    {
        public WinClientConfigiration()
        {
        }
        public WinClientConfigiration(bool relevant, bool configurationFile, List<String> appSettingKeys, List<string> configXmlPaths) : base(relevant, configurationFile, appSettingKeys, configXmlPaths) { }
    }

    public class GeneralConfigiration
    {
        public GeneralConfigiration()
        {
        }
        public GeneralConfigiration(string versionNumber)
        {
            this.versionNumber = versionNumber;
        }
        public string versionNumber;
        /// <summary>
        /// No constructor sets hotfixNumber, so it stays null until assigned directly.
        /// </summary>
        public string hotfixNumber;
    }
}

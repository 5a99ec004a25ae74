/*
 * Loads the installer's component description from InstallationComponents.xml in the process's
 * current directory, once, into a single shared instance. The static Instance field runs the
 * private constructor when the class is first used. The constructor parses the file and builds one
 * configuration object per recognised child of the root Components element. For each child, the
 * appSettings keys and the element paths are pulled from its Configuration section before the
 * element name is matched. Any failure here, such as a missing file or attribute, surfaces as a
 * TypeInitializationException on first access to the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;


namespace Belvelio.Installer.ApplicationHelpers
{
    public class ComponentsConfiguration
    {
        #region Private Members

        private GeneralConfigiration generalConfig = null;
        private EngineConfigiration engineConfig = null;
        private ManagerConfigiration managerConfig = null;
        private PortalConfigiration portalConfig = null;
        private AuditConfigiration auditConfig = null;
        private WinClientConfigiration winClientConfig = null;
        /// <summary>
        /// Created during type initialization, so the XML is read before any member is used and is
        /// never read again. The properties can replace the parsed objects afterwards.
        /// </summary>
        public static ComponentsConfiguration Instance = new ComponentsConfiguration();

        #endregion

        #region Public Properties
        public GeneralConfigiration GeneralConfig
        {
            get { return generalConfig; }
            set { generalConfig = value; }
        }

        public EngineConfigiration EngineConfig
        {
            get { return engineConfig; }
            set { engineConfig = value; }
        }

        public ManagerConfigiration ManagerConfig
        {
            get { return managerConfig; }
            set { managerConfig = value; }
        }

        public PortalConfigiration PortalConfig
        {
            get { return portalConfig; }
            set { portalConfig = value; }
        }

        public AuditConfigiration AuditConfig
        {
            get { return auditConfig; }
            set { auditConfig = value; }
        }

        public WinClientConfigiration WinClientConfig
        {
            get { return winClientConfig; }
            set { winClientConfig = value; }
        }

        #endregion

        #region Private Functions
        private ComponentsConfiguration()
        {
            ReadConfiguration();
        }
        private void ReadConfiguration()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The path is the working directory joined with a backslash, so the file is found
            // relative to where the process was started, not where the assembly lives. Setting
            // XmlResolver to null beforehand stops external resources named in the file from being
            // fetched.
            doc.Load(Directory.GetCurrentDirectory() + "\\InstallationComponents.xml");
            // If the root element is not named Components, this is null and the loop below throws.
            XmlNode xmlComponantsNode = doc.SelectSingleNode("/Components");
            List<string> AppSettingKeys, configXmlPaths;
            // Children with other names are skipped, and a repeated name replaces the object built
            // for the earlier one. Example: an Engine element with Relevant="true" and
            // ConfigurationFile="false", whose Configuration holds AppSettings with one add
            // element keyed A. It gives an EngineConfigiration with relevant true,
            // configurationFile false and keys [A].
            foreach (XmlNode node in xmlComponantsNode.ChildNodes)
            {
                AppSettingKeys = GetAppSettingsConfigurationNode(node);
                configXmlPaths = GetConfigXmlPaths(node);
                if (node.Name == "General")
                {
                    generalConfig = new GeneralConfigiration(node.Attributes["Version"].Value);
                }
                else if (node.Name == "Engine")
                {
                    // Each attribute must exist, or indexing gives null and .Value throws.
                    // Convert.ToBoolean accepts only true or false, in any letter case, and throws
                    // FormatException otherwise.
                    engineConfig = new EngineConfigiration(Convert.ToBoolean(node.Attributes["Relevant"].Value), Convert.ToBoolean(node.Attributes["ConfigurationFile"].Value), AppSettingKeys, configXmlPaths);
                }
                else if (node.Name == "Manager")
                {
                    // No attribute feeds runDbScript, so it is always false when read from the
                    // file.
                    managerConfig = new ManagerConfigiration(Convert.ToBoolean(node.Attributes["Relevant"].Value), Convert.ToBoolean(node.Attributes["ConfigurationFile"].Value), false, AppSettingKeys, configXmlPaths);
                }
                else if (node.Name == "Portal")
                {
                    portalConfig = new PortalConfigiration(Convert.ToBoolean(node.Attributes["Relevant"].Value), Convert.ToBoolean(node.Attributes["ConfigurationFile"].Value), AppSettingKeys, configXmlPaths);
                }
                else if (node.Name == "Audit")
                {
                    auditConfig = new AuditConfigiration(Convert.ToBoolean(node.Attributes["Relevant"].Value), Convert.ToBoolean(node.Attributes["ConfigurationFile"].Value), AppSettingKeys, configXmlPaths);
                }
                else if (node.Name == "WinClient")
                {
                    winClientConfig = new WinClientConfigiration(Convert.ToBoolean(node.Attributes["Relevant"].Value), Convert.ToBoolean(node.Attributes["ConfigurationFile"].Value), AppSettingKeys, configXmlPaths);
                }
            }
        }

        private List<string> GetConfigXmlPaths(XmlNode configurationNode)
        {
            List<string> result = new List<string>();

            if (configurationNode.HasChildNodes)
            {
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(configurationNode.OwnerDocument.NameTable);
                // The query is absolute and built from the element name. It therefore returns the
                // ConfigElements of the first component with that name in the document, whichever
                // node was passed in. The namespace manager is empty, so only elements without a
                // namespace match.
                XmlNode xmlNode = configurationNode.SelectSingleNode("/Components/" + configurationNode.Name + "/Configuration/ConfigElements", nsmgr);
                if (xmlNode != null && xmlNode.ChildNodes != null)
                {
                    foreach (XmlNode node in xmlNode.ChildNodes)
                    {
                        // Every child of ConfigElements must carry a path attribute. A child
                        // without one, such as a comment node, fails here.
                        String appKeyName = node.Attributes["path"].Value;
                        result.Add(appKeyName);
                    }
                }
            }

            return result;
        }

        private List<string> GetAppSettingsConfigurationNode(XmlNode configurationNode)
        {
            List<string> result = new List<string>();

            if (configurationNode.HasChildNodes)
            {
                // Only the first child is examined. If anything else, including a comment,
                // precedes Configuration, the component gets an empty key list even when
                // AppSettings exists.
                XmlNode xmlNode = configurationNode.FirstChild;
                if (xmlNode.Name.Equals("Configuration") && xmlNode.HasChildNodes)
                {
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(configurationNode.OwnerDocument.NameTable);
                    // As in GetConfigXmlPaths, this absolute query finds the first component of
                    // this name in the document.
                    XmlNode appSettingsElement = configurationNode.SelectSingleNode("/Components/" + configurationNode.Name + "/Configuration/AppSettings", nsmgr);
                    if (appSettingsElement != null && appSettingsElement.Name.Equals("AppSettings") && appSettingsElement.HasChildNodes)
                    {
                        result = GetConfigurationElementKeys(appSettingsElement);
                    }
                }
            }

            return result;
        }

        private List<string> GetConfigurationElementKeys(XmlNode configurationNode)
        {
            List<string> keys = new List<string>();
            foreach (var node in configurationNode.ChildNodes)
            {
                // Every child of AppSettings must be an element, because a comment node makes this
                // cast throw InvalidCastException. A missing key attribute adds an empty string to
                // the list.
                XmlElement elem = (XmlElement)node;
                keys.Add(elem.GetAttribute("key"));
            }

            return keys;
        }
        #endregion
    }
}

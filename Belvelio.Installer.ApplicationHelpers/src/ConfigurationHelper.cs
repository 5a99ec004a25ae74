/*
 * Carries settings from a backed-up configuration file into a freshly deployed one.
 * updateConfigurationFile first copies selected appSettings values from the backup into the
 * deployed file's appSettings section and saves it. Then, for each given XPath, it replaces the
 * matching element in the deployed file with the backup's copy, creating the element chain if the
 * deployed file lacks it. Every step loads the deployed file from disk again and saves it back, so
 * each later step works on the output of the earlier ones. Failures are logged and rethrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Belvelio.Installer.ApplicationHelpers
{
    public class ConfigurationHelper
    {
        public static void updateConfigurationFile(string deployedConfigFileName, string bkpConfigFileName, List<String> appSettingsKeysToRestore, List<string> configElementPaths)
        {
            try
            {
                // Both files must exist. If either is missing, the method logs a warning and
                // returns without changing anything.
                if (!File.Exists(deployedConfigFileName) || !File.Exists(bkpConfigFileName))
                {
                    Logger.Write(LogMessageType.WARNING, string.Format("file not found {0}, {1}", deployedConfigFileName, bkpConfigFileName));
                    return;
                }

                // we need a ckeck, if old versin has new keys
                if (appSettingsKeysToRestore?.Count > 0)
                {
                    var changes = false;
                    // Either dictionary is null when its file has no appSettings element directly
                    // under the root, and then no key is restored.
                    var deployedConfigFileAppSettings = getAppSettings(deployedConfigFileName);
                    var bkpConfigFileAppSettings = getAppSettings(bkpConfigFileName);
                    foreach (var key in appSettingsKeysToRestore)
                    {
                        // Only keys the caller lists that are also present in the backup are
                        // touched; a listed key missing from the backup leaves the deployed value
                        // as it is. Example: backup A=1, B=2; deployed A=9, C=3; keys [A, B, D].
                        // The result is A=1, B=2, C=3.
                        if (bkpConfigFileAppSettings != null && deployedConfigFileAppSettings != null && bkpConfigFileAppSettings.ContainsKey(key))
                        {
                            if (deployedConfigFileAppSettings.ContainsKey(key))
                            {
                                deployedConfigFileAppSettings[key] = bkpConfigFileAppSettings[key];
                            }
                            else
                            {
                                deployedConfigFileAppSettings.Add(key, bkpConfigFileAppSettings[key]);
                            }

                            changes = true;
                        }
                    }

                    // The deployed dictionary is non-null whenever changes is true.
                    // persistesNewSettings relies on this, since it uses the appSettings element
                    // without a null check.
                    if (changes) persistesNewSettings(deployedConfigFileName, deployedConfigFileAppSettings);

                }
                else
                {
                    // Reached for a null key list as well as an empty one, since a null Count
                    // compares as false.
                    Logger.Write(LogMessageType.INFO, "no AppSettings keys to restore");
                }

                //Check if a path is specified - update the configuration files accordingly
                if (configElementPaths?.Count > 0)
                {
                    foreach (string path in configElementPaths)
                    {
                        // The deployed file is both target and destination and the backup is the
                        // source, so the backup's element at each path replaces the deployed one.
                        // Paths are applied in list order, each on the file saved by the previous
                        // step.
                        replaceXMLElementsAtPath(deployedConfigFileName, bkpConfigFileName, path, deployedConfigFileName);
                    }
                }
                else
                {
                    Logger.Write(LogMessageType.INFO, "No Config Elements to update");
                }
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                // Logged and then rethrown, so callers still see the failure.
                throw ex;
            }
        }

        /// <summary>
        /// Reads the appSettings section into key/value pairs. Returns null when the root has no
        /// direct appSettings child.
        /// </summary>
        private static Dictionary<string, string> getAppSettings(string xmlAppConfigFile)
        {
            //open the source file
            XmlDocument xmlFile = new XmlDocument();
            xmlFile.XmlResolver = null;
            xmlFile.Load(xmlAppConfigFile);

            //Get the relevant Configuration under parent "Configuration" node (in configuration section)
            XmlElement appSettingsElement = getConfigurationElement(xmlFile.DocumentElement, "appSettings");
            if (appSettingsElement == null)
                return null;

            //convert xml to hash
            return getConfigurationElementKeys(appSettingsElement);
        }

        /// <summary>
        /// Rewrites the appSettings section from the dictionary, writing each pair as an add
        /// element with key and value. RemoveAll on an XmlElement drops its attributes as well as
        /// all children, so comments, non-add entries and any attributes on the section itself do
        /// not survive.
        /// </summary>
        private static void persistesNewSettings(string appConfigToUpdate, Dictionary<string, string> appSettings)
        {
            //open the source file
            XmlDocument xmlFile = new XmlDocument();
            xmlFile.XmlResolver = null;
            xmlFile.Load(appConfigToUpdate);

            //Get the relevant AppSetting under parent "Configuration" node (in configuration section)
            XmlElement appSettingsElement = getConfigurationElement(xmlFile.DocumentElement, "appSettings");
            appSettingsElement.RemoveAll();

            //replace all settings
            foreach (var setting in appSettings)
            {
                var element = xmlFile.CreateElement("add");
                element.SetAttribute("key", setting.Key);
                element.SetAttribute("value", setting.Value);
                appSettingsElement.AppendChild(element);
            }

            //save the file
            Logger.Write(LogMessageType.INFO, string.Format("Saving configuration file: {0}", appConfigToUpdate));
            // Saving over the path it was loaded from makes the change visible to the later path
            // replacements, which reload the file.
            xmlFile.Save(appConfigToUpdate);

        }
        private static Dictionary<string, string> getConfigurationElementKeys(XmlElement configurationElement)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            foreach (var node in configurationElement.ChildNodes)
            {
                if (node is XmlElement)
                {
                    // Only element children count, so comments are skipped. Dictionary.Add throws
                    // ArgumentException on a repeated key, so two entries with the same key stop
                    // the whole update. A missing key or value attribute is stored as an empty
                    // string.
                    keys.Add(((XmlElement)node).GetAttribute("key"), ((XmlElement)node).GetAttribute("value"));
                }
            }

            return keys;
        }
        /// <summary>
        /// Searches only the direct children of the root and returns the first whose name matches
        /// sectionName ignoring case, or null. A section nested deeper is not found.
        /// </summary>
        private static XmlElement getConfigurationElement(XmlElement docElem, string sectionName)
        {
            //Get the relevant AppSetting under parent "Configuration" node (in configuration section)
            XmlElement configurationElement = null;
            foreach (XmlNode nodeElem in docElem.ChildNodes)
            {
                if (nodeElem is XmlElement && nodeElem.Name.Equals(sectionName, StringComparison.CurrentCultureIgnoreCase))
                {
                    configurationElement = (XmlElement)nodeElem;
                    break;
                }
            }

            return configurationElement;
        }


        /// <summary>
        /// Does the same merge as replaceXMLElementsAtPath except when the target lacks the path.
        /// In that case, a single element named like the source node is appended directly under the
        /// root, whatever the depth of xmlPath. For deeper paths, a later query for xmlPath
        /// therefore still does not find it.
        /// </summary>
        private static void replaceXMLElementsAtPathOrUnderRoot(string xmlFile1, string xmlFile2, string xmlPath, string dstFileName)
        {
            try
            {
                //Merge files
                XmlDocument xmlDoc1 = new XmlDocument();
                xmlDoc1.XmlResolver = null;
                xmlDoc1.Load(xmlFile1);

                XmlDocument xmlDoc2 = new XmlDocument();
                xmlDoc2.XmlResolver = null;
                xmlDoc2.Load(xmlFile2);

                XmlNamespaceManager nsmgr1 = new XmlNamespaceManager(xmlDoc1.NameTable);
                XmlNamespaceManager nsmgr2 = new XmlNamespaceManager(xmlDoc2.NameTable);

                //Get the full path from new config (file2)
                XmlNode configNode = xmlDoc1.SelectSingleNode(xmlPath, nsmgr1);
                XmlNode srcNode = xmlDoc2.SelectSingleNode(xmlPath, nsmgr2);
                if (srcNode == null)
                {
                    //no action to be taken
                    Logger.Write(LogMessageType.INFO, string.Format("xmlPath: {0} was not found in {1}", xmlPath, xmlFile2));
                    return;
                }

                if (configNode == null)
                {
                    Logger.Write(LogMessageType.INFO, string.Format("xmlPath: {0} was not found in {1}", xmlPath, xmlFile1));
                    Logger.Write(LogMessageType.INFO, string.Format("create new node : {0} in {1}", xmlPath, xmlFile1));
                    //Create the new node

                    //Same node name as in new config
                    configNode = xmlDoc1.CreateElement(srcNode.Name);
                    xmlDoc1.DocumentElement.AppendChild(configNode);

                }

                //copy src node attribute to target node
                copyAttributeToNode(configNode, srcNode.Attributes);

                //copy all internal XML
                configNode.InnerXml = srcNode.InnerXml;

                // Saved to dstFileName, which need not be xmlFile1.
                xmlDoc1.Save(dstFileName);

            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Makes the target's attributes an exact copy of the source's, removing every existing
        /// attribute first, so attributes only the target had are gone. Attributes are recreated in
        /// the target's document because a node belonging to another XmlDocument cannot be appended
        /// directly.
        /// </summary>
        private static void copyAttributeToNode(XmlNode node, XmlAttributeCollection xmlAttributeCollection)
        {
            //Remove all attributes from target node
            node.Attributes.RemoveAll();

            foreach (XmlAttribute attr in xmlAttributeCollection)
            {
                XmlAttribute newAttr = node.OwnerDocument.CreateAttribute(attr.Name);
                newAttr.Value = attr.Value;
                node.Attributes.Append(newAttr);
            }
        }

        /// <summary>
        /// Copies the element at xmlPath from xmlFile2 over the one in xmlFile1 and saves the
        /// result to dstFileName. Nothing is written when the source lacks the path. When only the
        /// target lacks it, the missing chain of elements is built first.
        /// </summary>
        private static void replaceXMLElementsAtPath(string xmlFile1, string xmlFile2, string xmlPath, string dstFileName)
        {
            try
            {
                //Merge files
                XmlDocument xmlDoc1 = new XmlDocument();
                xmlDoc1.XmlResolver = null;
                xmlDoc1.Load(xmlFile1);

                XmlDocument xmlDoc2 = new XmlDocument();
                xmlDoc2.XmlResolver = null;
                xmlDoc2.Load(xmlFile2);

                XmlNamespaceManager nsmgr1 = new XmlNamespaceManager(xmlDoc1.NameTable);
                XmlNamespaceManager nsmgr2 = new XmlNamespaceManager(xmlDoc2.NameTable);

                //Get the full path from new config (file2)
                XmlNode configNode = xmlDoc1.SelectSingleNode(xmlPath, nsmgr1);
                XmlNode srcNode = xmlDoc2.SelectSingleNode(xmlPath, nsmgr2);
                if (srcNode == null)
                {
                    //no action to be taken
                    Logger.Write(LogMessageType.INFO, string.Format("xmlPath: {0} was not found in {1}", xmlPath, xmlFile2));
                    return;
                }

                if (configNode == null && srcNode != null)
                {
                    Logger.Write(LogMessageType.INFO, string.Format("xmlPath: {0} was not found in {1}", xmlPath, xmlFile1));
                    Logger.Write(LogMessageType.INFO, string.Format("create new node : {0} in {1}", xmlPath, xmlFile1));

                    //Create the new node
                    configNode = CreateElementByGivenPath(xmlDoc1.DocumentElement, xmlPath);
                }

                //copy src node attribute to target node
                copyAttributeToNode(configNode, srcNode.Attributes);

                //copy all internal XML
                configNode.InnerXml = srcNode.InnerXml;

                // Both attributes and inner XML were replaced, so child content that only the
                // deployed file had under this element is discarded. The element's own name and
                // position stay as they were.
                xmlDoc1.Save(dstFileName);
            }
            catch (Exception ex)
            {
                Logger.Write(LogMessageType.ERROR, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the node at path under xmlElement, creating each missing element from the last
        /// existing ancestor down. Example: root configuration, path /configuration/a/b, neither a
        /// nor b present. The call recurses to /configuration/a and then /configuration, which the
        /// query finds as the root. a is appended to the root, b to a, and b is returned.
        /// </summary>
        private static XmlNode CreateElementByGivenPath(XmlElement xmlElement, string path)
        {
            XmlNode result = null;

            //Check if such a node already exists
            XmlNode node = xmlElement.SelectSingleNode(path);

            // A relative query from the root searches only its children, so a bare segment equal
            // to the root's own name never matches. This check ends the recursion for relative
            // paths such as configuration/a.
            if (!path.Contains(@"/") && path.Equals(xmlElement.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                return xmlElement;
            }

            if (node != null)
            {
                result = node;
            }
            else
            {
                // remove the last node
                XmlNode parent = CreateElementByGivenPath(xmlElement, path.Substring(0, path.LastIndexOf(@"/")));
                // The new element's name is the raw text after the last slash, so missing segments
                // must be plain element names. A predicate such as [@key='x'] in one makes
                // CreateElement throw.
                string name = path.Substring(path.LastIndexOf(@"/") + 1);
                XmlNode child = parent.OwnerDocument.CreateElement(name);
                parent.AppendChild(child);
                result = child;
            }

            return result;
        }



    }
}

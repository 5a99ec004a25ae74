using System;
using System.IO;
using Belvelio.SolviNix;
using Belvelio.DataTypes;
using System.Runtime.CompilerServices;
using FileSystemUtils;

namespace Belvelio.DataActions
{
    /// <summary>
    /// Supplies basic actions for handling EngineConfiguration and EngineConfigurationCollection objects.
    /// </summary>
    public static class EngineConfigurationActions
    {
        /// <summary>
        /// Adds configuration to EngineConfigurationCollection in memeory.
        /// NOTE THAT THIS FUNCTION RETURNS A TEMPORARY REFERENCE. DO NOT USE THIS REFERENCE OUTSIDE A LIMITED SCOPE.
        /// </summary>
        /// <param name="pEngineConfigurationCollection">
        /// A EngineConfigurationCollection in memory.
        /// </param>
        /// <param name="pEngineConfiguration">
        /// A EngineConfiguration.
        /// </param>
        /// <returns>
        /// an EngineConfiguration in memory.
        /// </returns>
        /// <remarks>
        /// Note!
        /// The EngineConfiguration returned is a pointer to the actual stored data but is NOT a pointer to the actual data inside the collection.
        /// Therefore updating the content of the result is forbidden.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EngineConfiguration AddConfiguration(EngineConfigurationCollection pEngineConfigurationCollection, EngineConfiguration pEngineConfiguration)
        {
            // The empty placeholder is what the exit log records if the append fails before an
            // element is stored.
            EngineConfiguration result = new EngineConfiguration();

            try
            {
                CxLogger.LogDebugMessage("PresetEnvironmentActions.AddConfiguration.Entrance", pEngineConfigurationCollection, pEngineConfiguration);

                //---- add configuration ----
                if (pEngineConfigurationCollection.EngineConfiguration_Array == null)
                {
                    // no array - create one
                    pEngineConfigurationCollection.EngineConfiguration_Array = new EngineConfiguration[1];
                }
                else
                {
                    // clone array
                    EngineConfiguration[] tempArray = (EngineConfiguration[])pEngineConfigurationCollection.EngineConfiguration_Array.Clone();

                    // Add configuration to configuration tree
                    pEngineConfigurationCollection.EngineConfiguration_Array = new EngineConfiguration[tempArray.Length + 1];
                    // The old array is copied into one slot larger, so every call allocates anew
                    // and the collection ends up holding a different array instance than before
                    // the call.
                    Array.Copy(tempArray, pEngineConfigurationCollection.EngineConfiguration_Array, tempArray.Length);
                }

                //---- Add configuration to configuration tree ----
                pEngineConfigurationCollection.EngineConfiguration_Array[pEngineConfigurationCollection.EngineConfiguration_Array.Length - 1] = pEngineConfiguration;

                // This reads back the element just stored, so the result is the same reference as
                // the argument that was passed in.
                result = pEngineConfigurationCollection.EngineConfiguration_Array[pEngineConfigurationCollection.EngineConfiguration_Array.Length - 1];

            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                // The original exception is kept as the inner exception, and the outer message
                // names the method for tracing.
                throw new Exception("PresetEnvironmentActions.AddConfiguration", e);
            }
            finally
            {
                // This runs on both success and failure, so every entrance log has a matching exit
                // entry.
                CxLogger.LogDebugMessage("PresetEnvironmentActions.AddConfiguration.Exit", result);
            }
            return result;
        }

        /// <summary>
        /// Saves the current configration.
        /// </summary>
        /// <param name="pConfiguration">a EngineConfiguration</param>
        /// <param name="pFileName">A file name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveToFile(EngineConfiguration pConfiguration, String pFileName)
        {
            #region SaveToFile

            //---- Create a new version file ----
            if (File.Exists(pFileName))
            {
                // delete existing file 
                File.Delete(pFileName);
            }
            else
            {
                // if file does not exist 
                // check that directory exists
                if (!Directory.Exists(Path.GetDirectoryName(pFileName)))
                {
                    // create the directory
                    FileUtils.CreateDirectory(Path.GetDirectoryName(pFileName));
                }
            }

            //---- Build config document ----
            // a writer to build the content
            using (StreamWriter txtWriter = new StreamWriter(pFileName))
            {
                // The declared encoding is written as text. StreamWriter writes its own default
                // encoding, so the bytes match this declaration only for plain ASCII content.
                txtWriter.WriteLine("<?xml version=\"1.0\" encoding=\"windows-1252\" ?>");
                txtWriter.WriteLine("<Root_Element>");
                // Values are concatenated as they are, with no XML escaping. A value containing
                // markup characters such as angle brackets or ampersands produces a document that
                // will not parse.
                txtWriter.Write(BuildConfigurationSection("ACCESS_CONNECTION_STRING", pConfiguration.ACCESS_CONNECTION_STRING));
                txtWriter.Write(BuildConfigurationSection("ALL_MEMBERS", pConfiguration.ALL_MEMBERS));
                txtWriter.Write(BuildConfigurationSection("ENCODING", pConfiguration.ENCODING));
                txtWriter.Write(BuildConfigurationSection("FLOW_CACHE_LEVEL", pConfiguration.FLOW_CACHE_LEVEL));
                txtWriter.Write(BuildConfigurationSection("IS_JAVA_SCRIPT_ENABLED", pConfiguration.IS_JAVA_SCRIPT_ENABLED));
                // This key is written twice, so the file holds two identical entries for it and
                // any reader must accept duplicates.
                txtWriter.Write(BuildConfigurationSection("IS_JAVA_SCRIPT_ENABLED", pConfiguration.IS_JAVA_SCRIPT_ENABLED));
                txtWriter.Write(BuildConfigurationSection("JAVA_ENUM_ENABLED", pConfiguration.JAVA_ENUM_ENABLED));
                txtWriter.Write(BuildConfigurationSection("LOAD_CDG_GRAPHS", pConfiguration.LOAD_CDG_GRAPHS));
                txtWriter.Write(BuildConfigurationSection("LOAD_CFG_GRAPHS", pConfiguration.LOAD_CFG_GRAPHS));
                txtWriter.Write(BuildConfigurationSection("LOAD_DFG_GRAPHS", pConfiguration.LOAD_DFG_GRAPHS));
                txtWriter.Write(BuildConfigurationSection("LOAD_NODE_TO_GRAPH", pConfiguration.LOAD_NODE_TO_GRAPH));
                txtWriter.Write(BuildConfigurationSection("LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS", pConfiguration.LOAD_NODE2GRAPH_ADDITIONAL_MEMBERS));
                txtWriter.Write(BuildConfigurationSection("MAX_BAD_LINES", pConfiguration.MAX_BAD_LINES));
                txtWriter.Write(BuildConfigurationSection("MAX_DOM_METHODS_TO_PROCESS", pConfiguration.MAX_DOM_METHODS_TO_PROCESS));
                txtWriter.Write(BuildConfigurationSection("MAX_LINES_IN_A_ROW", pConfiguration.MAX_LINES_IN_A_ROW));
                txtWriter.Write(BuildConfigurationSection("MAX_METHODS_TO_PROCESS", pConfiguration.MAX_METHODS_TO_PROCESS));
                txtWriter.Write(BuildConfigurationSection("MAX_PATH_LENGTH", pConfiguration.MAX_PATH_LENGTH));
                txtWriter.Write(BuildConfigurationSection("MAX_PERSISTENT_OBJECTS", pConfiguration.MAX_PERSISTENT_OBJECTS));
                txtWriter.Write(BuildConfigurationSection("MAX_QUERY_TIME", pConfiguration.MAX_QUERY_TIME));
                txtWriter.Write(BuildConfigurationSection("MAXIMUM_PROCESSING_TIME", pConfiguration.MAXIMUM_PROCESSING_TIME));
                txtWriter.Write(BuildConfigurationSection("MAXIMUM_VIRTUAL_MEMORY", pConfiguration.MAXIMUM_VIRTUAL_MEMORY));
                txtWriter.Write(BuildConfigurationSection("MEMORY_LIMIT", pConfiguration.MEMORY_LIMIT));
                txtWriter.Write(BuildConfigurationSection("MINIMUM_AVAILABLE_MEMORY", pConfiguration.MINIMUM_AVAILABLE_MEMORY));
                txtWriter.Write(BuildConfigurationSection("PROCESS_ASCX", pConfiguration.PROCESS_ASCX));
                txtWriter.Write(BuildConfigurationSection("PROCESS_ASPX", pConfiguration.PROCESS_ASPX));
                txtWriter.Write(BuildConfigurationSection("PROCESS_RESOLVE", pConfiguration.PROCESS_RESOLVE));
                txtWriter.Write(BuildConfigurationSection("PROCESS_UNCOMPILED_FILES", pConfiguration.PROCESS_UNCOMPILED_FILES));
                txtWriter.Write(BuildConfigurationSection("REFLECTOR_PATH", pConfiguration.REFLECTOR_PATH));
                txtWriter.Write(BuildConfigurationSection("START_PATH_FROM_MEMBERS", pConfiguration.START_PATH_FROM_MEMBERS));
                txtWriter.WriteLine("</Root_Element>");
            }

            #endregion
        }

        /// <summary>
        /// Builds a configuration section.
        /// </summary>
        /// <param name="pName">A name.</param>
        /// <param name="pValue">A value.</param>
        /// <returns>A string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String BuildConfigurationSection(String pName, object pValue)
        {
            // Each section begins with a blank line, so consecutive entries are separated by an
            // empty line in the file.
            String result = "\r\n";
            result += "\t<Configuration>\r\n";
            result += "\t\t<Key>" + pName + "</Key>\r\n";
            // A null value concatenates as an empty string, so the element is written as an empty
            // Value element rather than being omitted.
            result += "\t\t<Value>" + pValue + "</Value>\r\n";
            result += "\t</Configuration>\r\n";
            return result;
        }

        /// <summary>
        /// Loads a EngineConfiguration.
        /// </summary>
        /// <param name="pConfigFile">A file name.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EngineConfiguration Load(string pConfigFile)
        {
            // If the file does not exist, this empty configuration is returned with File_Name and
            // Content unset; no exception is thrown.
            EngineConfiguration result = new EngineConfiguration();

            try
            {
                #region Load

                CxLogger.LogDebugMessage("EngineConfigurationActions.Load.Entrance", pConfigFile);

                // check file exists
                if (File.Exists(pConfigFile))
                {
                    // load new configuration
                    using (StreamReader sr = new StreamReader(pConfigFile))
                    {
                        // add configuration
                        result.File_Name = pConfigFile;
                        // The whole file is read as raw text and is not parsed or validated here.
                        result.Content = sr.ReadToEnd();
                        // The using block already disposes the reader, so this explicit Close call
                        // is redundant but harmless.
                        sr.Close();
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("EngineConfigurationActions.Load", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("EngineConfigurationActions.Load.Exit", result);
            }
            return result;
        }

        /// <summary>
        /// Saves the collection.
        /// </summary>
        /// <param name="pEngineConfig">A EngineConfiguration.</param>
        /// <param name="pConfigFile">A file name.</param>
        /// <returns>A bool to indicate if the operation ended successfully.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Save(EngineConfiguration pEngineConfig, string pConfigFile)
        {
            // This stays false only when an exception escapes, and in that case the method throws
            // instead of returning, so callers see either true or an exception.
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("EngineCacheActions.Save.Entrance", pEngineConfig, pConfigFile);

                //---- Create a new version file ----
                if (File.Exists(pConfigFile))
                {
                    // delete existing file 
                    File.Delete(pConfigFile);
                }
                else
                {
                    // if file does not exist 
                    // check that directory exists
                    if (!Directory.Exists(Path.GetDirectoryName(pConfigFile)))
                    {
                        // create the directory
                        FileUtils.CreateDirectory(Path.GetDirectoryName(pConfigFile));
                    }
                }

                // save configuration
                if (null != pEngineConfig && null != pEngineConfig.Content)
                {
                    // The existing file was deleted above. When there is no configuration or no
                    // Content, nothing is written, the old file is gone, and the method still
                    // returns true.
                    using (StreamWriter sw = new StreamWriter(pConfigFile))
                    {
                        // The guard above checks Content, but this line writes XMLContent, which
                        // is a different property.
                        sw.Write(pEngineConfig.XMLContent);
                        sw.Close();
                    }
                }

                // True is returned even when nothing was written.
                result = true;
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("EngineConfigurationActions.Save", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("EngineCacheActions.Save.Exit", result);
            }
            return result;
        }
    }
}

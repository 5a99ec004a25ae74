using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;

namespace Belvelio
{
    /// <summary>
    /// Engine settings. Each one is read once from the application's appSettings under its own
    /// name (for example &lt;add key="MAX_BAD_LINES" value="20"/&gt;) and otherwise keeps the default
    /// given here. CxLicense answers the flags of the installed licence.
    /// </summary>
    public class Configuration
    {
        public static bool PROCESS_RESOLVE = Setting("PROCESS_RESOLVE", true);
        public static int PARSING_TIMEOUT = Setting("PARSING_TIMEOUT", 600);
        public static int MAX_DOM_METHODS_TO_PROCESS = Setting("MAX_DOM_METHODS_TO_PROCESS", 500000);
        public static int MAX_BAD_LINES = Setting("MAX_BAD_LINES", 10);
        public static int MAX_LINES_IN_A_ROW = Setting("MAX_LINES_IN_A_ROW", 5);
        public static bool DELETE_PREPROCESSING_TEMPORARY_FILES = Setting("DELETE_PREPROCESSING_TEMPORARY_FILES", true);
        public static bool PROCESS_UNCOMPILED_FILES = Setting("PROCESS_UNCOMPILED_FILES", false);
        public static int INCLUDE_LEVEL = Setting("INCLUDE_LEVEL", 0);
        public static Encoding CxEncoding = Encoding.GetEncoding(Setting("CxEncoding", "utf-8"));
        public static string SourceDir = Setting("SourceDir", "ILSource" + System.IO.Path.DirectorySeparatorChar);
        public static string REFLECTOR_PATH = Setting("REFLECTOR_PATH", "");
        public static bool GLOBAL_VARIABLES = Setting("GLOBAL_VARIABLES", false);
        public static bool ALL_MEMBERS = Setting("ALL_MEMBERS", false);
        public static bool PROCESS_ASPX = Setting("PROCESS_ASPX", true);
        public static bool WriteToGraphFile = Setting("WriteToGraphFile", false);
        public static bool PostResolv2_1 = Setting("PostResolv2_1", false);

        /// <summary>Progress of the running phase: stages of a number of steps each.</summary>
        public static Phase System_Phase = new Phase();

        /// <summary>Flags of the installed licence ("Audit", "Wizard", "Console", "VFORCE", ...).</summary>
        public static License CxLicense = new License();

        private static readonly Dictionary<string, int> nodeIds = new Dictionary<string, int>();

        /// <summary>The node id saved for a language category; 0 when none was saved.</summary>
        public static int GetNodeId(string category)
        {
            lock (nodeIds)
            {
                int id;
                return nodeIds.TryGetValue(category, out id) ? id : 0;
            }
        }

        public static void SetNodeId(string category, int id)
        {
            lock (nodeIds)
            {
                nodeIds[category] = id;
            }
        }

        private static T Setting<T>(string key, T defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return value == null ? defaultValue : (T)Convert.ChangeType(value, typeof(T));
        }

        public class Engine
        {
            public static bool QWhaleDebug = Setting("QWhaleDebug", false);
        }

        public class GeneralMappingLanguage
        {
            public class GeneralMappingWrapperClass
            {
                /// <summary>True when the post-post-resolve pass is switched off.</summary>
                public static bool ConfigurationPostPostResolve()
                {
                    return Setting("ConfigurationPostPostResolve", false);
                }
            }
        }

        public class Phase
        {
            public int Steps;
            public int Step;
            public int Stage;

            public void StartNewStage(int steps)
            {
                Stage++;
                Steps = steps;
                Step = 0;
            }

            public void NextStep()
            {
                Step++;
            }

            /// <summary>The step that works on the named item (a file); StepName is what a progress display shows.</summary>
            public string StepName;

            public void NextStep(string stepName)
            {
                StepName = stepName;
                NextStep();
            }
        }

        /// <summary>
        /// The flags the installed licence grants. This installation carries no licence, so no
        /// flag is granted and every one answers false.
        /// </summary>
        public class License
        {
            public bool this[string flag]
            {
                get { return false; }
            }
        }
    }
}

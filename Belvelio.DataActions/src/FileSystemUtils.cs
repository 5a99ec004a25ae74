using System;
using System.IO;
using System.Linq;
using Belvelio.SolviNix;
using CxGeneral;

namespace FileSystemUtils
{
    public static class FileUtils
    {
        /// <summary>
        /// Creates the directory with any missing parents; an existing one is left as it is.
        /// </summary>
        public static DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Adds to the known source extensions those listed (separated by ';') in the appSetting
    /// ADDITIONAL_EXTENSIONS, e.g. ".inc;.tpl".
    /// </summary>
    public static class ExtensionsConfiguration
    {
        private static bool loaded;

        /// <summary>
        /// Reads the setting on the first call, or again when reload is true.
        /// </summary>
        public static void UpdateConfiguration(bool reload)
        {
            if (loaded && !reload)
            {
                return;
            }
            string value = CxConfiguration.GetValue("ADDITIONAL_EXTENSIONS") ?? string.Empty;
            FilesExtensions.additionalExtensions = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.Trim().StartsWith(".") ? e.Trim() : "." + e.Trim()).ToArray();
            loaded = true;
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Belvelio.Dom;
using CxGeneral;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// Links the per-file namespaces: each source file's types live in "Namespace" + the hash of its
    /// path relative to the source folder (CPPCompileUnit), and a file that includes another imports
    /// that file's namespace.
    /// </summary>
    public static class CPPIncludes
    {
        private static readonly Regex include = new Regex("^\\s*#\\s*include\\s*[\"<]([^\">]+)[\">]");
        // Included name (file name, lower case) -> namespace of the project file of that name.
        private static Hashtable namespaces = new Hashtable();

        public static void FilesToNamespaces(string sourceFolder, List<string> fileNames)
        {
            namespaces = new Hashtable();
            foreach (string file in fileNames)
            {
                namespaces[Path.GetFileName(file).ToLowerInvariant()] = "DefaultNamespace.Namespace" + FileHelper.GetRelativeFileNameHash(sourceFolder, file);
            }
        }

        public static void AddImports(string filename, ImportCollection imports)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                return;
            foreach (string line in File.ReadAllLines(filename))
            {
                Match m = include.Match(line);
                if (!m.Success)
                    continue;
                string ns = (string)namespaces[Path.GetFileName(m.Groups[1].Value.Replace('\\', '/')).ToLowerInvariant()];
                if (ns == null)
                    continue;
                Import imp = new Import();
                imp.Namespace = ns;
                imp._father = imports;
                imports.Add(imp);
            }
        }
    }
}

// Stand-in for the engine-side audit manager (not in the tree): project type from file extensions,
// environments as folders on disk, and the sources a results file points at.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belvelio.DataActions;
using Belvelio.DataTypes;
using Belvelio.SolviNix;
using CxGeneral;

namespace Belvelio.Query
{
    public static class CxAuditManager
    {
        private static readonly KeyValuePair<ProjectTypeEnum, string[]>[] Languages =
        {
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.CSharp, FilesExtensions.csharpExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.Java, FilesExtensions.javaExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.CPP, FilesExtensions.cExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.JavaScript, FilesExtensions.javaScriptExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.Apex, FilesExtensions.apexExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.VbNet, FilesExtensions.vbsExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.VbScript, FilesExtensions.vbScriptExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.ASP, FilesExtensions.aspExtensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.VB6, FilesExtensions.vb6Extensions),
            new KeyValuePair<ProjectTypeEnum, string[]>(ProjectTypeEnum.PHP, FilesExtensions.phpExtensions),
        };

        /// <summary>
        /// The ProjectTypeEnum flags of every language one of the files belongs to; 0 when none.
        /// </summary>
        public static int GetProjectType(string[] files)
        {
            ProjectTypeEnum type = ProjectTypeEnum.Unknown;
            foreach (KeyValuePair<ProjectTypeEnum, string[]> language in Languages)
            {
                if (files.Any(f => FilesExtensions.hasKnownExtension(f, language.Value)))
                {
                    type |= language.Key;
                }
            }
            return (int)type;
        }

        /// <summary>
        /// An environment is a folder with one subfolder per project; returns the project names.
        /// </summary>
        public static string[] GetEnvironment(string path)
        {
            return Directory.GetDirectories(path).Select(Path.GetFileName).ToArray();
        }

        public static void NewEnvironment(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Reads a results file (the ResultCollection XML of Belvelio.DataActions) and returns {name, content} of
        /// each file its result nodes name, read relative to the results file's folder.
        /// </summary>
        public static string[][] ExtractSourceFromResultsFile(string resultsFile)
        {
            ResultCollection results = ResultCollectionActions.GetSimpleResultCollection(resultsFile);
            string folder = Path.GetDirectoryName(Path.GetFullPath(resultsFile));
            return (results.ResultsPerQuery_Array ?? new ResultsPerQuery[0])
                .SelectMany(q => q.Path_Results_Array ?? new PathResults[0])
                .SelectMany(p => p.Node_Array ?? new NodeResults[0])
                .Select(n => n.File_Name).Distinct()
                .Select(f => new[] { f, File.ReadAllText(Path.Combine(folder, f)) }).ToArray();
        }
    }
}

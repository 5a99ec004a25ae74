// Stand-in for the engine-side query environment (not in the tree): queries kept as files
// <directory>/<language>/<group>/<query>.q, the language folder named after ProjectTypeEnum.
using System;
using System.Collections.Generic;
using System.IO;
using Belvelio.SolviNix;

namespace Belvelio.Query
{
    public class QueryGroup
    {
        public string Name;
        public int Language;
        /// <summary>Query name to query source.</summary>
        public SortedDictionary<string, string> Queries = new SortedDictionary<string, string>();
    }

    public class QueryEnvironment
    {
        private const string QueryExtension = ".q";

        private string _directory;

        public List<QueryGroup> Groups = new List<QueryGroup>();

        public QueryEnvironment()
        {
        }

        /// <summary>
        /// Loads the groups of every language of projectType found under path.
        /// </summary>
        public QueryEnvironment(string path, int projectType)
        {
            _directory = path;
            foreach (ProjectTypeEnum language in Enum.GetValues(typeof(ProjectTypeEnum)))
            {
                string languageDir = Path.Combine(path, language.ToString());
                if (((int)language & projectType) == 0 || !Directory.Exists(languageDir))
                {
                    continue;
                }
                foreach (string groupDir in Directory.GetDirectories(languageDir))
                {
                    QueryGroup group = new QueryGroup { Name = Path.GetFileName(groupDir), Language = (int)language };
                    foreach (string file in Directory.GetFiles(groupDir, "*" + QueryExtension))
                    {
                        group.Queries[Path.GetFileNameWithoutExtension(file)] = File.ReadAllText(file);
                    }
                    Groups.Add(group);
                }
            }
        }

        public void SetQueryDirectory(string path)
        {
            _directory = path;
        }

        public bool Save()
        {
            foreach (QueryGroup group in Groups)
            {
                string groupDir = Path.Combine(_directory, ((ProjectTypeEnum)group.Language).ToString(), group.Name);
                Directory.CreateDirectory(groupDir);
                foreach (KeyValuePair<string, string> query in group.Queries)
                {
                    File.WriteAllText(Path.Combine(groupDir, query.Key + QueryExtension), query.Value);
                }
            }
            return true;
        }
    }
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Security;


namespace Belvelio.CppHeadersPreprocessor
{
    class CFile : List<string>
    {
        public void Read(string sFileName)
        {
            try
            {
                using (StreamReader sr = new StreamReader(sFileName))
                {
                    string line;

                    // Read lines from the file until the end of
                    // the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        this.Add(line);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Write(string sFileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(sFileName))
                {
                    foreach (string line in this)
                    {
                        sw.WriteLine(line);
                    }
                }
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        public void Append(string line)
        {
            this.Add(line);
        }

        /// <summary>
        /// A negative index appends; an index past the end pads with empty lines so the new line
        /// lands exactly at that index.
        /// </summary>
        public void InsertAt(int nIndex, string line)
        {
            if (nIndex < 0)
            {
                Add(line);
                return;
            }

            if (nIndex >= Count)
            {
                for (int n = Count; n < nIndex; n++)
                {
                    Add("");
                }

                Add(line);
                return;
            }

            base.Insert(nIndex, line);
        }

        public void InsertAt(int nIndex, List<string> lines)
        {
            foreach (string line in lines)
            {
                // The index advances per line so the block keeps its order.
                InsertAt(nIndex++, line);
            }
        }

        public void ReplaceLine(int nIndex, string newLine)
        {
            // Removing first keeps the list length unchanged, so later indexes still point at the
            // same lines.
            RemoveAt(nIndex);
            InsertAt(nIndex, newLine);
        }
    }

    //Includepaths base class
    class CPathList : List<string>
    {
        public void AddPath(string path, bool bRecursive)
        {
            if (path == null || path.Length == 0)
                return;

            // Paths are stored with backslashes so they match the names GetFileName produces.
            path = path.Replace('/', '\\');

            this.Add(path);

            if (bRecursive)
            {
                DirectoryInfo di = new DirectoryInfo(path);
                try
                {
                    // AllDirectories already returns every level, so each subfolder is added
                    // without recursing again.
                    DirectoryInfo[] subdirs = di.GetDirectories("*.*", System.IO.SearchOption.AllDirectories);
                    foreach (DirectoryInfo dir in subdirs)
                    {
                        AddPath(dir.FullName, false);
                    }
                }
                catch (Exception e)
                {
                    // A folder that cannot be listed is logged and skipped; the path itself stays
                    // in the list.
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                }
            }
        }

        public void AddPaths(string[] paths, bool bRecursive)
        {
            foreach (string path in paths)
            {
                this.AddPath(path, bRecursive);
            }
        }

        public void AddPaths(string paths, bool bRecursive)
        {
            AddPaths(paths.Split(';'), bRecursive);
        }

        //Function searches in members for the existence of the entered file
        public bool FindFile(string sName, out string sFileName)
        {
            foreach (string path in this)
            {
                // Folders are tried in list order and the first hit wins, so the order of
                // insertion sets the priority.
                sFileName = Path.Combine(path, sName);

                if (File.Exists(sFileName))
                {
                    return true;
                }
            }

            sFileName = "";
            return false;
        }

        public int FindIndex(string path)
        {
            for (int n = 0; n < this.Count; n++)
            {
                // The comparison ignores case, so a header named with different casing counts as
                // the same file.
                if (String.Compare(this[n], path, true) == 0)
                {
                    return n;
                }
            }

            return -1;
        }
    }

    class CLogFile
    {
        private string m_sLogFileName;
        private bool m_bAppend;

        public void SetLogFileName(string sFileName, bool bAppend)
        {
            m_sLogFileName = sFileName;
            m_bAppend = bAppend;
        }

        public CLogFile()
        {
            m_bAppend = true;
        }
    }

    class Globals
    {
        /// <summary>
        /// These marker lines wrap each top-level inlined header; CRemoveIncludes finds them by
        /// StartsWith, so their text must stay identical on both sides.
        /// </summary>
        public const string strStartInclude = "/* !!!!!##### BEGIN #####!!!!! */";
        public const string strEndInclude = "/* !!!!!##### END #####!!!!! */";
        public const string strIncludeDirectiveLine = "// ##### ";
    }

    //Base class for the class that removes includes and the one that resolves them
    class CBase : CLogFile
    {
        public bool ProcessFile(string sFileName, string sOutFileName)
        {
            try
            {
                BeginLog(sFileName);

                CFile fp = new CFile();

                // The output is written only if every step succeeded; any exception becomes a
                // logged false.
                if (!ProcessFile(sFileName, fp, 0))
                {
                    return false;
                }

                if (!WriteFile(fp, sOutFileName))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                return false;
            }
        }

        protected virtual bool ProcessFile(string sFileName, CFile fp, int depth)
        {
            return false;
        }

        protected bool ReadFile(CFile fp, string sFileName)
        {
            try
            {
                fp.Read(sFileName);
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                return false;
            }

            return true;
        }

        protected bool WriteFile(CFile fp, string sFileName)
        {
            try
            {
                fp.Write(sFileName);
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                return false;
            }

            return true;
        }

        protected void BeginLog(string sFileName)
        {
            Log.Trace("");
            Log.Trace("Input: " + sFileName);
        }
    }


    //Class enriches the file by the headers found by the preprocessor
    class CResolveIncludes : CBase
    {
        //System includepath members
        public SearchOption m_eSearchOption;
        public CPathList m_sSystemPaths;
        public CPathList m_sIncludePaths;
        //added project path property in order to search for includes also in the project path folder
        public CPathList m_sProjectPaths;

        private CPathList m_sIncludeFiles;

        public CResolveIncludes()
            : base()
        {
            m_sSystemPaths = new CPathList();
            m_sIncludePaths = new CPathList();
            m_sProjectPaths = new CPathList();
            m_sIncludeFiles = new CPathList();
        }

        public new bool ProcessFile(string sFileName, string sOutFileName)
        {
            // The once-only list is cleared per top-level file, so a header is inlined at most
            // once per output file.
            m_sIncludeFiles.Clear();
            return base.ProcessFile(sFileName, sOutFileName);
        }

        //Function iterates over all of the rows in the file. if one row contains include directive then we 
        //search for the file and add it to the file data until it doesn't contain any more includes
        protected override bool ProcessFile(string sFileName, CFile fp, int depth)
        {
            if (!this.ReadFile(fp, sFileName))
            {
                return false;
            }

            // The including file's folder is searched first for quoted includes and popped again
            // before returning, so nested calls each see their own folder on top.
            m_sIncludePaths.Insert(0, Path.GetDirectoryName(sFileName));

            for (int n = 0; n < fp.Count; n++)
            {
                string line = fp[n];
                line = line.TrimStart(' ', '\t');

                if (line.StartsWith("#include"))
                {
                    string includeFileName = FindIncludeFileName(line.Substring(8));

                    if (includeFileName == "")
                    {
                        //Include file was not found
                        fp.ReplaceLine(n, fp[n] + " // include not found");
                        continue;
                    }

                    // A header met a second time is only annotated, which also stops include
                    // cycles from recursing forever.
                    if (m_sIncludeFiles.FindIndex(includeFileName) != -1)
                    {
                        // for every headerpath - if a file was already included
                        // its' directive is commented out
                        fp.ReplaceLine(n, fp[n] + " // included once before");
                        continue;
                    }

                    m_sIncludeFiles.Add(includeFileName);

                    // we comment out the include directive from the file being processed
                    string newLine = Globals.strIncludeDirectiveLine + fp[n];
                    fp.ReplaceLine(n, newLine);

                    CFile fpInclude = new CFile();
                    // The header's own includes are resolved before it is spliced in; a read
                    // failure there leaves an empty block.
                    ProcessFile(includeFileName, fpInclude, depth + 1);

                    // Only the outermost headers are wrapped, since nested ones are already inside
                    // their parent's markers.
                    if (depth == 0)
                    {
                        fpInclude.InsertAt(0, Globals.strStartInclude);
                        fpInclude.Append(Globals.strEndInclude);
                    }

                    // we add the included files code in replace of the include directive
                    fp.InsertAt(n + 1, fpInclude);
                    // Skips the inserted lines, which are already resolved, so the loop continues
                    // after the block.
                    n += fpInclude.Count;
                }
            }

            m_sIncludePaths.RemoveAt(0);
            return true;
        }

        //This function searches the include path of the file being processed (folder path) and all of the system paths 
        //previously inserted into the m_sSystemPaths private member
        //The function searches for the include file among the paths and recurses until no include directives are left
        private string FindIncludeFileName(string line)
        {
            string file;
            line = line.Trim(' ', '\t');

            string includeName = GetFileName(line);

            // Names already logged as missing are not searched again and yield an empty result.
            if (!CHeadersPreprocessor.headersNotFound.ContainsKey((object)includeName))
            {
                // Angle-bracket includes skip the local folders and go straight to the system
                // paths.
                if (line[0] != '<' && m_sIncludePaths.FindFile(includeName, out file))
                {
                    return file;
                }

                if (m_sSystemPaths.FindFile(includeName, out file))
                {
                    return file;
                }

                //If we want to search in project as well we will get here and search the project path for the include file
                if (m_eSearchOption == SearchOption.eFull)
                {
                    //In this case includes with absolute paths will fail obviously
                    string sFileNameWithoutPath = Path.GetFileName(includeName);

                    if (m_sProjectPaths.FindFile(sFileNameWithoutPath, out file))
                    {
                        return file;
                    }
                }


                // Recording the miss makes later lookups of the same name fail fast with a single
                // warning.
                CHeadersPreprocessor.headersNotFound.Add((object)includeName, (object)includeName);
                Log.Write("Warning: Include file not found: \"" + includeName + "\"");
            }

            return "";
        }

        private string GetFileName(string line)
        {
            line = line.Replace(@"\\", @"\");
            line = line.Replace('/', '\\');

            // Searching from index 1 skips the opening delimiter; for "<a\\b.h>" it yields a\b.h.
            int nEnd = line.IndexOf(line[0] == '<' ? '>' : '"', 1);
            // With no closing delimiter the last character is dropped, taking it as the closing
            // one.
            if (nEnd == -1)
                nEnd = line.Length - 1;

            return line.Substring(1, nEnd - 1);
        }
    }

    //Class removes included files from a file
    class CRemoveIncludes : CBase
    {
        protected override bool ProcessFile(string sFileName, CFile fp, int depth)
        {
            if (!this.ReadFile(fp, sFileName))
            {
                return false;
            }

            int nLevel = 0;

            for (int n = 0; n < fp.Count; n++)
            {
                string line = fp[n];

                // Markers can nest, so a counter tracks depth and everything from a begin marker
                // through its matching end marker is removed.
                if (line.StartsWith(Globals.strStartInclude))
                {
                    nLevel++;
                }

                if (nLevel > 0)
                {
                    // The index steps back after removal so the line that moved up is not skipped.
                    fp.RemoveAt(n--);
                }
                else if (line.StartsWith(Globals.strIncludeDirectiveLine))
                {
                    fp[n] = line.Substring(Globals.strIncludeDirectiveLine.Length);
                }

                if (line.StartsWith(Globals.strEndInclude))
                {
                    nLevel--;
                }
            }

            return true;
        }
    }
}

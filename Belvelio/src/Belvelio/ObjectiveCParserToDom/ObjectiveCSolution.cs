/*
 * Builds a DOM solution graph from Objective-C source files. A GetGraph call checks the license
 * flags and resets the static symbol and scope tables through ClearTables. It then restores or
 * records the ObjectiveC node id and hands every given file name to an ObjectiveCProject, whose
 * graph it adds to the solution. When symbols were collected, two resolution passes run, each in
 * its own try so one failing still lets the other run. State lives in static members of the AST
 * base classes, so it carries over between runs unless ClearTables resets it. Errors are logged
 * rather than thrown, so callers may receive a partly built graph.
 */
namespace Belvelio.ObjectiveCParserToDom
{
    using System.Collections;
    using GARVILIO.CSharp.SymbolTable;
    using System;
    using Belvelio.Dom;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Belvelio.ParserToDom;

    public class ObjectiveCSolution : ObjectiveCAST, Belvelio.ParserToDom.ISolution, Belvelio.ParserToDom.IAST
    {
        /// <summary>
        /// Every input file given to the constructor, passed as a whole to ObjectiveCProject;
        /// FileName holds only the first.
        /// </summary>
        private string[] p_filenames;

        public ObjectiveCSolution(string filename)
        {
            FileName = filename;
            p_filenames = new string[1];
            p_filenames[0] = filename;
        }

        /// <summary>
        /// An empty array leaves FileName unset, so the GetGraph overload taking a Solution later
        /// returns null at its file-existence check; a null array throws at the Length access.
        /// </summary>
        public ObjectiveCSolution(String[] filenames)
        {
            if (filenames.Length > 0)
            {
                FileName = filenames[0];
            }
            p_filenames = filenames;
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // When none of the Audit, Wizard or Console flags is true, the user sees an error box
            // and the whole process exits with code -1 instead of returning.
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }
            Solution graph = new Solution();
            return GetGraph(graph, father);
        }

        public Solution GetGraph(Solution graph, CSharpGraph father)
        {
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }
            try
            {
                // Clears tables filled by any earlier parse so that symbols from a previous run do
                // not mix with this one.
                ClearTables();

                // Marks where this run's definitions begin in the shared definition counter.
                startDefId = Belvelio.ParserToDom.GeneralAST.defCount;

                int nodeId = Configuration.GetNodeId("ObjectiveC");
                // A stored id above zero is reused as the global node counter; otherwise the
                // current counter is saved under ObjectiveC for later runs.
                if (nodeId > 0)
                {
                    Belvelio.Dom.CSharpGraph.nodeId = nodeId;
                }
                else
                {
                    Configuration.SetNodeId("ObjectiveC", Belvelio.Dom.CSharpGraph.nodeId);
                }

                // ClearTables has already run above, so it saw these flags as they were on entry;
                // setting them here makes the next ClearTables replace the static compile unit and
                // built-in declaration.
                ObjectiveCAST.firstLoad = false;
                Belvelio.ParserToDom.GeneralAST.firstLoad = false;

                //virtual override need to call the base GetGraph.
                base.GetGraph(graph, father);

                graph.FileName = FileName;

                Belvelio.Dom.Project graphProject = null;
                string filename = FileName;

                // This check comes after the tables were cleared and the base graph was built, so
                // a missing file still leaves those effects; a null FileName also reaches this
                // return, since File.Exists(null) is false.
                if ((filename == "") || !File.Exists(filename))
                {
                    return null;
                }
                ObjectiveCProject project = new ObjectiveCProject(p_filenames);
                graphProject = new Project();
                graphProject = project.GetGraph(graphProject, graph);
                if (graphProject != null)
                {
                    graph.Projects.Add(graphProject);
                    // The solution is named after the project's file, for example "App.m" for a
                    // project file of "C:\src\App.m".
                    graph.Name = Path.GetFileName(project.FileName);
                }
                // Resolution is skipped when neither the general nor the Objective-C symbol table
                // gained entries, for example when the project parsed nothing.
                if (ParserToDom.GeneralAST.AllSymbols.Count + ObjectiveCAST.SymbolTable.Count > 0)
                {
                    try
                    {
                        Log.Write("Starting Resolver");
                        try
                        {
                            if (true == Configuration.PROCESS_RESOLVE)
                            {
                                Log.Write("Starting ResolveSymbols");
                                ResolveSymbols();
                                Log.Write("Ending ResolveSymbols");
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                        }

                        // Expression resolution has its own try so it still runs after
                        // ResolveSymbols has thrown and been logged.
                        try
                        {
                            if (true == Configuration.PROCESS_RESOLVE)
                            {
                                Log.Write("Starting ResolveExpressions");
                                ResolveExpressions();
                                Log.Write("Ending ResolveExpressions");
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->"+ MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e.ToString());
                    }
                    finally
                    {
                        Log.Write("Ending Resolver");
                    }
                }
            }
            catch (Exception exe)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + exe.ToString());
            }

            // Reached after any logged exception too, so the graph may hold only what was built
            // before the failure.
            return graph;
        }

        /// <summary>
        /// Clears a scope tree depth first, children before their parent; because each call catches
        /// its own exceptions, a failure in one subtree is logged and its siblings are still
        /// cleared.
        /// </summary>
        static void ClearScope(Scope s)
        {
            try
            {
                if (s == null)
                    return;

                if (s.ChildScopes != null && s.ChildScopes.Count > 0)
                {
                    foreach (Scope cs in s.ChildScopes)
                    {
                        ClearScope(cs);
                    }
                }
                // Only namespace, type and member scopes hold a definition link and import or
                // parameter lists; other scopes just have their child and definition tables
                // emptied below.
                if (s is NamespaceScope)
                {
                    NamespaceScope ns = s as NamespaceScope;
                    ns.Definition = null;
                    ns.Imports.Clear();
                }
                else if (s is TypeScope)
                {
                    TypeScope ts = s as TypeScope;
                    ts.Definition = null;
                    ts.Imports.Clear();
                }
                else if (s is MemberScope)
                {
                    MemberScope ms = s as MemberScope;
                    ms.Definition = null;
                    ms.Parameters.Clear();
                }
                s.ChildScopes.Clear();
                s.DefinitionTable.Clear();
                s = null;
            }
            catch (Exception exc)
            {
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
            }
        }

        /// <summary>
        /// Resets the static symbol, scope and expression state in three separately guarded blocks,
        /// so an exception in one block is logged and the later blocks still run.
        /// </summary>
        static public void ClearTables()
        {
            try
            {
                try
                {
                    ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
                    ObjectiveCCompileUnit.num_of_methods = 0;
                    try
                    {
                        GARVILIO.CSharp.SymbolTable.Definition.fullNameCnt = 0;
                    }
                    catch (Exception exc)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
                    }

                    //clear scope table + content, each

                    if (ParserToDom.GeneralAST.GlobalScope != null)
                    {
                        // The enclosing scope's definitions are emptied first, then the global
                        // tree is cleared recursively, and then the global scope's own tables are
                        // cleared.
                        if (ParserToDom.GeneralAST.GlobalScope.EnclosingScope != null)
                            ParserToDom.GeneralAST.GlobalScope.EnclosingScope.DefinitionTable.Clear();
                        ClearScope(ParserToDom.GeneralAST.GlobalScope);
                        ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Clear();
                        ParserToDom.GeneralAST.GlobalScope.ChildScopes.Clear();
                    }
                    ParserToDom.GeneralAST.GlobalSymbols.Clear();

                    if (CurrentScope != null)
                    {
                        CurrentScope.DefinitionTable.Clear();
                        CurrentScope.ChildScopes.Clear();
                        if (CurrentScope.EnclosingScope != null)
                            CurrentScope.EnclosingScope.DefinitionTable.Clear();
                        CurrentScope = null;
                    }
                    // This must stay before the third block, which sets currentCompileUnit to
                    // null; in the reverse order ScopeTable would never be cleared.
                    if (currentCompileUnit != null)
                    {
                        ScopeTable.Clear();
                    }
                }
                catch (Exception exc)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
                }
                try
                {
                    SymbolTable.Clear();
                    ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
                    rootExprs.Clear();
                }
                catch (Exception exc)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
                }
                try
                {
                    currentCompileUnit = null;
                    // The replacement objects are created only when these flags are already false;
                    // GetGraph calls this method before it sets them, so on that call they take
                    // whatever values they had on entry.
                    if (ObjectiveCAST.firstLoad == false)
                    {
                        ObjectiveCCompileUnit.static_cu = new CompileUnit();
                    }
                    if (ParserToDom.GeneralAST.firstLoad == false)
                    {
                        GARVILIO.CSharp.SymbolTable.BuiltInDefinition.SbyteDecl = new StructDecl();
                    }
                }
                catch (Exception exc)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
                }
            }
            catch (Exception exc)
            {
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
            }
        }

        /// <summary>
        /// Reads a solution-style text file and returns, for each line that starts with
        /// Project("{hex and dashes}") = , the second comma-separated field prefixed with the
        /// file's directory.
        /// </summary>
        private ArrayList GetProjectsFiles(string fileName)
        {
            ArrayList csprojsFiles = new ArrayList();

            try
            {
                string line = string.Empty;
                System.Text.RegularExpressions.Match m;
                string dir = Path.GetDirectoryName(fileName).Trim();
                // A directory of "C:\sln" becomes "C:\sln\"; a bare file name yields an empty
                // prefix, so entries stay relative.
                dir = (dir.Length > 0) ? (dir + "\\") : string.Empty;
                using (StreamReader sr = new StreamReader(fileName, Configuration.CxEncoding))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        try
                        {

                            // The GUID part accepts only uppercase hex digits and dashes, so a
                            // line with lowercase hex does not match and is skipped.
                            string pattern = @"^Project\(" + "\"" + @"\{(([0-9A-F])|-)*\}" + "\"" + @"\) = ";
                            Regex rx = new Regex(pattern);
                            m = rx.Match(line);
                            if (m.Success)
                            {
                                // A matching line without a comma makes newLine[1] throw; the
                                // per-line catch logs it and reading moves on to the next line.
                                string[] newLine = line.Split(new char[] { ',' });
                                newLine[1] = newLine[1].Replace("\"", "").Trim();
                                try
                                {
                                    if (newLine[1].Contains("http://localhost") && newLine[1].EndsWith(".project"))
                                    {
                                        int idx = newLine[1].LastIndexOf("/");
                                        newLine[1] = newLine[1].Substring(idx + 1);
                                    }
                                    else if (newLine[1].Contains("http://127.0.0.") && newLine[1].EndsWith(".project"))
                                    {
                                        int idx = newLine[1].LastIndexOf("/");
                                        newLine[1] = newLine[1].Substring(idx + 1);
                                    }
                                }
                                catch { }
                                // For example, the line Project("{AB-12}") = "App",
                                // "Sub\App.project", "{CD-34}" read from "C:\sln\a.sln" adds
                                // "C:\sln\Sub\App.project".
                                csprojsFiles.Add(dir + newLine[1].Replace("\"", "").Trim());
                            }
                        }
                        catch (Exception exc)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + exc.ToString());
            }

            return csprojsFiles;
        }
    }
}

/*
 * Builds a DOM solution graph for VBScript input files. A license check runs first and ends the
 * process if none of the three license flags is set. The method then resets shared parser state,
 * syncs the static node-id counter with a per-language value in configuration, and lets the base
 * class fill the graph. It adds one project built from all input files, and runs symbol and
 * expression resolution when any symbols were collected. Errors are logged rather than thrown.
 */
using System;

namespace Belvelio.VBParserToDom
{
    public class VbScriptSolution : VBSolution
    {
        public VbScriptSolution(string filename)
            : base(filename)
        { }
        
        public VbScriptSolution(string[] filenames)
            : base(filenames)
        { }
        
        /// <summary>
        /// Creates a fresh Solution tagged with the VBSCRIPT language and returns it after the
        /// overload below fills it.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // Continues only when at least one of the Audit, Wizard or Console flags is true;
            // otherwise it shows a message box and exits with -1.
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            return GetGraph(new Belvelio.Dom.Solution { language = Belvelio.Dom.Language.VBSCRIPT }, father);
        }
        
        /// <summary>
        /// Returns null when FileName is empty or not on disk; otherwise returns the given graph,
        /// even if a later step threw and was logged.
        /// </summary>
        public Belvelio.Dom.Solution GetGraph(Belvelio.Dom.Solution graph, Belvelio.Dom.CSharpGraph father)
        {
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            try
            {
                VBSolution.ClearTables();
                // Records the current global definition counter as the first definition id for
                // this run.
                VBAST.startDefId = ParserToDom.GeneralAST.defCount;

                // A stored start above zero overrides the counter: with 5000 stored, nodeId
                // becomes 5000. With 0 stored, the current nodeId is saved for this language
                // instead.
                int idStart = Configuration.GetNodeId(p_languageName);
                if (idStart > 0)
                    Dom.CSharpGraph.nodeId = idStart;
                else
                    Configuration.SetNodeId(p_languageName, Dom.CSharpGraph.nodeId);

                // Both firstLoad flags are cleared before base.GetGraph runs.
                VBAST.firstLoad = false;
                ParserToDom.GeneralAST.firstLoad = false;
                base.GetGraph(graph, father);
                 
                graph.FileName = FileName;

                Belvelio.Dom.Project prj = null;
                string filename = FileName;
                // This check comes after base.GetGraph has already filled the graph, which is then
                // discarded by returning null.
                if (filename == "" || !System.IO.File.Exists(filename))
                {
                    return null;
                }

                // The project is built from every input file, not only FileName.
                VbScriptProject p = new VbScriptProject(p_filenames);

                prj = new Belvelio.Dom.Project();
                prj = p.GetGraph(prj, graph);
                if (prj != null)
                {
                    graph.Projects.Add(prj);
                    // The solution takes its name from the project's file name, and only when a
                    // project was returned.
                    graph.Name = System.IO.Path.GetFileName(p.FileName);
                }

                
                // Resolution runs only if either symbol table holds entries, and each step also
                // needs PROCESS_RESOLVE.
                if (Belvelio.ParserToDom.GeneralAST.AllSymbols.Count + Belvelio.VBParserToDom.VBAST.SymbolTable.Count > 0)
                {
                    try
                    {
                        try
                        {
                            Log.Write("Starting Resolver");
                            try
                            {
                                if (Configuration.PROCESS_RESOLVE)
                                {
                                    Log.Write("Starting ResolveSymbols");
                                    ResolveSymbols();
                                    Log.Write("Ending ResolveSymbols");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                            }

                            // ResolveExpressions has its own try, so it still runs after
                            // ResolveSymbols fails.
                            try
                            {
                                if (Configuration.PROCESS_RESOLVE)
                                {
                                    Log.Write("Starting ResolveExpressions");
                                    ResolveExpressions();
                                    Log.Write("Ending ResolveExpressions");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                        }
                    }
                    finally
                    {
                        // Logged whether or not resolution threw.
                        Log.Write("Ending Resolver");
                    }
                }           
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and the graph is returned as far as it was
                // filled.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            
            return graph;
        }
    
    }
}

/*
 * Builds the solution graph for a set of ASP files, gated on any of three license flags; without
 * one, it shows a stop message and ends the process. The two-argument GetGraph resets shared
 * parser tables and the node-id counter, lets the VB base class fill the graph, then adds one
 * project built by ASPProject from the same filenames. When any symbols were collected, it runs
 * symbol and expression resolution, logging each step.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.IO;
using System.Reflection;
using Belvelio.Parser.AST;

namespace Belvelio.VBParserToDom
{
    public class ASPSolution : VBSolution
    {
        public ASPSolution(string filename) : base(filename)
        {
        }

        public ASPSolution(string[] filenames) : base(filenames)
        {
        }

        /// <summary>
        /// Wraps a fresh Solution and delegates to the two-argument overload, so callers outside
        /// the region need only the parent graph.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            IGraph al = null;

            if (Configuration.CxLicense["Audit"] || Configuration.CxLicense["Wizard"] || Configuration.CxLicense["Console"])
            {
                Solution graph = new Solution();
                al = GetGraph(graph, father);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                // The process ends here, so the null in al is never returned from this branch.
                System.Environment.Exit(-1);
            }

            return al;
        }

        #region Interface Members

        /// <summary>
        /// Returns null when FileName is empty or not on disk. Any exception is only logged, and
        /// the graph is returned as far as it was filled.
        /// </summary>
        public Solution GetGraph(Solution graph, CSharpGraph father)
        {
            string filename = string.Empty;
            Project project = null;

            if (Configuration.CxLicense["Audit"] || Configuration.CxLicense["Wizard"] || Configuration.CxLicense["Console"])
            {
                try
                {
                    ClearTables();
                    // Records the current global definition count so VB definitions made from here
                    // on are counted after those already present.
                    VBAST.startDefId = GeneralAST.defCount;
                    int tempNodeId = Configuration.GetNodeId(p_languageName);
                    // A stored positive id wins: a stored 500 sets the shared counter to 500. A
                    // stored 0 or less instead saves the current counter for this language.
                    if (tempNodeId > 0)
                    {
                        CSharpGraph.nodeId = tempNodeId;
                    }
                    else
                    {
                        Configuration.SetNodeId(p_languageName,CSharpGraph.nodeId);
                    }

                    VBAST.firstLoad = false;
                    GeneralAST.firstLoad = false;


                    // The base class fills the graph first; its FileName is set again afterwards
                    // from this solution.
                    base.GetGraph(graph, father);
                    graph.FileName = FileName;

                    project = null;
                    filename = FileName;
                    if (filename == "" || File.Exists(filename) == false)
                    {
                        return null;
                    }


                    ASPProject module = new ASPProject(this.p_filenames);
                    project = new Project();
                    // The project object is replaced by whatever ASPProject returns; if that is
                    // null, nothing is added and the name stays unset.
                    project = (Project)module.GetGraph(project, graph);

                    if (project != null)
                    {
                        graph.Projects.Add(project);
                        graph.Name = Path.GetFileName(module.FileName);
                    }

                    // Both symbol tables count together: 0 global plus 3 VB symbols is enough to
                    // run resolution.
                    if (GeneralAST.AllSymbols.Count + VBAST.SymbolTable.Count > 0)
                    {
                        try
                        {
                            Log.Write("Starting Resolver");
                            // Each step has its own try, so a failure in ResolveSymbols is logged
                            // and ResolveExpressions still runs. Both depend on the same
                            // PROCESS_RESOLVE setting.
                            try
                            {
                                if (Configuration.PROCESS_RESOLVE)
                                {
                                    Log.Write("Starting ResolveSymbols");
                                    ResolveSymbols();
                                    Log.Write("Ending ResolveSymbols");
                                }
                            }
                            catch (Exception e)
                            {
                                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                            }
                            try
                            {
                                if (Configuration.PROCESS_RESOLVE)
                                {
                                    Log.Write("Starting ResolveExpressions");
                                    ResolveExpressions();
                                    Log.Write("Ending ResolveExpressions");
                                }
                            }
                            catch (Exception e)
                            {
                                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + e);
                            } 
                        }
                        catch (Exception e)
                        {
                            Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                        finally
                        {                         
                            // Logged even when a resolver step threw.
                            Log.Write("Ending Resolver");
                        }

                    }
                }
                catch (Exception e)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }


            return graph;
        }

        #endregion
    }
}

/*
 * Turns the root of one parsed C# source file into the compile-unit graph. Every call through the
 * one-argument GetGraph fills the same static CompileUnit, so file names, unit names and
 * namespaces from all parsed files build up in one object. Top-level children are sent by token
 * type to the namespace or using node handlers. Any other child is parsed into a
 * "DefaultNamespace", which is reused if the shared unit already holds one. A failing child is
 * logged and skipped, so one bad subtree does not stop the rest of the file.
 */
using System;
using System.IO;

using Belvelio.ParserToDom;
using Belvelio.Dom;
using System.CodeDom;
using static Belvelio.Log;
using static Belvelio.Configuration;


namespace Belvelio.CSParserToDom
{
    public class CSCompileUnit : CSAST, ICompileUnit
    {
        private const int NamespaceTokenType = 63;
        private const int UsingTokenType = 64;

        /// <summary>
        /// Shared by every file parsed through the one-argument GetGraph, so its lists grow with
        /// each file rather than being reset.
        /// </summary>
        public static CompileUnit static_cu = new CompileUnit();
        public static long num_of_methods = 0;

        public CSCompileUnit(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // If none of the three license entries is true, a message box is shown and the process
            // exits with -1 before any parsing happens.
            if (!(bool) Configuration.CxLicense["Audit"] && !(bool) Configuration.CxLicense["Wizard"] && !(bool) Configuration.CxLicense["Console"])
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 21)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                System.Environment.Exit(-1);
            }

            CompileUnit cu = static_cu;
            return this.GetGraph(cu, father);
        }
        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 22)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                System.Environment.Exit(-1);
            }

            try
            {
                // The base pass runs before OpenScope here, unlike the type nodes, so the base
                // handling happens in the caller's scope.
                base.GetGraph(graph, father);
                this.OpenScope(graph);

                Belvelio.Dom.NamespaceDecl defaultNs = null;

                // The file path is added to FileName only when the plugin manager does not report
                // the file.
                if (!Plugin.PluginManager.IsExist(this.FileName))
                    graph.FileName.Add(this.FileName);
                
                // Each file adds its own entry to the shared Name list, with ".cs" removed from
                // the file name; for example "C:\src\Program.cs" adds "Program".
                graph.Name.Add(Path.GetFileName(this.FileName).Replace(".cs",""));

                CSAST t = getFirstChild();
                while (t != null)
                {
                    try
                    {
                        if (t.Type == NamespaceTokenType)
                        {
                            NamespaceDecl ns = (NamespaceDecl) ((CSNamespaceNode) t).GetGraph(graph);
                            graph.Namespaces.Add(ref ns);
                        }
                        else if (t.Type == UsingTokenType)
                        {
                            graph.Imports.Add((Import)((CSUsingNode)t).GetGraph(graph));
                        }
                        else
                        {
                            // The default namespace is created at most once per file, on the first
                            // top-level child that is neither a namespace nor a using.
                            if (defaultNs == null)
                            {
                                defaultNs = new NamespaceDecl();
                                defaultNs.Name = "DefaultNamespace";
                                defaultNs._father = graph;
                                AddDefinition(defaultNs, defaultNs.Name, defaultNs);

                                // find if the DefaultNamespace exists
                                bool isExists = false;
                                // Because the compile unit is shared across files, an earlier file
                                // may already have added "DefaultNamespace"; that instance is then
                                // reused so types from all files gather in one namespace.
                                foreach (NamespaceDecl iNamespace in graph.Namespaces)
                                {
                                    if (iNamespace.Text == "DefaultNamespace")
                                    {
                                        isExists = true;
                                        defaultNs = iNamespace;
                                        break;
                                    }
                                }

                                if (!isExists)
                                    graph.Namespaces.Add(ref defaultNs);
                            }

                            CSTypes.ParseTypesIntoNamespace(t, defaultNs);
                        }
                        
                        // Advancing happens inside the try, so when a child throws, the catch
                        // block is what moves on to the next sibling.
                        t = t.getNextSibling();

                    }
                    catch (Exception e)
                    {
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);

                        try
                        {
                            // This moves past the failing child. If even that throws, t becomes
                            // null and the loop ends.
                            if (t != null)
                            {
                                t = t.getNextSibling();
                            }
                        }
                        catch
                        {
                            t = null;
                        }

                        // When the walk ended on a failure, the shared current scope is reset to
                        // the global scope, so a scope a failing child left open does not stay
                        // current.
                        if (t == null)
                        {
                            CSAST.CurrentScope = GeneralAST.GlobalScope;
                        }
                    }
                }
                this.CloseScope();

                return graph;
            }
            catch (Exception e)
            {
                // An exception outside the per-child handler is logged, and the partly filled
                // graph is returned without CloseScope being called.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }

    }
}

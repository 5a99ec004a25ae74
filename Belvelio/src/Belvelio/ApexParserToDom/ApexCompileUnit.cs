/*
 * Builds up one shared CompileUnit from every Apex file of a run. Each file adds its path and bare
 * name to static_cu and then walks its top-level nodes inside the unit's scope. Namespace nodes
 * become namespaces and using nodes become imports. Type nodes go into a "DefaultNamespace" that
 * is looked up or made once per file. A failing child is logged and skipped, and the unit is
 * returned even when the whole walk fails.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// Turns one parsed Apex file into the CompileUnit that all files of a run share. Packages become
    /// namespaces, imports go on the unit, and types outside any package go into "DefaultNamespace".
    /// </summary>
    public class ApexCompileUnit : ApexAST, ICompileUnit
    {
        /// <summary>
        /// Shared by every ApexCompileUnit, so each file's GetGraph adds to the same unit, and its
        /// FileName and Name lists grow by one per file.
        /// </summary>
        public static CompileUnit static_cu = new CompileUnit();
        /// <summary>
        /// Counts methods and triggers across all files; ApexProject stops taking new files once this
        /// passes MAX_DOM_METHODS_TO_PROCESS.
        /// </summary>
        public static long num_of_methods = 0;
        public static string relativePath;
        public static string containerHash;

        public ApexCompileUnit(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // This runs before anything is built. When none of the three license flags is set, a
            // message box is shown and the process ends with exit code -1.
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }
            CompileUnit graph = static_cu;
            return GetGraph(graph, father);
        }

        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            // The same check, with a different code in the message, guards this overload, which
            // can be called without the one above.
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }
            try
            {
                base.GetGraph(graph, father);
                OpenScope(graph);
                graph.FileName.Add(FileName);
                graph.Name.Add(Path.GetFileNameWithoutExtension(FileName));

                NamespaceDecl DefaultNS = null;
                // DefaultNS is local, so each file starts without it. It is first searched for
                // among the namespaces already in the shared unit, so a later file reuses the one
                // an earlier file made.
                for (ApexAST child = getFirstChild(); child != null; child = child.getNextSibling())
                {
                    try
                    {
                        if (child is ApexNamespaceNode)
                        {
                            NamespaceDecl innerNS = (NamespaceDecl)child.GetGraph(graph);
                            graph.Namespaces.Add(ref innerNS);
                        }
                        else if (child is ApexUsingNode)
                        {
                            graph.Imports.Add((Import)child.GetGraph(graph));
                        }
                        else if (child is ApexTypeNode)
                        {
                            if (DefaultNS == null)
                            {
                                foreach (NamespaceDecl current in graph.Namespaces)
                                {
                                    if (current.Text == "DefaultNamespace")
                                    {
                                        DefaultNS = current;
                                        break;
                                    }
                                }
                                if (DefaultNS == null)
                                {
                                    DefaultNS = new NamespaceDecl();
                                    DefaultNS.Name = "DefaultNamespace";
                                    DefaultNS._father = graph;
                                    // The new namespace is registered while the unit's scope
                                    // (opened above) is current, and only then added to the unit.
                                    AddDefinition(DefaultNS, DefaultNS.Name, DefaultNS);
                                    graph.Namespaces.Add(ref DefaultNS);
                                }
                            }
                            // Each type is converted with the default namespace as both its open
                            // scope and its father, so its definitions land under that namespace.
                            OpenScope(DefaultNS);
                            DefaultNS.Types.Add((TypeDecl)child.GetGraph(DefaultNS));
                            CloseScope();
                        }
                    }
                    catch (Exception excep)
                    {
                        // One failing child is logged and the loop goes on with its next sibling.
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
                    }
                }
                CloseScope();
            }
            catch (Exception excep)
            {
                // The unit is still returned after an outer failure, holding whatever was added
                // before it.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
            }
            return graph;
        }
    }
}

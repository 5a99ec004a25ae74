/*
 * Turns the root of a parsed Ruby file into the CompileUnit graph that every Ruby file shares
 * through static_cu. After a license check, it opens the unit's scope, records the file's name,
 * then finds or creates the DefaultNamespace and parses each top-level class into it. Remaining
 * top-level methods and code go into a per-file class, and then the scopes opened here are closed.
 * Any exception is logged, and the partly filled graph is still returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Plugin;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// Converts the root of a parsed Ruby file. Its classes go into "DefaultNamespace"; its methods and
    /// its other top-level code (as the static constructor) go into a class named after the file, in
    /// the same namespace.
    /// </summary>
    public class RubyCompileUnit : RubyAST, ICompileUnit
    {
        /// <summary>Shared by every file, so all Ruby files merge into one CompileUnit graph.</summary>
        public static CompileUnit static_cu = new CompileUnit();
        public static long num_of_methods = 0;

        public RubyCompileUnit(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // When none of the Audit, Wizard or Console license flags is set, a message box is
            // shown and the process exits; the overload below repeats the same check.
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            return GetGraph(static_cu, father);
        }

        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            try
            {
                base.GetGraph(graph, father);
                OpenScope(graph);
                // The path is added to FileName only when PluginManager.IsExist is false for it,
                // while the bare name without extension is added to Name in every case.
                if (!PluginManager.IsExist(FileName))
                    graph.FileName.Add(FileName);
                string fileName = Path.GetFileNameWithoutExtension(FileName);
                graph.Name.Add(fileName);

                NamespaceDecl ns = null;
                // If several namespaces carry this name, the last one in the list is used.
                foreach (NamespaceDecl n in graph.Namespaces)
                {
                    if (n.Name == "DefaultNamespace")
                        ns = n;
                }
                if (ns == null)
                {
                    ns = new NamespaceDecl();
                    ns._no = ++mno;
                    ns._father = graph;
                    ns.Name = "DefaultNamespace";
                    OpenScope(ns);
                    AddDefinition(ns, ns.Name, ns);
                    graph.Namespaces.Add(ref ns);
                }
                else
                {
                    // A later file reuses the namespace by re-entering its scope, so its classes
                    // are defined beside those of earlier files.
                    CurrentScope = ns.Scope;
                }

                for (RubyAST t = getFirstChild(); t != null; t = t.getNextSibling())
                {
                    try
                    {
                        RubyAST cur = t;
                        // Each top-level node is tried on its own, so one failing class is logged
                        // and its later siblings are still parsed.
                        RubyTypes.ParseTypesIntoNamespace(ref cur, ns, true);
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
                // Dots and dashes become underscores, so a file my-lib.v2.rb gives the name
                // my-lib.v2 and the class my_lib_v2.
                ClassDecl fileClass = CreateFileClass(ns, fileName.Replace(".", "_").Replace("-", "_"));
                GetOutOfClassNonMethods(fileClass, getFirstChild());
                GetOutOfClassMethods(fileClass, getFirstChild());
                CloseScope();
                // Back out of the namespace and the unit, as a compile unit leaves no scope open.
                CurrentScope = ns.Scope;
                CloseScope();
                CloseScope();
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }
    }
}

/*
 * Builds the DOM for one parsed source file by walking the top-level children of its tree and
 * adding them to a CompileUnit. Namespace nodes become nested NamespaceDecl entries and using
 * nodes become imports. Every other top-level node is parsed into a shared "DefaultNamespace",
 * either directly or through a per-file namespace named from fileHashCode. The single-argument
 * overload always targets the static static_cu, so all files processed that way accumulate in one
 * CompileUnit. Scopes are opened and closed in pairs around the walk, and a child that throws is
 * logged and skipped.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;
using ParserAntlr;
using Belvelio.Plugin;
using System.IO;
using CxGeneral;
using System.Windows.Forms;

using System.Reflection;

namespace Belvelio.CPPParserToDom
{
    public class CPPCompileUnit : CPPAST, Belvelio.ParserToDom.ICompileUnit
    {
        /// <summary>
        /// Compared with child.Type to pick out namespace and using nodes among the top-level
        /// children; any other type falls to the default branch.
        /// </summary>
        private const int NAMESPACE_TOKEN = 22;
        private const int USING_TOKEN = 36;

        /// <summary>
        /// Shared by every call to GetGraph(CSharpGraph), so declarations from all files processed
        /// that way are added to this one CompileUnit. CPPProject depends on this and adds the
        /// returned unit to the project only once.
        /// </summary>
        public static CompileUnit static_cu = new CompileUnit();
        /// <summary>
        /// Read by CPPProject.GetGraph, which stops taking further files once this count exceeds
        /// Configuration.MAX_DOM_METHODS_TO_PROCESS; nothing in this class changes it.
        /// </summary>
        public static Int64 num_of_methods = 0;

        public CPPCompileUnit(BaseAST tok)
            : base(tok)
        { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Unless at least one of the Audit, Wizard or Console license entries is set, this
            // shows a stop message and ends the process with exit code -1, so nothing below runs.
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }

            CompileUnit graph = CPPCompileUnit.static_cu;
            return GetGraph(graph, father);
        }

        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            // The same check is repeated here, so callers that use this overload directly are also
            // stopped.
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }

            try
            {
                base.GetGraph(graph, father);

                // Opens the compile unit's scope. The final CloseScope below closes it, after any
                // per-file namespace scope has been closed.
                OpenScope(graph);

                // Found or created lazily on the first child that is neither a namespace nor a
                // using node. Until then, using nodes go to the compile unit's own imports.
                NamespaceDecl DefaultNS = null;


                // Plugin files are parsed like other files, but their names are not added to the
                // unit's FileName list.
                if (!PluginManager.IsExist(FileName))
                    graph.FileName.Add(FileName);

                // Adds the file name without its directory and, when it has a known C extension,
                // without that extension.
                graph.Name.Add(FilesExtensions.removeKnownExtension(Path.GetFileName(FileName), ExtensionType.C));

                CPPAST child = this.getFirstChild();
                // Set once the per-file namespace scope is opened, so that scope is opened at most
                // once per call and closed once after the loop.
                bool namespaceOpened = false;
                while (child != null)
                {

                    try
                    {
                        switch (child.Type)
                        {
                            case NAMESPACE_TOKEN:
                                NamespaceDecl innerNS = (NamespaceDecl)((CPPNamespaceNode)child).GetGraph(graph);
                                graph.Namespaces.Add(ref innerNS);
                                break;
                            case USING_TOKEN:
                                // Imports go to DefaultNS only when it exists and its Name is not
                                // "DefaultNamespace"; otherwise they are attached to the compile
                                // unit itself.
                                if (DefaultNS != null && !DefaultNS.Name.Equals("DefaultNamespace"))
                                    DefaultNS.Imports.Add((Import)((CPPUsingNode)child).GetGraph(graph));
                                else
                                    graph.Imports.Add((Import)((CPPUsingNode)child).GetGraph(graph));

                                break;
                            default:
                                if (DefaultNS == null)
                                {
                                    bool found = false;
                                    // Reuses a "DefaultNamespace" already present in the unit,
                                    // which happens when static_cu was filled by earlier files, so
                                    // those files share one default namespace.
                                    foreach (NamespaceDecl current in graph.Namespaces)
                                        if (current.Text == "DefaultNamespace")
                                        {
                                            found = true;
                                            DefaultNS = current;
                                            break;
                                        }
                                    if (!found)
                                    {
                                        // A new default namespace is parented to the compile unit
                                        // and registered through AddDefinition under its name
                                        // before it is added to the unit.
                                        DefaultNS = new NamespaceDecl();
                                        DefaultNS.Name = "DefaultNamespace";
                                        DefaultNS._father = graph;
                                        AddDefinition(DefaultNS, DefaultNS.Name, DefaultNS);
                                        graph.Namespaces.Add(ref DefaultNS);
                                    }
                                }


                                // nsNum is negative only when CPPProject.ParsingThread marked the
                                // file as the stdio.h or stdint.h plugin. Such a child is parsed
                                // straight into the default namespace, and the sign is flipped
                                // back, so later children of the same file take the else branch.
                                // For example, nsNum -3 sends the first such child to
                                // DefaultNamespace and leaves nsNum at 3.
                                if (nsNum < 0)
                                {
                                    CPPTypes.ParseTypesIntoNamespace(child, DefaultNS);
                                    nsNum = -nsNum;
                                }
                                else
                                {
                                    NamespaceDecl decl = new NamespaceDecl();
                                    // Per-file namespace name that keeps declarations from
                                    // different files apart. If the same fileHashCode is seen
                                    // again, the existing namespace is reused and no new one is
                                    // made.
                                    string hash = "Namespace" + fileHashCode;

                                    bool found = false;
                                    foreach (NamespaceDecl current in DefaultNS.Namespaces)
                                    {
                                        if (current.Text == hash)
                                        {
                                            found = true;
                                            decl = current;
                                            break;
                                        }
                                    }

                                    if (!found)
                                    {
                                        // Only the first newly created per-file namespace opens a
                                        // scope. A second one in the same call is logged and added
                                        // without its own scope.
                                        if (!namespaceOpened)
                                        {
                                            OpenScope(decl);
                                            namespaceOpened = true;
                                        }
                                        else
                                        {
                                            Log.Write(filename + " - Namespace scope issue.");
                                        }

                                        decl.Name = hash;
                                        decl._father = DefaultNS;
                                        AddDefinition(decl, decl.Name, decl);
                                        DefaultNS.Namespaces.Add(ref decl);

                                        // Fills the new namespace's imports from CPPIncludes for
                                        // the current file; this happens only when the namespace
                                        // is first created.
                                        CPPIncludes.AddImports(filename, decl.Imports);
                                    }

                                    CPPTypes.ParseTypesIntoNamespace(child, decl);
                                }
                                break;

                        }
                        child = child.getNextSibling();
                    }
                    catch (System.Exception excep)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);

                        // Advances past the failing child so the walk continues. If even that
                        // throws, child becomes null and the loop ends.
                        try { if (child != null) child = child.getNextSibling(); }
                        catch { child = null; }
                        if (child == null)
                        {
                            //if we are here, parsing of the current file has failed!
                            CurrentScope = GeneralAST.GlobalScope;
                        }
                    }
                }

                // Closes the per-file namespace scope first, then the compile unit's scope opened
                // after base.GetGraph.
                if (namespaceOpened)
                    CloseScope();

                CloseScope();
                return graph;
            }
            catch (System.Exception excep)
            {
                // On an outer failure, the partly filled graph is still returned.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
            }
            return graph;
        }
    }
}

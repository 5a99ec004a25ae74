/*
 * Builds a Dom compile unit from the root of an Objective-C parse tree. IMPORT children become
 * Import entries through ObjectiveCUsingNode, and every other child except ANNOTATIONS is parsed
 * into one namespace named "DefaultNamespace". The parameterless overload always fills the static
 * shared unit, so names, file names and namespaces from successive files pile up in the same
 * graph. Both overloads end the process when no license flag is set. A failing child is logged and
 * parsing moves on to its next sibling.
 */
namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCCompileUnit : ObjectiveCAST, Belvelio.ParserToDom.ICompileUnit, Belvelio.ParserToDom.IAST
    {
        /// <summary>
        /// Shared by every instance: GetGraph(father) always passes this same object, so later
        /// files add to what earlier files put here.
        /// </summary>
        public static Belvelio.Dom.CompileUnit static_cu = new Belvelio.Dom.CompileUnit();
        public static long num_of_methods = 0;

        public ObjectiveCCompileUnit(antlr.BaseAST tok) : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // If none of the "Audit", "Wizard" or "Console" entries is true, a message box is
            // shown and the process exits with code -1 before any graph is built.
            if (!((bool)Configuration.CxLicense["Audit"]) && !((bool)Configuration.CxLicense["Wizard"]) && !((bool)Configuration.CxLicense["Console"]))
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Environment.Exit(-1);
            }
            Belvelio.Dom.CompileUnit graph = static_cu;
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.CompileUnit GetGraph(Belvelio.Dom.CompileUnit graph, Belvelio.Dom.CSharpGraph father)
        {
            if (!((bool)Configuration.CxLicense["Audit"]) && !((bool)Configuration.CxLicense["Wizard"]) && !((bool)Configuration.CxLicense["Console"]))
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Environment.Exit(-1);
            }
            try
            {
                base.GetGraph(graph, father);
                OpenScope(graph);
                Belvelio.Dom.NamespaceDecl ns = null;
                // The file name is added only when PluginManager.IsExist returns false for it; the
                // Name entry below is added either way.
                if (!Belvelio.Plugin.PluginManager.IsExist(FileName))
                {
                    graph.FileName.Add(FileName);
                }
                // Example: "Main.m" becomes "Main_m".
                graph.Name.Add(System.IO.Path.GetFileName(FileName).Replace(".", "_")); //remove the Dot char (translated to _) as it affects the AssemblyQualifiedName
                ObjectiveCAST child = getFirstChild();
                while (child != null)
                {
                    try
                    {
                        // ANNOTATIONS children are skipped entirely.
                        if (child.Type != ObjectiveCTokenTypes.ANNOTATIONS)
                        {
                            if (child.Type == ObjectiveCTokenTypes.IMPORT)
                            {
                                // Imports that come before the first non-import child go on the
                                // compile unit itself. Once the default namespace exists, later
                                // imports go on it instead.
                                if (ns != null)
                                    ns.Imports.Add((Belvelio.Dom.Import)((ObjectiveCUsingNode)child).GetGraph(graph));
                                else
                                    graph.Imports.Add((Belvelio.Dom.Import)((ObjectiveCUsingNode)child).GetGraph(graph));
                            }
                            else
                            {
                                // The namespace is created once per call. Existing namespaces are
                                // searched by Text so that repeated calls on the shared static
                                // unit reuse one "DefaultNamespace" and don't add a duplicate.
                                if (ns == null)
                                {
                                    ns = new Belvelio.Dom.NamespaceDecl();
                                    ns.Name = "DefaultNamespace";
                                    ns._father = graph;
                                    bool isExist = false;
                                    foreach (Belvelio.Dom.NamespaceDecl setns in graph.Namespaces)
                                    {
                                        if (setns.Text == "DefaultNamespace")
                                        {
                                            isExist = true;
                                            ns = setns;
                                            break;
                                        }
                                    }
                                    if (!isExist)
                                        graph.Namespaces.Add(ref ns);
                                }
                                ObjectiveCTypes.ParseTypesIntoNamespace(child, ns);
                            }
                        }
                        child = child.getNextSibling();
                    }
                    catch (System.Exception e)
                    {
                        // The loop still advances after a failure. If getting the next sibling
                        // also fails, or there is none, the scope is reset to the global scope,
                        // and the loop ends because child is null.
                        Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                        try
                        {
                            child = child.getNextSibling();
                        }
                        catch
                        {
                            child = null;
                        }
                        if (child == null)
                        {
                            CurrentScope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
                        }
                    }
                }
                CloseScope();
                return graph;
            }
            catch (System.Exception e)
            {
                // An exception here skips CloseScope, and the partly filled graph is still
                // returned.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }
    }
}

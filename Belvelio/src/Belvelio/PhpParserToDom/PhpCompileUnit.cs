/*
 * Converts one parsed PHP file into the CompileUnit graph that all files share. After a license
 * check, it finds or creates the "DefaultNamespace" namespace and builds every type node into it.
 * The remaining top-level nodes go into a class named after the file: function nodes become its
 * methods, and every other node is appended, in source order, to a single "Main" method that is
 * created on first need. A failure on one child is logged and skipped, so one bad node does not
 * stop the rest of the file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Plugin;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Converts the root of a parsed PHP file. Classes and interfaces go into "DefaultNamespace"; the
    /// file's functions and its top-level statements (as the method "Main") go into a class named
    /// after the file, in the same namespace.
    /// </summary>
    public class PhpCompileUnit : PhpAST, ICompileUnit
    {
        /// <summary>Shared by every file, so all PHP files merge into one CompileUnit graph.</summary>
        public static CompileUnit static_cu = new CompileUnit();
        public static long num_of_methods = 0;

        public PhpCompileUnit(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// Always passes the shared static_cu rather than a new unit, so each file adds its
        /// namespace content to the same graph.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            // The process ends with exit code -1, after a message box, unless at least one of the
            // "Audit", "Wizard" and "Console" license flags is true. The second overload repeats
            // the check, so calling it directly does not bypass it.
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
                // Files that PluginManager.IsExist reports are left out of FileName, although
                // their name is still added to Name below.
                if (!PluginManager.IsExist(FileName))
                    graph.FileName.Add(FileName);
                string fileName = Path.GetFileNameWithoutExtension(FileName);
                graph.Name.Add(fileName);

                NamespaceDecl ns = null;
                // Names are compared exactly and the loop does not stop at a match, so if there
                // are several matches the last one is used.
                foreach (NamespaceDecl n in graph.Namespaces)
                {
                    if (n.Name == "DefaultNamespace")
                        ns = n;
                }
                // The namespace is created and its scope opened only when the unit does not hold
                // it yet. Later files re-enter the existing scope by assignment instead of opening
                // a new one.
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
                    CurrentScope = ns.Scope;
                }

                // Types first, then the file class, so the types are not built inside its scope.
                for (PhpAST t = getFirstChild(); t != null; t = t.getNextSibling())
                {
                    try
                    {
                        if (t is PhpTypeNode)
                            ns.Types.Add((TypeDecl)t.GetGraph(ns));
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                }
                // The file class is built by hand rather than through PhpClassNode, so "self"
                // handling and base-class processing do not apply to it.
                ClassDecl fileClass = new ClassDecl();
                fileClass._no = ++mno;
                fileClass._father = ns;
                fileClass.LinePragma = LinePragma;
                // For example, "my-page.inc.php" becomes "my-page.inc" without its extension, and
                // then the class name "my_page_inc".
                fileClass.Name = fileName.Replace(".", "_").Replace("-", "_");
                fileClass.TypeAttributes = TypeModifiers.Class;
                fileClass.Attributes = Modifiers.Public;
                fileClass.Members._father = fileClass;
                OpenScope(fileClass);
                // Main stays null until the first node that is neither a type nor a function. A
                // file holding only classes and functions therefore gets no Main.
                MethodDecl main = null;
                for (PhpAST t = getFirstChild(); t != null; t = t.getNextSibling())
                {
                    try
                    {
                        // Types were already built in the first pass, so they are skipped here.
                        if (t is PhpTypeNode)
                            continue;
                        if (t is PhpMethodNode)
                        {
                            fileClass.Members.Add((MethodDecl)t.GetGraph(fileClass.Members));
                            continue;
                        }
                        if (main == null)
                        {
                            main = new MethodDecl();
                            main._no = ++mno;
                            main._father = fileClass.Members;
                            main.LinePragma = t.LinePragma;
                            main.Name = "Main";
                            main.Attributes = Modifiers.Public | Modifiers.Static;
                            main.Statements._father = main;
                            // Main's scope is opened only long enough to register its definition.
                            // Its statements are added later by setting CurrentScope to
                            // main.Scope.
                            OpenScope(main);
                            AddDefinition(main, main.Name, null);
                            CloseScope();
                            fileClass.Members.Add(main);
                        }
                        CurrentScope = main.Scope;
                        if (t is PhpStatements)
                        {
                            ((PhpStatements)t).GetGraph(main.Statements, main);
                        }
                        else
                        {
                            // A node that is neither a statement nor a statement list is wrapped
                            // as an expression statement over the same token. A null result from
                            // ParseStatement is dropped.
                            Statement stmt = PhpStatement.ParseStatement(t is PhpStatement ? (PhpStatement)t : new PhpExprStmt(t._tok), main.Statements);
                            if (stmt != null)
                                main.Statements.Add(stmt);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
                    }
                    // The scope is reset after every node, including one that threw, so the next
                    // node starts in the file class scope again.
                    CurrentScope = fileClass.Scope;
                }
                AddDefinition(fileClass, fileClass.Name, fileClass);
                CloseScope();
                // A file class with no members is not added to the namespace, even though its
                // definition was registered just above.
                if (fileClass.Members.Count > 0)
                    ns.Types.Add(fileClass);
                // Back out of the namespace and the unit, as a compile unit leaves no scope open.
                CurrentScope = ns.Scope;
                CloseScope();
                CloseScope();
            }
            catch (Exception e)
            {
                // Any other failure is logged, and the unit is returned as far as it was built.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            return graph;
        }
    }
}

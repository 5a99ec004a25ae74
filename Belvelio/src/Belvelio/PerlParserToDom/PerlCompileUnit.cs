/*
 * Builds the DOM graph for one Perl source file inside a compile unit that every file shares,
 * after a license check that can end the process. GetGraph opens the compile-unit scope, reuses or
 * creates the shared default namespace, and creates a per-file namespace for files outside
 * app\models. It then walks the file's top-level nodes several times from the same first node:
 * imports and types, then code outside any class and methods outside any class, both placed in a
 * generated file class. Scopes are closed at the end to match the ones opened, and any exception
 * is logged rather than thrown.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Plugin;
using antlr;
using System.Reflection;
using System.IO;
using GARVILIO.CSharp.SymbolTable;
using System.Windows.Forms;

namespace Belvelio.PerlParserToDom
{
    public class PerlCompileUnit : PerlAST, ICompileUnit
    {
        /// <summary>
        /// One CompileUnit is shared by every instance, so each file's namespaces, names and file
        /// names accumulate in the same graph.
        /// </summary>
        public static CompileUnit static_cu = new CompileUnit();
        public static Int64 num_of_methods = 0;

        public PerlCompileUnit(BaseAST tok)
            : base(tok)
        { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CompileUnit graph = static_cu;

            // Unless at least one of the Audit, Wizard or Console license flags is true, a message
            // box is shown and the process exits with code -1; the same check runs again in the
            // overload below.
            if (!(bool)Configuration.CxLicense["Audit"])
            {
                if (!(bool)Configuration.CxLicense["Wizard"])
                {
                    if (!(bool)Configuration.CxLicense["Console"])
                    {
                        MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Environment.Exit(-1);
                    }
                }
            }
            return GetGraph(graph, father);
        }

        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            if (!(bool)Configuration.CxLicense["Audit"])
            {
                if (!(bool)Configuration.CxLicense["Wizard"])
                {
                    if (!(bool)Configuration.CxLicense["Console"])
                    {
                        MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Environment.Exit(-1);
                    }
                }
            }
            try
            {
                base.GetGraph(graph, father);

                OpenScope(graph);

                NamespaceDecl defaultNamespace = null;

                if (!PluginManager.IsExist(FileName))
                {
                    graph.FileName.Add(FileName);
                }
                graph.Name.Add(Path.GetFileNameWithoutExtension(FileName));

                // Dots and hyphens become underscores, for example "my-file.v2.pl" gives
                // "my_file_v2", which is then used in the generated namespace name.
                string _fileName = Path.GetFileNameWithoutExtension(FileName).Replace(".", "_").Replace("-", "_");

                PerlAST t = getFirstChild();

                // Each pass below starts again from this first top-level node, so every walk sees
                // the whole file.
                PerlAST copyT = t;

                defaultNamespace = SetDefaultNamespace(graph);

                NamespaceDecl ns = CreateFileNamespace(defaultNamespace, FileName, _fileName);

                t = copyT;

                GetTypesAndImports(graph, defaultNamespace, ns, t);

                string TableName = _fileName;
                // This test is case-sensitive, unlike the lower-cased models test; view files key
                // their file class by the full path instead of by the cleaned name.
                if (FileName.Contains("\\app\\views\\"))
                {
                    TableName = FileName;
                }

                TypeDecl cd = CreateFileClass(ns, TableName);

                t = copyT;

                GetOutOfClassNonMethods(cd, t);
            
                t = copyT;

                GetOutOfClassMethods(cd, t);

                if (PerlAST.vars != null && PerlAST.vars.Count > 0)
                {
                    foreach (PerlAST.SingleVar decl in PerlAST.vars)
                    {
                        if (decl.method != null)
                        {
                            Log.Write("tested method variable in " + decl.method.LinePragma);
                        }
                        else if (decl.cls != null)
                        {
                            Log.Write("tested class variable " + decl.decl.Definition.Name + " in " + decl.cls.LinePragma);
                        }
                    }
                }

                CloseScope();
                
                // The file namespace scope is opened only for files outside app\models, so this
                // CloseScope is skipped for model files to keep opens and closes paired.
                if (!FileName.ToLower().Contains("\\app\\models\\"))
                {
                    CloseScope();
                }
                CloseScope();

                return graph;
            }
            catch (Exception ex)
            {
                // Errors are logged and the same shared graph is returned, possibly only partly
                // built.
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return graph;
        }

        private void GetTypesAndImports(CompileUnit graph, NamespaceDecl dns, NamespaceDecl fileNamespace, PerlAST tok)
        {
            // On an exception CatchToken chooses the next token, so a bad node does not stop the
            // walk; only IMPORT adds imports and only NAMESPACE adds types.
            while (tok != null)
            {
                try
                {
                    if (tok.Type == PerlTokenTypes.IMPORT)
                    {
                        AddImport(fileNamespace, tok);
                    }
                    else if (tok.Type == PerlTokenTypes.NAMESPACE)
                    {
                        AddTypesToNamespace(dns, fileNamespace, tok);
                    }

                    tok = tok.getNextSibling();
                }
                catch (Exception ex)
                {
                    string location = MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + " (types and imports): ";

                    tok = CatchToken(tok, ex, location);	
                }
            }	
        }

        /// <summary>
        /// Reuses the namespace named DEFAULT_NAMESPACE if the shared compile unit already holds
        /// one, so all files share a single default namespace; otherwise creates, defines and adds
        /// it. On an exception the result may be null.
        /// </summary>
        private NamespaceDecl SetDefaultNamespace(CompileUnit graph)
        {
            NamespaceDecl ns = null;
            try
            {
                bool defaultNsExists = false;

                foreach (NamespaceDecl existing_ns in graph.Namespaces)
                {
                    if (existing_ns.Text == PerlConst.DEFAULT_NAMESPACE)
                    {
                        defaultNsExists = true;
                        ns = existing_ns;
                        break;
                    }
                }

                if(!defaultNsExists)
                {
                    ns = new NamespaceDecl();                    
                    ns.Name = PerlConst.DEFAULT_NAMESPACE;
                    ns._father = graph;
                    AddDefinition(ns, ns.Name, ns);
                    graph.Namespaces.Add(ref ns);
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
            }
            return ns;
        }

        private void AddTypesToNamespace(NamespaceDecl dns, NamespaceDecl fileNamespace, PerlAST tok)
        {
            // A negative nsNum sends this token's types into the default namespace and flips the
            // sign: with nsNum at -3 the first call uses the default namespace and sets it to 3,
            // and later calls use the file namespace; zero counts as non-negative.
            if (PerlAST.nsNum < 0)
            {
                PerlTypes.ParseTypesIntoNamespace(ref tok, dns, true);
                PerlAST.nsNum = (-1) * PerlAST.nsNum;
            }
            else
            {
                PerlTypes.ParseTypesIntoNamespace(ref tok, fileNamespace, true);
            }
        }

        private NamespaceDecl CreateFileNamespace(NamespaceDecl dns, string fileName, string cleanFileName)
        {
            NamespaceDecl ns = new NamespaceDecl(); 
            string name;

            // Model files get no namespace of their own: the default namespace is returned
            // unchanged, with no scope opened and no definition added.
            if (fileName.ToLower().Contains("\\app\\models\\"))
            {
                ns = dns;
                return ns;
            }
            else
            {
                string clearRelativeName = CxGeneral.FileHelper.GetRelativeFileNameHash(relativeProjectPath, PerlAST.filename);

                // The name joins the cleaned file name with the value from
                // GetRelativeFileNameHash, for example "my_file" with value H gives
                // "Namespace_my_file_H".
                name = "Namespace_" + cleanFileName + "_" + clearRelativeName;

                // Only the first namespace name for a file path is recorded; a repeated path is
                // logged and keeps its earlier entry.
                if (PerlAST.namespaceLocations.Contains(fileName))
                {
                    Log.Write("tested Perl namespace - multiple filename: " + fileName);
                }
                else
                {
                    PerlAST.namespaceLocations.Add(fileName, name);
                }

                dns.Namespaces.Add(ref ns);
                // The scope is opened before AddDefinition so that the namespace's definition is
                // filed in the scope that was current before this namespace.
                OpenScope(ns);
            }
            ns.Name = name;
            ns._father = dns;

            LinePragma lp = new LinePragma(ns.LinePragma);
            lp.FileName = fileName;
            lp.Line = 1;
            lp.Column = 1000;
            ns.LinePragma = lp;

            AddDefinition(ns, ns.Name, ns);
            return ns;
        }

        private static void AddImport(NamespaceDecl ns, PerlAST tok)
        {
            // The cast holds because GetTypesAndImports calls this only for IMPORT tokens, which
            // Factory wraps as PerlUsingNode.
            Import importDecl = (Import)((PerlUsingNode)tok).GetGraph(ns);
            
            string imp = tok.getText().ToLower();

            ns.Imports.Add(importDecl);            
        }
    }
}

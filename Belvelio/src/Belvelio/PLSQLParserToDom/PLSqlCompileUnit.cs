/*
 * Builds the DOM CompileUnit for one parsed PL/SQL file, behind a license check in each GetGraph
 * overload. GetGraph(father) always builds into the static static_cu, so successive files add to
 * one shared graph. The build records the file's path and name, then gets or creates the default
 * namespace and creates a per-file namespace. It then makes separate passes over the top-level
 * siblings for types and imports, file-level non-methods and methods. Static PLSqlAST state such
 * as viewFolders, namespaceLocations, nsNum and vars is shared across files and is read or changed
 * along the way.
 */
using System;
using antlr;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.Common;
using Belvelio.ParserToDom;
using CxGeneral;

namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlCompileUnit : PLSqlAST, ICompileUnit
    {
        /// <summary>
        /// One object for all instances; because GetGraph(father) always passes it on, every file's
        /// declarations accumulate here.
        /// </summary>
        public static CompileUnit static_cu = new CompileUnit();
        public static long num_of_methods = 0;

        public PLSqlCompileUnit(antlr.BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Continues only if at least one of the Audit, Wizard or Console license flags is true;
        /// otherwise it shows an error dialog and ends the process with exit code -1.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            if (!((bool)Configuration.CxLicense["Audit"] || (bool)Configuration.CxLicense["Wizard"] || (bool)Configuration.CxLicense["Console"]))
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 27)",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Environment.Exit(-1);
            }
            CompileUnit graph = static_cu;
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Runs the same license check, then fills graph; any exception is logged with module and
        /// method name and the graph is returned as built so far.
        /// </summary>
        public CompileUnit GetGraph(CompileUnit graph, CSharpGraph father)
        {
            if (!((bool)Configuration.CxLicense["Audit"] || (bool)Configuration.CxLicense["Wizard"] || (bool)Configuration.CxLicense["Console"]))
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 28)",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Environment.Exit(-1);
            }
            try
            {
                base.GetGraph(graph, father);
                // Paired with CloseScope at the end of the try, so definitions made by the passes
                // below are added inside this unit's scope.
                OpenScope(graph);

                NamespaceDecl globalNamespace = null;
                if (!Plugin.PluginManager.IsExist(this.FileName))
                {
                    graph.FileName.Add(this.FileName);
                }
                graph.Name.Add(System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(FileName)));

                // Dots and dashes become underscores, e.g. 'my-pkg.body.sql' gives 'my-pkg.body'
                // and then 'my_pkg_body'.
                string cleanFileName = System.IO.Path.GetFileNameWithoutExtension(FileName).Replace(".", "_").Replace("-", "_");
                PLSqlAST firstChild = this.getFirstChild();
                PLSqlAST astIter = firstChild;

                globalNamespace = SetDefaultNamespace(graph);

                NamespaceDecl fileNamespace = CreateFileNamespace(globalNamespace, this.FileName, cleanFileName);

                // Every pass walks the siblings from the start, so the iterator is reset to the
                // first child before each one.
                astIter = firstChild;

                GetTypesAndImports(graph, globalNamespace, fileNamespace, astIter);

                // create class to hold file-level non-method members
                string fileClassName = cleanFileName;

                Belvelio.Dom.ClassDecl fileClass = CreateFileClass(fileNamespace, fileClassName);

                astIter = firstChild;
                GetOutOfClassNonMethods(fileClass, astIter);

                astIter = firstChild;
                GetOutOfClassMethods(fileClass, astIter);

                // The loop runs only when vars exists and has entries.
                if (PLSqlAST.vars != null && PLSqlAST.vars.Count > 0)
                {
                    foreach (PLSqlAST.SingleVar m in vars)
                    {
                        if (m.method != null)
                        {
                            Log.Write("tested method variable in " + m.method.LinePragma);
                        }
                        else if (m.cls != null)
                        {
                            Log.Write("tested class variable " + m.decl.Definition.Name + " in " + m.cls.LinePragma);
                        }
                    }
                }

                CloseScope();
                return graph;
            }
            catch (Exception e)
            {
                Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
            }

            return graph;
        }
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so GetCurrentMethod in the catch
        /// reports its name. The loop steps through siblings until none are left; when stepping
        /// throws, CatchToken receives the token, exception and log prefix and returns the token to
        /// continue from.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void GetTypesAndImports(CompileUnit graph, NamespaceDecl dns, NamespaceDecl fileNamespace, PLSqlAST tok)
        {
            while (tok != null)
            {
                try
                {
                    tok = tok.getNextSibling();
                }
                catch (Exception e)
                {
                    string prefix = MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + " (types and imports): ";
                    tok = CatchToken(tok, e, prefix);
                }
            }
        }

        /// <summary>
        /// Returns the first namespace in graph.Namespaces whose Text equals DEFAULT_NAMESPACE;
        /// otherwise creates one with that name, fathers it to graph, registers it with
        /// AddDefinition and adds it. After a logged exception it returns whatever was assigned,
        /// possibly null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private NamespaceDecl SetDefaultNamespace(CompileUnit graph)
        {
            NamespaceDecl globalNamespace = null;
            try
            {

                bool foundGlobal = false;
                foreach (NamespaceDecl ns in graph.Namespaces)
                {
                    if (ns.Text == PLSqlConst.DEFAULT_NAMESPACE)
                    {
                        foundGlobal = true;
                        globalNamespace = ns;
                        break;
                    }
                }
                if (!foundGlobal)
                {
                    globalNamespace = new NamespaceDecl();
                    globalNamespace.Name = PLSqlConst.DEFAULT_NAMESPACE;
                    globalNamespace._father = graph;
                    AddDefinition(globalNamespace, globalNamespace.Name, globalNamespace);
                    graph.Namespaces.Add(ref globalNamespace);
                }
            }
            catch (Exception e)
            {
                Log.Write(MethodInfo.GetCurrentMethod().Module + "->" + MethodInfo.GetCurrentMethod().Name + ": " + e);
            }
            return globalNamespace;
        }

        private NamespaceDecl CreateFileNamespace(NamespaceDecl dns, string fileName, string cleanFileName)
        {
            NamespaceDecl fileNamespace = new NamespaceDecl();
            if (fileName.ToLower().Contains(@"\app\models\"))
            {
                fileNamespace = dns;
            }
            else
            {
                string fileNameHash = CxGeneral.FileHelper.GetRelativeFileNameHash(this.relativeProjectPath, filename);
                string namespaceName = "Namespace_" + cleanFileName + "_" + fileNameHash;
                bool foundNS = false;
                if ((fileName.ToLower().EndsWith(".erb") || fileName.ToLower().EndsWith(".rhtml")) && fileName.ToLower().Contains(@"\app\views\"))
                {
                    string fileDirName = System.IO.Path.GetDirectoryName(fileName);
                    foreach (string key in PLSqlAST.viewFolders.Keys)
                    {
                        if (fileDirName.StartsWith(key))
                        {
                            int val = int.Parse(PLSqlAST.viewFolders[key].ToString());
                            string controllerName = key.Substring(key.LastIndexOf('\\') + 1);
                            controllerName += "_controller";
                            namespaceName = "Namespace_" + controllerName + "_" + val;
                            PLSqlAST.nsNum--;
                            break;
                        }
                    }
                    //check if the namespace already exists
                    foreach (NamespaceDecl ns in dns.Namespaces)
                    {
                        if (ns.Name == namespaceName)
                        {
                            fileNamespace = ns;
                            foundNS = true;
                            break;
                        }
                    }
                }
                else
                {

                    // The path-to-name entry is recorded once; a repeated path is only logged.
                    if (PLSqlAST.namespaceLocations.Contains(fileName))
                    {
                        Log.Write("tested Perl namespace - multiple filename: " + fileName);
                    }
                    else
                    {
                        PLSqlAST.namespaceLocations.Add(fileName, namespaceName);
                    }
                    dns.Namespaces.Add(ref fileNamespace);
                }
                OpenScope(fileNamespace);
                if (!foundNS)
                {
                    fileNamespace.Name = namespaceName;
                    fileNamespace._father = dns;
                    LinePragma tmpLP = new LinePragma(fileNamespace.LinePragma);
                    tmpLP.FileName = fileName;
                    tmpLP.Line = 1;
                    tmpLP.Column = 1000;
                    fileNamespace.LinePragma = tmpLP;

                    AddDefinition(fileNamespace, fileNamespace.Name, fileNamespace);
                }
            }
            return fileNamespace;
        }

        /// <summary>
        /// A negative nsNum sends the parsed types to dns and flips its sign, e.g. -2 becomes 2;
        /// zero or positive sends them to fileNamespace. Parsing runs with checkEmptyClass set.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void AddTypesToNamespace(NamespaceDecl dns, NamespaceDecl fileNamespace, PLSqlAST tok)
        {
            if (PLSqlAST.nsNum < 0)
            {
                PLSqlTypes.ParseTypesIntoNamespace(ref tok, dns, true);
                PLSqlAST.nsNum = -PLSqlAST.nsNum;
            }
            else
            {
                PLSqlTypes.ParseTypesIntoNamespace(ref tok, fileNamespace, true);
            }
        }

        /// <summary>
        /// tok must be a PLSqlUsingNode or the cast throws; the Import is built with ns as father
        /// and appended to ns.Imports.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static void AddImport(NamespaceDecl ns, PLSqlAST tok)
        {
            Import import = (Import)((PLSqlUsingNode)tok).GetGraph(ns);
            tok.getText().ToLower();
            ns.Imports.Add(import);
        }
    }
}

/*
 * Reads one or more file names as a solution, builds a graph node for it, and resets the static
 * parsing state shared across runs. The constructors store the file names. GetGraph checks three
 * license flags, then passes a new Solution node to the two-argument GetGraph overload.
 * ClearTables empties symbol tables, scopes, counters and plugin state, using ClearScope to walk
 * the scope tree. GetProjectsFiles reads a solution text file and collects a path for each Project
 * line.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.VBParserToDom
{
    /// <summary>
    /// Represents a VB solution, the logical 
    /// hierarchical component of the .Net Framework.
    /// </summary>
    public class VBSolution : VBAST, ISolution
    {
        /// <summary>
        /// Holds the file names given to a constructor; the single-name constructor wraps its name
        /// in a one-element array, while the array constructor keeps the caller's array reference.
        /// </summary>
        protected string[] p_filenames;
        //----------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="filename"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VBSolution(string filename)
        {
            FileName = filename;

            p_filenames = new string[1];
            p_filenames[0] = filename;
        }

        //----------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="filenames"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VBSolution(string[] filenames)
        {
            // An empty array leaves FileName unassigned here, and p_filenames then holds the empty
            // array.
            if (filenames.Length > 0)
            {
                FileName = filenames[0];
            }
            p_filenames = filenames;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            // The exit path runs only when all three flags are false; any one of them being true
            // lets the graph be built.
            if (!(Boolean)Configuration.CxLicense["Audit"] &&
                !(Boolean)Configuration.CxLicense["Wizard"] &&
                !(Boolean)Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // The process ends with code -1 once the dialog is dismissed, so no graph is
                // returned on this path.
                System.Environment.Exit(-1);
            }
            Solution solution = new Solution();
            return GetGraph((IGraph)solution, father);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearScope(Scope s)
        {
            try
            {
                // Besides a null argument, this also ends the recursion when a child list contains
                // a null entry.
                if (s == null)
                {
                    return;
                }
                // A null or empty child list skips the recursion, but the code below still calls Clear
                // on ChildScopes, so a null list throws there and the catch below logs it.
                if (s.ChildScopes != null && s.ChildScopes.Count > 0)
                {
                    // Children are cleared depth-first; this scope's own list is cleared only
                    // after the loop, so the collection is not changed while it is being
                    // enumerated.
                    foreach(Scope sc in s.ChildScopes)
                        ClearScope(sc);
                }
                {
                    // Only these three scope kinds have a Definition and an Imports or Parameters
                    // list reset; any other scope gets only the generic clearing below.
                    if (s is NamespaceScope)
                    {
                        NamespaceScope sco = s as NamespaceScope;
                        sco.Definition = null;
                        sco.Imports.Clear();
                    }
                    else if (s is TypeScope)
                    {
                        TypeScope sco = s as TypeScope;
                        sco.Definition = null;
                        sco.Imports.Clear();
                    }
                    else if (s is MemberScope)
                    {
                        MemberScope sco = s as MemberScope;
                        sco.Definition = null;
                        sco.Parameters.Clear();
                    }
                    s.ChildScopes.Clear();
                    s.DefinitionTable.Clear();
                    s = null;
                    }
              
             
            }
            catch (Exception e)
            {
                // Any exception is logged with the module and method name and then swallowed, so a
                // parent's loop goes on to the next sibling.
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }

        //----------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearTables()
        {
            // The work is split into separate try blocks, so a failure in one stage is logged and
            // the later stages still run.
            try
            {
                try
                {
                    Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
                    VBCompileUnit.num_of_methods = 0;
                    try
                    {
                        // This reset has its own try, so a failure here does not skip the scope
                        // clearing that follows.
                        Definition.fullNameCnt = 0;
                    }
                    catch (Exception e) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }

                    if (Belvelio.ParserToDom.GeneralAST.GlobalScope != null)
                    {
                        if (Belvelio.ParserToDom.GeneralAST.GlobalScope.EnclosingScope != null)
                        {
                            Belvelio.ParserToDom.GeneralAST.GlobalScope.EnclosingScope.DefinitionTable.Clear();
                        }
                        // ClearScope catches its own errors, so the two clears after it still
                        // empty the global scope's table and child list even if the walk stopped
                        // partway.
                        ClearScope(Belvelio.ParserToDom.GeneralAST.GlobalScope);
                        Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Clear();
                        Belvelio.ParserToDom.GeneralAST.GlobalScope.ChildScopes.Clear();

                    }
                    Belvelio.ParserToDom.GeneralAST.GlobalSymbols.Clear();
                    
                    // CurrentScope is set to null so that the next parse does not start inside a
                    // scope left over from this one.
                    if (CurrentScope != null)
                    {
                        CurrentScope.DefinitionTable.Clear();
                        CurrentScope.ChildScopes.Clear();
                        // The enclosing scope's table is cleared only when there is an enclosing
                        // scope; the global scope has none.
                        if (CurrentScope.EnclosingScope != null)
                            CurrentScope.EnclosingScope.DefinitionTable.Clear();
                        CurrentScope = null; 
                    }

                    // This has to run before currentCompileUnit is set to null in the third stage;
                    // with that order reversed, ScopeTable would never be cleared.
                    if (currentCompileUnit != null)
                    {
                        ScopeTable.Clear();
                    }

                }
                catch (Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    VBAST.SymbolTable.Clear();
                    Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
                    rootExprs.Clear();
                }
                catch (Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

                try
                {
                    VBAST.currentCompileUnit = null;

                    // Replacement objects are created only when the firstLoad flags are false; on
                    // a first load the existing instances are kept.
                    if (!VBAST.firstLoad)
                    {
                        VBCompileUnit.static_cu = new CompileUnit();
                    }

                    if (!Belvelio.ParserToDom.GeneralAST.firstLoad)
                    {
                        GARVILIO.CSharp.SymbolTable.BuiltInDefinition.SbyteDecl = new StructDecl();
                    }

                }
                catch (Exception e)
                {
                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                }

                // This call is outside the inner try blocks, so an exception here is handled by
                // the outer catch.
                Belvelio.Plugin.PluginManager.Clear();
            }
            catch (Exception e)
            {
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }

        //----------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList GetProjectsFiles(string fileName)
        {
            // The returned list holds path strings and stays empty if the file cannot be read or
            // has no matching lines.
            ArrayList projectsFiles = new ArrayList();

            try
            {
                string line = string.Empty;

                Regex r;
                Match mR;
                // For example, "C:\Src\App.sln" gives dir "C:\Src" and path "C:\Src\"; a bare file
                // name gives an empty path, so the project paths stay relative.
                String dir = System.IO.Path.GetDirectoryName(fileName).Trim();
                String path = (dir.Length > 0) ? (dir + "\\") : string.Empty;
                using (StreamReader sr = new StreamReader(fileName, Configuration.CxEncoding))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        try
                        {
                            // Matches lines that start with Project(" followed by braces holding
                            // only uppercase hex digits and hyphens, then ") = ; lowercase hex
                            // digits do not match.
                            r = new Regex("^Project\\(\"\\{(([0-9A-F])|-)*\\}\"\\) = ");
                            mR = r.Match(line);
                            if (mR.Success)
                            {
                                // The second comma-separated field is the project path; a matching
                                // line with no comma makes splitted[1] throw, and the per-line
                                // catch logs it before the loop moves to the next line.
                                string[] splitted = line.Split(',');

                                splitted[1] = splitted[1].Replace("\"", "").Trim();

                                try
                                {
                                    // For local web project addresses ending in .project, only the
                                    // text after the last slash is kept, so a value ending in
                                    // /Site/Web.project becomes Web.project.
                                    if (splitted[1].Contains("http://localhost") && splitted[1].EndsWith(".project"))
                                    {
                                        int indx = splitted[1].LastIndexOf("/");
                                        splitted[1] = splitted[1].Substring(indx + 1);

                                    }
                                    else if (splitted[1].Contains("http://127.0.0.") && splitted[1].EndsWith(".project"))
                                    {
                                        int indx = splitted[1].LastIndexOf("/");
                                        splitted[1] = splitted[1].Substring(indx + 1);
                                    }
                                }
                                catch 
                                {
                                }


                                // The solution's directory is prepended, so "App\App.vbproj" next
                                // to "C:\Src\App.sln" becomes "C:\Src\App\App.vbproj".
                                projectsFiles.Add(path + splitted[1].Replace("\"", "").Trim());


                            }
                        }
                        catch (Exception e) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }
                    }
                }
            }
            catch (Exception e) { Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }

            return projectsFiles;
        }
    }        
}

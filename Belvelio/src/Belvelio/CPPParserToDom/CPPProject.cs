/*
 * Parses a list of source files, plus any C plugin files, into one Project graph. GetGraph sets up
 * progress tracking and the include-to-namespace mapping. Then, for each acceptable file, it
 * starts ParsingThread on a new thread and waits for it, aborting the thread after THREAD_TIMEOUT
 * seconds. The thread preprocesses and parses the file through GetCompileUnit, wraps the tree in a
 * CPPCompileUnit and adds its DOM to the shared project. Inputs reach the thread through the
 * parsingThreadParams field, and nsNum, fileHashCode and CPPAST.filename are set before
 * CPPCompileUnit.GetGraph reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.IO;
using GARVILIO.CSharp.Parse.CPP;
using GARVILIO.CSharp.Parse;
using CxGeneral;
using Belvelio.Plugin;
using System.Diagnostics;
using ParserAntlr;
using System.Threading;
using GARVILIO.CSharp.PreProcess;
using antlr;
using System.Windows.Forms;
using System.Reflection;

namespace Belvelio.CPPParserToDom
{
    public class CPPProject : CPPAST, IProject
    {

        /// <summary>
        /// Input files followed by plugin files. The plugins must stay at the end, because
        /// GetCompileUnit leaves the last PluginManager.CountPlugins() entries out when it computes
        /// the project path.
        /// </summary>
        private List<String> p_fileNames;
        /// <summary>
        /// Empty until the first GetCompileUnit call computes it; every later file reuses the
        /// stored value.
        /// </summary>
        private string projectPath;

        public CPPProject(string[] filenames)
            : base()
        {
            p_fileNames = new List<String>(0);
            projectPath = "";
            // Measured in seconds, since it is passed to DateTime.AddSeconds when waiting for a
            // parsing thread.
            THREAD_TIMEOUT = Configuration.PARSING_TIMEOUT;
            // The first file names the project; with an empty array, FileName is left unchanged.
            if (filenames.Length > 0) FileName = filenames[0];

            // Reset so that the first parsed file gets nsNum 1 in ParsingThread.
            nsNum = 0;
            // add support for plugins folder

            p_fileNames.AddRange(filenames);
            AddPlugins();
        }

        private void AddPlugins()
        {
            List<string> plugins = PluginManager.GetPlugins(Application.StartupPath, SolutionType.C);
            // Inserting at Count appends the plugin files after all input files.
            p_fileNames.InsertRange(p_fileNames.Count, plugins);
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 25)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }

            // Each call builds into a new Project.
            Project p = new Project();
            return this.GetGraph(p, father);
        }

        public Project GetGraph(Project graph, CSharpGraph father)
        {
            //license check
            if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
            {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(-1);
            }
            //license check

            try
            {
                base.GetGraph(graph, father);
                graph.FileName = this.FileName;
                string currfilename = this.FileName;

                CompileUnit DomCompUnit = null;

                // Starts at 1 and is incremented before each file, so the first file gets 2. It is
                // passed to the thread and copied back, and it plays no part in the returned
                // graph.
                int file_cnt = 1;
                Configuration.System_Phase.StartNewStage(p_fileNames.Count);

                CppHeadersPreprocessor.CHeadersPreprocessor.headersNotFound = new SortedList();
                string sourceFolder = CxGeneral.FileHelper.GetSourceFolder(p_fileNames.ToArray());

                // Called once with the whole file list, plugins included, before any file is
                // parsed.
                CPPIncludes.FilesToNamespaces(sourceFolder, p_fileNames);

                foreach (string filename in p_fileNames)
                {
                    // Clears the scope left by the previous file, including a scope reset to the
                    // global scope after a failed parse.
                    if (CurrentScope != null)
                    {
                        CurrentScope = null;
                    }

                    Configuration.System_Phase.NextStep(Path.GetFileName(filename));

                    file_cnt++;
                    // Once the method count is over the limit the loop ends, so this file and
                    // every later one, plugins included, are skipped.
                    if (CPPCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS)
                    {
                        break;
                    }

                    currfilename = filename;
                    // Empty names, missing files and files without a known C extension are
                    // skipped. They still count toward the progress steps and file_cnt.
                    if (currfilename == "")
                        continue;
                    if (!File.Exists(currfilename))
                        continue;
                    if (!CxGeneral.FilesExtensions.hasKnownExtension(currfilename, ExtensionType.C))
                        continue;

                    if (currfilename != "" && File.Exists(currfilename))
                    {
                        try
                        {
                            // A new parameter object is made for each file. ThreadStart takes no
                            // argument, so the thread reads its inputs from this field.
                            parsingThreadParams = new ParsingThreadParams();
                            parsingThreadParams.File_cnt = file_cnt;
                            parsingThreadParams.DomCompUnit = DomCompUnit;
                            parsingThreadParams.Graph = graph;
                            parsingThreadParams.CurrentFileName = filename;
                            parsingThreadParams.Filename = currfilename;
                            parsingThreadParams.sourceFolder = sourceFolder;
                            Thread t = new Thread(new ThreadStart(ParsingThread));
                            t.Start();

                            DateTime started = DateTime.Now;

                            // Polls every 100 ms. For example, with a timeout of 60, the thread is
                            // aborted on the first poll more than 60 seconds after start and then
                            // given up to one second to end.
                            while (t.IsAlive)
                            {
                                Thread.Sleep(100);
                                if (started.AddSeconds(THREAD_TIMEOUT) < DateTime.Now)
                                {
                                    Log.Write("The file " + filename + " was tested after " + THREAD_TIMEOUT.ToString() + " secs.");

                                    t.Abort();
                                    t.Join(1000);
                                    break;
                                }
                            }
                            try
                            {
                                // A thread still alive after the abort and join is lowered in
                                // priority and suspended, so it does not compete with the next
                                // file's thread.
                                if (t.IsAlive)
                                {
                                    t.Priority = ThreadPriority.Lowest;
                                    t.Suspend();
                                }
                            }
                            catch (Exception exc)
                            {
                                Log.Write(exc);
                            }

                            // ParsingThread works on the same Project object, so its changes reach
                            // the caller through graph.
                            file_cnt = parsingThreadParams.File_cnt;
                            DomCompUnit = parsingThreadParams.DomCompUnit;
                            graph = parsingThreadParams.Graph;
                            currfilename = parsingThreadParams.Filename;
                        }
                        catch (System.Exception excep) { Log.Write(excep); }
                    }
                }
            }
            catch (System.Exception excep)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
            }

            return graph;
        }


        private class ParsingThreadParams
        {
            public Project Graph;
            public string Filename;
            public int File_cnt;
            public string CurrentFileName;
            public CompileUnit DomCompUnit;
            public string sourceFolder;
        }

        private readonly int THREAD_TIMEOUT;
        private ParsingThreadParams parsingThreadParams;

        /// <summary>
        /// Runs on the worker thread for one file: it parses the file, builds a CPPCompileUnit over
        /// the tree and adds the resulting DOM to the project. Any exception is logged here and not
        /// passed back to GetGraph.
        /// </summary>
        private void ParsingThread()
        {
            string filename = parsingThreadParams.Filename;
            CompileUnit DomCompUnit = parsingThreadParams.DomCompUnit;
            Project graph = parsingThreadParams.Graph;

            try
            {
                Log.Write("Started processing file: " + filename);
                // Overwritten for each file, so after the loop the project is named after the last
                // file that got this far.
                graph.Name = CxGeneral.FilesExtensions.removeKnownExtension(Path.GetFileName(filename), ExtensionType.C);

                CommonAST Tree = null;
                try
                {
                    // If parsing throws, Tree stays null and nothing is added for this file. antlr
                    // mismatched-token and no-viable-alternative errors get the file name set
                    // before logging, so the log names the failing file.
                    Tree = this.GetCompileUnit(filename);
                }
                catch (Exception exc)
                {
                    //specify file name
                    if (exc is antlr.MismatchedTokenException)
                    {
                        MismatchedTokenException me = exc as MismatchedTokenException;
                        if (me != null) me.fileName = filename;
                    }
                    else if (exc is antlr.NoViableAltException)
                    {
                        NoViableAltException se = exc as NoViableAltException;
                        if (se != null) se.fileName = filename;
                    }
                    //specify file name
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + exc);
                }

                if (Tree != null)
                {
                    Log.Trace("Before building internal representation to the file: " + filename);
                    CPPCompileUnit unit = new CPPCompileUnit(Tree);

                    filename = Path.GetFullPath(filename);
                    unit.LinePragma.FileName = filename;
                    CPPAST.filename = filename;
                    unit.FileName = filename;

                    Log.Trace("Before building graph of the file: " + filename);

                    // Counts upward from the absolute value, so a negative value left by a plugin
                    // header does not carry over; for example, -3 becomes 4.
                    nsNum = Math.Abs(nsNum) + 1;
                    fileHashCode = FileHelper.GetRelativeFileNameHash(this.parsingThreadParams.sourceFolder, filename);
                    // Only these two plugin headers, matched case-insensitively on a
                    // backslash-separated path suffix, get a negative nsNum, so their top-level
                    // declarations go straight into DefaultNamespace.
                    if (filename.EndsWith("Plugins\\Cpp\\stdio.h", StringComparison.OrdinalIgnoreCase) || filename.EndsWith("Plugins\\Cpp\\stdint.h", StringComparison.OrdinalIgnoreCase))
                    {
                        nsNum = -nsNum;
                    }

                    // Goes through CPPCompileUnit.GetGraph(CSharpGraph), which fills and returns
                    // the shared static_cu. The Count check therefore adds that single unit to the
                    // project once, on the first file that builds a tree.
                    DomCompUnit = (CompileUnit)unit.GetGraph(graph);
                    Log.Trace("After building graph of the file: " + filename);
                    if (DomCompUnit != null)
                        if (graph.CompileUnits.Count == 0)
                            graph.CompileUnits.Add(DomCompUnit);
                    Log.Trace("After building internal representation to the file: " + filename);
                }
            }
            catch (System.Exception excep) { Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep); }
            finally
            {
                // Logs even when processing failed; the name is the full path if a tree was built.
                Log.Write("Finished processing file: " + filename);
            }
        }

        /// <summary>
        /// Compares the common prefix of a list of strings.
        /// </summary>
        /// <param name="strings">The list of strings.</param>
        /// <param name="startPoint">Range starting point.</param>
        /// <param name="endPoint">Range end point.</param>
        /// <returns>The deepest common path for all the files from start to end.</returns>
        private string compareStrings(List<string> strings, int startPoint, int endPoint)
        {
            string result = "";

            // A one-element range returns that string, which ends the recursion.
            if (startPoint == endPoint)
                result = strings[startPoint];
            else
            {
                // Splits the inclusive range in half; for example, 1..4 gives 1..2 and 3..4, and
                // 0..0 returns strings[0] directly.
                int length = endPoint - startPoint;
                string strings1 = compareStrings(strings, startPoint, startPoint + length / 2);
                string strings2 = compareStrings(strings, startPoint + length / 2 + 1, endPoint);

                int i;
                // The prefix is compared character by character and is not cut at a separator.
                // "C:\src\a.c" and "C:\src\b.c" give "C:\src\", but "C:\ab\x.c" and "C:\ac\y.c"
                // give "C:\a".
                for (i = 0; i < strings1.Length && i < strings2.Length; i++)
                {
                    if (strings1[i] != strings2[i])
                        break;
                }
                result = strings1.Substring(0, i);
            }

            return result;
        }

        /// <summary>
        /// Preprocesses and parses one file and returns its tree under a new root node. It returns
        /// null when the extension is unknown or the file is missing, or when the parser reports
        /// errors and Configuration.PROCESS_UNCOMPILED_FILES is false.
        /// </summary>
        private CommonAST GetCompileUnit(string filename)
        {
            CppRecognizer r = null;
            bool DomParserPossible = true;

            if ((FilesExtensions.hasKnownExtension(filename, ExtensionType.C)))
                if (File.Exists(filename))
                {
                    if (projectPath == "")
                    {
                        //Get the path for project
                        int static_files_cnt = p_fileNames.Count;
                        // Subtracting the plugin count, with plugins at the end of p_fileNames,
                        // gives the index range of the input files.
                        static_files_cnt = static_files_cnt - PluginManager.CountPlugins();

                        // Starts at index 1 (or 0 for a single file) and ends at the last file
                        // before the plugins, which leaves out the plugins.
                        projectPath = compareStrings(p_fileNames, Math.Min(1, static_files_cnt - 1), static_files_cnt - 1); //discard the first in case it is corrupted
                    }


                    PreProcessor CppPreProcess = new CppPreProcessor();
                    char[] splitChars = { '\\' };
                    // Trailing backslashes are trimmed from the project path, for example
                    // "C:\src\" becomes "C:\src".
                    string PreProcOutput = CppPreProcess.PreprocessCU(filename, projectPath.TrimEnd(splitChars));

                    CppParseSingleFile CppParsing = new CppParseSingleFile(filename, PreProcOutput);

                    r = (CppRecognizer)CppParsing.ParseFile();
                    if (r.ErrorOccured)
                    {
                        // With parse errors the tree is still used if PROCESS_UNCOMPILED_FILES is
                        // set. The exception is only built for the log message and is never
                        // thrown.
                        DomParserPossible = Configuration.PROCESS_UNCOMPILED_FILES;
                        Exception ex = new Exception("The file '" + filename + "' does not pass compilation.");
                        Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                    }
                }
                else
                {
                    Exception ex = new Exception("The file '" + filename + "' does not exist.");
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }


            CommonAST Tree = null;
            if (r != null)
            {
                if (DomParserPossible)
                {
                    ASTFactory factory = new ASTFactory();
                    // The parser's top-level nodes become children of this root, which is why
                    // CPPCompileUnit.GetGraph starts its walk from getFirstChild.
                    antlr.collections.AST root = factory.create(0, "AST ROOT");
                    CommonAST UnMangled = (CommonAST)r.getAST();
                    root.setFirstChild(UnMangled);
                    Tree = (CommonAST)root;
                }
            }
            return Tree;
        }
    }
}

/*
 * Builds a Project graph from a list of source files by running each one through two background
 * stages: parsing it into an antlr CommonAST, then turning that tree into a DOM compile unit
 * inside the graph. GetGraph walks the file list in order and skips generated, unsupported or
 * missing files. It polls each stage's thread and aborts it once Configuration.PARSING_TIMEOUT
 * seconds pass. Inputs and results move between GetGraph and the worker threads only through the
 * parsingThreadParams field, which is replaced before each thread starts, so files are handled one
 * at a time. Subclasses supply the preprocessor, plugin files, valid extensions and the converters
 * that turn markup pages into script text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using antlr;
using System.Threading;
using GARVILIO.CSharp.Parse;
using Belvelio.Dom;
using Belvelio;
using Belvelio.CSParserToDom;
using Belvelio.Plugin;
using CxGeneral;
using System.Windows.Forms;

namespace Belvelio.ParserToDom
{
    public abstract class Parse2CSProject : CSAST, IProject
    {
        protected abstract bool getErrorOccured(LLkParser parser);
        protected abstract LLkParser getParsedParser(string originalFilename, LLkParser parser, string preProcessedFile);
        /// <summary>
        /// Called once per file in GetCompileUnit; PreprocessCU takes the prepared file's path and
        /// returns a path, and that returned file is deleted once the translator has been built.
        /// </summary>
        protected abstract PreProcessor getPreProcessor();
        /// <summary>
        /// Paths returned here are appended after the constructor's file names and go through the
        /// same per-file loop in GetGraph.
        /// </summary>
        protected abstract List<string> getPlugins();
        /// <summary>
        /// Used to filter files in doWeProcessFile and GetCompileUnit and to strip the extension
        /// when naming the graph; the APEX value also switches the VB translator's isAST mode.
        /// </summary>
        protected abstract ExtensionType getValidExtensions();
        /// <summary>
        /// These four converters each return text that prePreprocess writes into a temporary file,
        /// which then becomes the preprocessor's input.
        /// </summary>
        protected abstract string convertXML(string filename);
        protected abstract string convertASPX(string filesname);
        protected abstract string convertXAML(string filesname);
        protected abstract string convertASP(string filesname);

        /// <summary>
        /// Holds the constructor's file names first, followed by plugin files, and GetGraph
        /// processes them in that order.
        /// </summary>
        private List<string> p_fileNames = new List<string>();
        /// <summary>
        /// Read once, at construction; the value is in seconds and bounds each of the two thread
        /// stages separately.
        /// </summary>
        private readonly int THREAD_TIMEOUT = Configuration.PARSING_TIMEOUT;
        /// <summary>
        /// Shared between GetGraph and whichever worker thread is running; the worker writes its
        /// results back into this object, and GetGraph reads them after the thread ends or is
        /// aborted.
        /// </summary>
        private ParsingThreadParams parsingThreadParams;
        /// <summary>
        /// Set on the worker thread by GetCompileUnit and prePreprocess, so subclass converters can
        /// build names relative to the common source folder.
        /// </summary>
        protected string SourceFolder;


        public Parse2CSProject(string filename)
            : this(new string[] { filename })
        {
        }

        /// <summary>
        /// FileName is taken from the first entry and stays unset for an empty array. AddPlugins
        /// calls the abstract getPlugins, so a subclass override runs before that subclass's own
        /// constructor body.
        /// </summary>
        public Parse2CSProject(string[] filenames)
        {
            if (filenames.Length > 0)
            {
                this.FileName = filenames[0];
            }
            p_fileNames.AddRange(filenames);
            AddPlugins();
        }

        /// <summary>
        /// The .g.vb test needs "\obj\" after the path's first character, and that match is
        /// case-sensitive, while the suffix tests ignore case. Example:
        /// "C:\app\obj\Debug\Form1.g.vb" is skipped, while "Reference.vb" is skipped in any folder.
        /// </summary>
        private bool IsAutoGeneretedVb(string fileName)
        {
            bool isDotGVb = false;
            isDotGVb = fileName.EndsWith(".g.vb", StringComparison.OrdinalIgnoreCase) && fileName.IndexOf("\\obj\\") > 0;
            bool isReferenceVb = fileName.EndsWith("Reference.vb", StringComparison.OrdinalIgnoreCase);

            return isDotGVb || isReferenceVb;
        }

        /// <summary>
        /// Example: "C:\app\bin\Settings.xml" is treated as generated, while
        /// "C:\app\conf\Settings.xml" is not.
        /// </summary>
        private bool IsAutoGeneretedXml(string fileName)
        {
            return fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && (fileName.IndexOf("\\bin\\") > 0 || fileName.IndexOf("\\obj\\") > 0);
        }

        private void AddPlugins()
        {
            List<string> plugins = getPlugins();
            p_fileNames.InsertRange(p_fileNames.Count, plugins);

        }

        /// <summary>
        /// Unless at least one of the three license flags is true, this shows a message box and
        /// exits the process with code -1. The cast requires each flag to be stored as a bool.
        /// Otherwise it fills a new Project through the overload below.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            if ((bool)Configuration.CxLicense["Audit"] == false &&
                (bool)Configuration.CxLicense["Wizard"] == false &&
                (bool)Configuration.CxLicense["Console"] == false)
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 25)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(-1);
            }

            Project ret = new Project();
            return GetGraph(ret, father);
        }

        /// <summary>
        /// Every exception except a thread abort is logged rather than thrown, so the caller always
        /// receives the graph, holding whatever files finished before a failure.
        /// </summary>
        public Project GetGraph(Project graph, CSharpGraph father)
        {
            if ((bool)Configuration.CxLicense["Audit"] == false &&
                (bool)Configuration.CxLicense["Wizard"] == false &&
                (bool)Configuration.CxLicense["Console"] == false)
            {
                System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Environment.Exit(-1);
            }

            try
            {
                // The base class fills the graph first; file names and compile units are then
                // layered on top of it.
                base.GetGraph(graph, father);
                graph.FileName = this.FileName;
                string filename = this.FileName;
                CompileUnit compileUnitFromDom = null;
                int fc = 1;
                DateTime processStart = DateTime.Now;
                // The progress stage is sized to the whole list, but NextStep is only called for
                // files that pass the generated-file filter.
                Configuration.System_Phase.StartNewStage(p_fileNames.Count);

                // One common source folder is computed for the whole list and passed to both
                // stages of every file.
                string sourceFolder = FileHelper.GetSourceFolder(p_fileNames.ToArray());

                foreach (string fn in p_fileNames)
                {
                    if (fn.EndsWith(".vb", StringComparison.OrdinalIgnoreCase) && IsAutoGeneretedVb(fn)) continue;
                    if (fn.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && IsAutoGeneretedXml(fn)) continue;

                    // CurrentScope is static on CSAST, so clearing it keeps scope state from one
                    // file from leaking into the next.
                    if (CSAST.CurrentScope != null) CSAST.CurrentScope = null;
                    Configuration.System_Phase.NextStep(Path.GetFileName(fn));
                    fc++;
                    // num_of_methods is a static running total across files; once it passes the
                    // limit, the loop stops and every remaining file is left unprocessed.
                    if (CSCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS)
                        break;  // We can't process more (limits).

                    filename = fn;
                    if (filename == "" || !File.Exists(filename) || !doWeProcessFile(filename)) continue;

                    if (filename == "" || !File.Exists(filename))
                    {
                        continue;
                    }
                    try
                    {
                        Log.Write("Started processing file: " + filename);
                        // Set for each file, so after the loop the graph carries the name of the
                        // last file that reached this point, minus its known extension.
                        graph.Name = FilesExtensions.removeKnownExtension(Path.GetFileName(filename), getValidExtensions());

                        CommonAST compUnitFromParser = null;
                        // -1 means the include level has not been lowered for this file; any
                        // positive value is the setting to restore.
                        int orgINCLUDE_LEVEL = -1;
                        try
                        {
                            // The loop normally runs once and is repeated only through the ASP
                            // timeout path below. Example: with INCLUDE_LEVEL 2 in an ASP project,
                            // a first timeout saves 2, sets the level to 0 and retries. If the
                            // retry also times out, the level goes back to 2 and the loop ends,
                            // leaving compUnit null.
                            bool do_once = true;
                            int attempts = 0;
                            while (do_once)
                            {
                                do_once = false;
                                parsingThreadParams = new ParsingThreadParams { Filename = filename, sourceFolder = sourceFolder };
                                Thread parse = new Thread(new ThreadStart(GetCompileUnitThread));
                                parse.Start();
                                DateTime start = DateTime.Now;
                                // Polls every 100 ms, so a timeout is noticed up to about 100 ms
                                // late.
                                while (parse.IsAlive)
                                {
                                    Thread.Sleep(100);
                                    if (start.AddSeconds(THREAD_TIMEOUT) < DateTime.Now)
                                    {
                                        Log.Write("The file " + fn + " was tested after " + THREAD_TIMEOUT.ToString() + " secs.");
                                        parse.Abort();
                                        parse.Join(1000);
                                        // if we time out with ASPs, we'll try again without includes and enable them back right away.
                                        if (Configuration.INCLUDE_LEVEL > 0 && this is ASPParserToDom.ASPProject)
                                        {
                                            orgINCLUDE_LEVEL = Configuration.INCLUDE_LEVEL;
                                            Configuration.INCLUDE_LEVEL = 0;
                                            do_once = true;
                                            break;
                                        }
                                        else if (orgINCLUDE_LEVEL > 0 && Configuration.INCLUDE_LEVEL == 0)
                                        {
                                            Configuration.INCLUDE_LEVEL = orgINCLUDE_LEVEL;
                                            orgINCLUDE_LEVEL = -1;
                                            break;
                                        }
                                        break;
                                    }
                                }
                                // A thread that survives the abort and the one-second join is
                                // lowered in priority and suspended, so it cannot run on alongside
                                // the next file.
                                try { if (parse.IsAlive) { parse.Priority = ThreadPriority.Lowest; parse.Suspend(); } } catch (Exception exc) { Log.Write(exc); }
                                // Stays null when the parse failed or timed out, because the
                                // worker assigns compUnit only after GetCompileUnit returns.
                                compUnitFromParser = parsingThreadParams.compUnit;
                                if (++attempts > 3) break;
                            }
                        }
                        catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
                        catch (Exception aste)
                        {
                            // Attaches the file name to antlr parse exceptions before they are
                            // logged.
                            if (aste is MismatchedTokenException)
                            {
                                MismatchedTokenException mte = aste as MismatchedTokenException;
                                if (mte != null)
                                    mte.fileName = filename;
                            }
                            else if (aste is NoViableAltException)
                            {
                                NoViableAltException nvae = aste as NoViableAltException;
                                if (nvae != null)
                                    nvae.fileName = filename;
                            }
                            Log.Write(aste);
                        }
                        finally
                        {
                            // Restores the include level if the retry path left it at 0, covering
                            // both a successful retry and an exception.
                            if (orgINCLUDE_LEVEL > 0)
                            {
                                Configuration.INCLUDE_LEVEL = orgINCLUDE_LEVEL;
                                orgINCLUDE_LEVEL = -1;
                            }
                        }
                        // The second stage runs only when the first produced a tree; otherwise the
                        // file contributes nothing but log lines.
                        if (compUnitFromParser != null)
                        {
                            // DomCompUnit starts as the previous file's compile unit and is
                            // overwritten only if the worker completes.
                            parsingThreadParams = new ParsingThreadParams { Filename = filename, sourceFolder = sourceFolder, compUnit = compUnitFromParser, Graph = graph, DomCompUnit = compileUnitFromDom };
                            Thread parse = new Thread(new ThreadStart(AST2ASTThread));
                            parse.Start();
                            DateTime start = DateTime.Now;
                            while (parse.IsAlive)
                            {
                                Thread.Sleep(100);
                                if (start.AddSeconds(THREAD_TIMEOUT) < DateTime.Now)
                                {
                                    Log.Write("The file " + fn + " was tested after " + THREAD_TIMEOUT.ToString() + " secs.");
                                    parse.Abort();
                                    parse.Join(1000);
                                    break;
                                }
                            }
                            try { if (parse.IsAlive) { parse.Priority = ThreadPriority.Lowest; parse.Suspend(); } } catch (Exception exc) { Log.Write(exc); }
                            compUnitFromParser = parsingThreadParams.compUnit;
                            compileUnitFromDom = parsingThreadParams.DomCompUnit;
                            // Reads back whatever the worker left behind; after a timeout,
                            // compileUnitFromDom can still be the previous file's unit.
                            graph = parsingThreadParams.Graph;

                        }
                    }
                    catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
                    catch (Exception exe)
                    {
                        Log.Write(exe);
                    }
                    finally
                    {
                        Log.Write("Finished processing file: " + filename);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
            catch (Exception ee)
            {
                Log.Write(ee);
            }
            return graph;
        }

        /// <summary>
        /// Runs on the second-stage thread. It builds a CSCompileUnit from the parsed tree, stamps
        /// it with the file name and lets it write itself into the graph. The shared filename holds
        /// the full path only long enough to set LinePragma; it is then reset to the name as given,
        /// which is what FileName and the later traces use.
        /// </summary>
        private void AST2ASTThread()
        {
            try
            {
                filename = parsingThreadParams.Filename;
                Log.Trace("Before building internal representation to the file: " + filename);
                CSCompileUnit cunit = new CSCompileUnit(parsingThreadParams.compUnit);
                filename = Path.GetFullPath(filename);
                cunit.LinePragma.FileName = filename;
                filename = parsingThreadParams.Filename;
                cunit.FileName = filename;

                Log.Trace("Before building graph of the file: " + filename);
                parsingThreadParams.DomCompUnit = (CompileUnit)cunit.GetGraph(parsingThreadParams.Graph);
                Log.Trace("After building graph of the file: " + filename);
                // The unit is added here only if the graph still has no compile units after
                // cunit.GetGraph. Once the graph holds any unit, this line adds nothing more.
                if (parsingThreadParams.DomCompUnit != null && parsingThreadParams.Graph.CompileUnits.Count == 0)
                    parsingThreadParams.Graph.CompileUnits.Add(parsingThreadParams.DomCompUnit);
                Log.Trace("After building internal representation to the file: " + filename);
            }
            catch (Exception e)
            {
                Log.Write(e);
            }
        }

        /// <summary>
        /// Runs on the first-stage thread; on an error it logs it and leaves compUnit null, which
        /// makes GetGraph skip the second stage.
        /// </summary>
        private void GetCompileUnitThread()
        {
            try
            {
                parsingThreadParams.compUnit = GetCompileUnit(parsingThreadParams.Filename, parsingThreadParams.sourceFolder);
            }
            catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
            catch (Exception ee)
            {
                Log.Write(ee);
            }
        }

        /// <summary>
        /// The extension must be one this project accepts. Then .ascx and .aspx are rejected when
        /// their PROCESS flags are off, and a JScript project accepts only JavaScript extensions.
        /// Example: "page.aspx" with PROCESS_ASPX false returns false.
        /// </summary>
        private bool doWeProcessFile(string filename)
        {
            bool validFile = false;
            validFile = FilesExtensions.hasKnownExtension(filename, this.getValidExtensions());
            if (!PROCESS_ASCX && filename.EndsWith(".ascx", StringComparison.OrdinalIgnoreCase))
            {
                validFile = false;
            }
            else if (!PROCESS_ASPX && filename.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase))
            {
                validFile = false;
            }
            else if (this is JScriptParserToDom.JScriptProject && !FilesExtensions.isJavaScriptExtension(Path.GetExtension(filename)))
            {
                validFile = false;
            }
            return validFile;
        }

        /// <summary>
        /// Returns null when the extension is not accepted, for .xml files, for missing files, when
        /// building the translator throws, or when the translator has no parser; each case except
        /// an unaccepted extension or .xml is logged.
        /// </summary>
        private CommonAST GetCompileUnit(string filename, string sourceFolder)
        {
            try
            {
                SourceFolder = sourceFolder;

                ITranslator trans = null;
                bool doesFileExsit = true;

                if (FilesExtensions.hasKnownExtension(filename, this.getValidExtensions()) && !filename.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(filename))
                    {
                        string preparedFile = "";
                        // ASP.NET, ASP, Java and PHP pages, and Apex files other than .cls, are
                        // first converted to script text in a temporary file; everything else goes
                        // to the preprocessor as is.
                        if (FilesExtensions.hasKnownExtension(filename, FilesExtensions.aspnetExtensions) ||
                            FilesExtensions.hasKnownExtension(filename, FilesExtensions.aspExtensions) ||
                            FilesExtensions.hasKnownExtension(filename, FilesExtensions.javaExtensions) ||
                            FilesExtensions.hasKnownExtension(filename, FilesExtensions.phpExtensions) ||
                            (FilesExtensions.hasKnownExtension(filename, FilesExtensions.apexExtensions) && !filename.ToLower().EndsWith(".cls")))
                        {
                            preparedFile = prePreprocess(filename, sourceFolder);
                        }
                        else
                        {
                            preparedFile = filename;
                        }
                        PreProcessor preProcessor = this.getPreProcessor();
                        string preProcessedFile = preProcessor.PreprocessCU(preparedFile);

                        // Deletes the temporary file from prePreprocess, except when the
                        // preprocessor returned that same path, which the finally block below
                        // deletes instead.
                        if (!preparedFile.Equals(filename) && !preparedFile.Equals(preProcessedFile))
                        {
                            File.Delete(preparedFile);
                        }
                        try
                        {
                            // JScript projects use the JavaScript translator, and every other
                            // subclass uses the VB translator.
                            if (this is JScriptParserToDom.JScriptProject)
                            {
                                trans = new JSAst2CsAst.Translator(filename, preProcessedFile, ASTFactory.currentProjectType, sourceFolder);
                            }
                            else
                            {
                                trans = new VbAst2CsAst.Translator(filename, preProcessedFile, ASTFactory.currentProjectType, sourceFolder);
                                if (this.getValidExtensions() == ExtensionType.APEX)
                                    ((VbAst2CsAst.Translator)trans).isAST = "AST";
                            }
                        }
                        catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
                        catch (Exception e)
                        {
                            doesFileExsit = Configuration.PROCESS_UNCOMPILED_FILES;
                            Log.Write(e);
                            Exception eee = new Exception("The file '" + filename + "' does not pass compilation.");
                            Log.Write(eee);
                        }
                        finally
                        {
                            try
                            {
                                if (File.Exists(preProcessedFile))
                                    File.Delete(preProcessedFile);
                            }
                            catch { }
                        }

                    }
                    else
                    {
                        Exception ee = new Exception("The file '" + filename + "' does not exist.");
                        Log.Write(ee);
                    }
                }

                antlr.CommonAST compileUnit = null;
                if (trans != null)
                {
                    // getAST is only called when a parser exists.
                    if (doesFileExsit && !trans.ParserIsNull())
                    {
                        compileUnit = trans.getAST();
                    }
                }
                return compileUnit;
            }
            catch (System.Threading.ThreadAbortException) { Thread.CurrentThread.Abort(); }
            catch (Exception ee)
            {
                Log.Write(ee);
            }
            return null;
        }

        /// <summary>
        /// Writes converted text to a randomly named file in the TEMP folder and returns that path;
        /// the caller deletes it. The converter is chosen by extension. Example: "index.php" goes
        /// to convertASP, "web.config" to convertXML, and an unmatched extension writes an empty
        /// file.
        /// </summary>
        private string prePreprocess(string filename, string sourceFolder)
        {
            SourceFolder = sourceFolder;
            string tempFolder = System.Environment.GetEnvironmentVariable("TEMP");
            string preProcessedFile = tempFolder + "\\" + Path.GetRandomFileName();
            string text;
            if ((PROCESS_ASCX && filename.EndsWith(".ascx", StringComparison.OrdinalIgnoreCase)) || (PROCESS_ASPX && filename.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase)))
            {
                text = this.convertASPX(filename);
            }
            else if (filename.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
            {
                text = this.convertXAML(filename);
            }
            else if (filename.EndsWith(".config", StringComparison.OrdinalIgnoreCase))
            {
                text = this.convertXML(filename);
            }
            else if (filename.EndsWith(".asp", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".jsp", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".jspf", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".tag", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".phtm", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".phtml", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".php", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".php3", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".php4", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".php5", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".page", StringComparison.OrdinalIgnoreCase) ||
               filename.EndsWith(".apexp", StringComparison.OrdinalIgnoreCase))
            {
                text = this.convertASP(filename);
            }
            else text = "";
            CxGeneral.ParsingHelpers.WriteToFile(preProcessedFile, text, false, "prePreprocess");
            return preProcessedFile;
        }

        /// <summary>
        /// Filled by GetGraph before each worker starts and written back by the worker: compUnit by
        /// the first stage, DomCompUnit by the second.
        /// </summary>
        private class ParsingThreadParams
        {
            public string Filename;
            public CommonAST compUnit;
            public string sourceFolder;
            public Project Graph;
            public CompileUnit DomCompUnit;
        }

    }
}

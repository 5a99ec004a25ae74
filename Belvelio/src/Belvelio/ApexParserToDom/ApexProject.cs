/*
 * Turns a list of Apex source, trigger, page and XML metadata files into one Dom.Project graph,
 * one file at a time. GetGraph walks p_fileNames and starts a fresh thread on ParsingThread for
 * each path, passing inputs through the shared parsingThreadParams field and polling against a
 * THREAD_TIMEOUT deadline, after which the thread is aborted. ParsingThread picks files by
 * extension, gets an antlr tree under a synthetic root from GetCompileUnit, and wraps it in an
 * ApexCompileUnit whose graph is attached to the project. GetCompileUnit first converts page and
 * XML files into Apex-like text; every input then passes through PreprocessCU, which lower-cases
 * the text, runs a fixed chain of regex and brace-counting rewrites, and writes the result to a
 * temp file for ApexParseSingleFile. Static state on ApexCompileUnit and ApexAST (relativePath,
 * containerHash, num_of_methods, CurrentScope, filename) is set here and read across files and
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using CxGeneral;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// Project-level node: it is the AST root handed to the DOM builder and also the driver that
    /// parses every listed file. Its fields hold the file list, the thread hand-off object and the
    /// file currently being preprocessed, and every method below shares them.
    /// </summary>
    public class ApexProject : ApexAST, Belvelio.ParserToDom.IProject, Belvelio.ParserToDom.IAST {
        /// <summary>
        /// Input paths, processed in list order by GetGraph. AddPlugins appends to the end of this
        /// list, and the whole list also goes to FileHelper.GetSourceFolder to compute the common
        /// relative path.
        /// </summary>
        private List<string> p_fileNames;
        /// <summary>
        /// Hand-off object for the worker thread. GetGraph replaces it before starting each thread,
        /// ParsingThread reads its inputs from this field rather than from an argument, and
        /// GetGraph copies the values back once the thread has ended or been given up.
        /// </summary>
        private ParsingThreadParams parsingThreadParams;
        /// <summary>
        /// Per-file time limit in seconds, measured from the moment polling begins for that file's
        /// thread.
        /// </summary>
        private readonly int THREAD_TIMEOUT;
        /// <summary>
        /// Path last given to PreprocessCU, read by AddGettersForStandardFields for its extension
        /// test and by log messages. For page and XML input it holds a random temp file name
        /// instead of the source path.
        /// </summary>
        string currentFileName;
        /// <summary>
        /// Field names for which AddGettersForStandardFields writes a stub getter whenever the
        /// preprocessed class text has none.
        /// </summary>
        string[] standardFields;

        #region MyRegion
        /// <summary>
        /// Appends the paths returned by PluginManager.GetPlugins for the application's start-up
        /// folder and the Java solution type, so they are parsed after every entry already in
        /// p_fileNames; inserting at index Count works the same as AddRange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddPlugins()
        {
            List<string> plugins_list_new = Plugin.PluginManager.GetPlugins(Application.StartupPath, Plugin.SolutionType.Java);

            p_fileNames.InsertRange(p_fileNames.Count, plugins_list_new);
        } 
        #endregion
   
        /// <summary>
        /// Entry point used by the DOM builder: creates an empty Dom.Project and delegates to the
        /// two-argument overload, which does the per-file work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
            // Continues only when at least one of the Audit, Wizard or Console license flags is
            // set; otherwise the dialog is shown and Environment.Exit(-1) ends the whole process,
            // so nothing after it runs.
            if ((!Configuration.CxLicense["Audit"]) && (!Configuration.CxLicense["Wizard"]) && (!Configuration.CxLicense["Console"])) {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 25)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            Dom.Project graph = new Dom.Project();
            return GetGraph(graph, father);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dom.Project GetGraph(Dom.Project graph, Dom.CSharpGraph father)
        {
            // Repeats the license gate so that direct callers of this overload meet the same
            // condition; only the code number in the dialog title differs.
            if ((!Configuration.CxLicense["Audit"]) && (!Configuration.CxLicense["Wizard"]) && (!Configuration.CxLicense["Console"])) {
                MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }

            // Outer guard: an exception outside the per-file try is logged, and the graph built up
            // to that point is still returned.
            try {
                // Lets the base AST fill in the project node before any file is added.
                base.GetGraph(graph, father);
                graph.FileName = FileName;

                string filename = FileName;
                // filename and domCompUnit are carried from one file to the next through
                // parsingThreadParams.
                Dom.CompileUnit domCompUnit = null;

                // Counter handed to each worker, which increments it once it gets that far. It
                // starts at 1, so after three files that all reached the increment it holds 4.
                int file_cnt = 1;
                DateTime t0 = DateTime.Now;
                // Sizes the progress stage to one step per file; ParsingThread calls NextStep once
                // for each file it starts.
                Configuration.System_Phase.StartNewStage(p_fileNames.Count);
                // Computed once from the whole list and kept in a static field, so compile units
                // built on worker threads can derive relative names from it.
                ApexCompileUnit.relativePath = CxGeneral.FileHelper.GetSourceFolder(p_fileNames.ToArray());
                foreach (string fName in p_fileNames)
                {
                    try
                    {
                        // Set before the thread starts, so the worker sees the hash of the file
                        // now being processed. This includes VFPreprocessor.Preprocess inside
                        // GetCompileUnit.
                        ApexCompileUnit.containerHash = CxGeneral.FileHelper.GetRelativeFileNameHash(ApexCompileUnit.relativePath, fName);

                        Log.Write("Started processing file: " + fName);

                        // A new object for each file. It must be assigned before Start because
                        // ParsingThread reads the field as soon as it runs.
                        parsingThreadParams = new ParsingThreadParams{
                            File_cnt = file_cnt,
                            DomCompUnit = domCompUnit,
                            Graph = graph,
                            CurrentFileName = fName,
                            Filename = filename
                        };
                        // ThreadStart takes no arguments, which is why the inputs travel through
                        // the field above.
                        System.Threading.Thread parsingThread = new System.Threading.Thread(new System.Threading.ThreadStart(ParsingThread));
                        parsingThread.Start();

                        #region Timeout_Management
                        // thread timeout
                        DateTime d = DateTime.Now;
                        // Polls every 100 ms until the worker ends. Once THREAD_TIMEOUT seconds
                        // have passed since d (for example 30 s, about 300 polls), the thread is
                        // aborted, given up to one second to finish, and the loop is left.
                        while (parsingThread.IsAlive)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (d.AddSeconds(THREAD_TIMEOUT) < DateTime.Now)
                            {
                                Log.Write("The file " + fName + " was tested after " + THREAD_TIMEOUT.ToString() + " secs.");
                                parsingThread.Abort();
                                parsingThread.Join(1000);
                                break;
                            }
                        }

                        try
                        {
                            // If the thread survived both the abort and the join, it is set to
                            // lowest priority and suspended so it stops competing with the next
                            // file. Any exception from these calls is logged and the loop goes on.
                            if (parsingThread.IsAlive)
                            {
                                parsingThread.Priority = System.Threading.ThreadPriority.Lowest;
                                parsingThread.Suspend();
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex);
                        }
                        #endregion

                        // Reads back the shared object. ParsingThread writes File_cnt into it; the
                        // remaining fields come back as they were set for this file.
                        file_cnt = parsingThreadParams.File_cnt;
                        domCompUnit = parsingThreadParams.DomCompUnit;
                        graph = parsingThreadParams.Graph;
                        filename = parsingThreadParams.Filename;
                    }
                    catch (Exception ex)
                    {
                        // A failure for one file is logged and the loop moves on to the next; the
                        // finally block logs the end of every file, whether it failed or not.
                        Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                    }
                    finally {
                        Log.Write("Finished processing file: " + fName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);	
            }
			
            // The worker never replaces Graph, so this is the same project object, now holding the
            // files' compile units.
            return graph;
        }

        //new thread is used to describe each file, since ANTLR doesn't handle well time-out cases of large files.
        //the thread can timeout after a given time without aborting the complete scan.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ParsingThread()
        {
            // Runs on the worker thread: it copies its inputs out of parsingThreadParams, and the
            // whole body is guarded so no exception escapes the thread.
            try {
                string filename = parsingThreadParams.Filename;
                Dom.CompileUnit domCompUnit = parsingThreadParams.DomCompUnit;
                Dom.Project graph = parsingThreadParams.Graph;
                string fName = parsingThreadParams.CurrentFileName;
                int file_cnt = parsingThreadParams.File_cnt;


                // CurrentScope is static. A scope left by the previous file, possibly one whose
                // thread was aborted mid-build, is dropped before this file is built.
                if (ApexAST.CurrentScope != null) {
                    Log.Write("CurrentScope was cleared");
                    ApexAST.CurrentScope = null;
                }
                
                // The progress text is the file name without its folder.
                Configuration.System_Phase.NextStep(Path.GetFileName(fName));
                    
                // Incremented and stored back before any skip test, so files skipped below still
                // advance the count.
                file_cnt++;
                parsingThreadParams.File_cnt = file_cnt;

                // num_of_methods is static and accumulates across files. Once it exceeds
                // MAX_DOM_METHODS_TO_PROCESS, each later file returns here without being parsed.
                if (ApexCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS) {
                    return;
                }

                //We must have the name of the file for the search path
                filename = fName;
                // An empty or absent path ends this file with no compile unit.
                if (filename == "" || File.Exists(filename) == false) {
                    //no file => no cx
                    return;
                }

                //Apex
                if (((filename.EndsWith(".apex", StringComparison.OrdinalIgnoreCase)))
                        || ((filename.EndsWith(".cls", StringComparison.OrdinalIgnoreCase)))
                        || ((filename.EndsWith(".trigger", StringComparison.OrdinalIgnoreCase)))
                        || ((filename.EndsWith(".tgr", StringComparison.OrdinalIgnoreCase))) 
                        || ((filename.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))) ) {
                    
                    // First branch covers .apex, .cls, .trigger, .tgr and .xml, checked
                    // case-insensitively. Other extensions go to the VFORCE branch, and files
                    // matching neither branch produce nothing.
                    if (filename != "" && File.Exists(filename)) {
                        // The project name becomes the file name with its extension text removed,
                        // e.g. "Account.cls" gives "Account". Every file that reaches this point
                        // sets it, so the project ends up named after the last such file.
                        string saveExtension = Path.GetExtension(filename);

                        //set DOM project name
                        graph.Name = Path.GetFileName(filename).Replace(saveExtension, "");

                        antlr.CommonAST AST_T = null;

                        // GetCompileUnit may throw parser exceptions. The two antlr exception
                        // types have the file name set on them before logging. In every failure
                        // case AST_T stays null and no compile unit is built.
                        try {
                            AST_T = GetCompileUnit(filename);

                        } catch (Exception ex) {
                            if (ex is antlr.MismatchedTokenException) {
                                antlr.MismatchedTokenException mt_exc = ex as antlr.MismatchedTokenException;
                                if (mt_exc != null) {
                                    mt_exc.fileName = filename;
                                }
                            } else if (ex is antlr.NoViableAltException) {
                                antlr.NoViableAltException mt_exc = ex as antlr.NoViableAltException;
                                if (mt_exc != null) {
                                    mt_exc.fileName = filename;
                                }
                            }
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }

                        if (AST_T != null) {
                            Log.Trace("Before building internal representation to the file: " + filename);

                            // Static name set before the compile unit is constructed, still in the
                            // form given in the list.
                            ApexAST.filename = filename;    //for method ParseSequence.GetString()
                            //for duplicate name problems
                            ApexCompileUnit compUnit = new ApexCompileUnit(AST_T);
                            filename = Path.GetFullPath(filename);
                            compUnit.LinePragma.FileName = filename;
                            compUnit.FileName = filename;
                            
                            
                            Log.Trace("Before building graph of the file: " + filename);

                            // Builds the DOM for this file against the shared project graph.
                            domCompUnit = (Dom.CompileUnit)compUnit.GetGraph(graph);

                            Log.Trace("After building graph of the file: " + filename);
                            
                            // Adds the unit only while the project has no compile units, so across
                            // all files this line adds at most one.
                            if (domCompUnit != null) {
                                //add the file to the out graph.
                                if (graph.CompileUnits.Count == 0) {
                                    graph.CompileUnits.Add(domCompUnit);
                                }
                            }

                            Log.Trace("After building internal representation to the file: " + filename);
                        }
                    }
                } else if (Configuration.CxLicense["VFORCE"]) {    //vforce
                        if (((filename.EndsWith(".apexp", StringComparison.OrdinalIgnoreCase)))
                            || ((filename.EndsWith(".page", StringComparison.OrdinalIgnoreCase)))
                            || ((filename.EndsWith(".component", StringComparison.OrdinalIgnoreCase)))
                            || ((filename.EndsWith(".object", StringComparison.OrdinalIgnoreCase)))
                            || ((filename.EndsWith(".report", StringComparison.OrdinalIgnoreCase)))
                            || ((filename.EndsWith(".workflow", StringComparison.OrdinalIgnoreCase)))) {

                        if (filename != "" && File.Exists(filename)) {
                            string saveExtension = Path.GetExtension(filename);

                            //set DOM project name
                            graph.Name = Path.GetFileName(filename).Replace(saveExtension, "");

                            antlr.CommonAST AST_T = null;

                            try {
                                AST_T = GetCompileUnit(filename);

                            } catch (Exception ex) {
                                if (ex is antlr.MismatchedTokenException) {
                                    antlr.MismatchedTokenException mt_exc = ex as antlr.MismatchedTokenException;
                                    if (mt_exc != null) {
                                        mt_exc.fileName = filename;
                                    }
                                } else if (ex is antlr.NoViableAltException) {
                                    antlr.NoViableAltException mt_exc = ex as antlr.NoViableAltException;
                                    if (mt_exc != null) {
                                        mt_exc.fileName = filename;
                                    }
                                }
                                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                            }

                            if (AST_T != null) {
                                Log.Trace("Before building internal representation to the file: " + filename);

                                ApexAST.filename = filename;    //for method ParseSequence.GetString()
                                
                                //for duplicate name problems
                                ApexCompileUnit compUnit = new ApexCompileUnit(AST_T);
                                filename = Path.GetFullPath(filename);
                                compUnit.LinePragma.FileName = filename;
                                compUnit.FileName = filename;
                                
                                Log.Trace("Before building graph of the file: " + filename);

                                // Same graph building and first-unit-only add as in the Apex
                                // branch.
                                domCompUnit = (Dom.CompileUnit)compUnit.GetGraph(graph);

                                Log.Trace("After building graph of the file: " + filename);

                                if (domCompUnit != null) {
                                    //add the file to the out graph.
                                    if (graph.CompileUnits.Count == 0) {
                                        graph.CompileUnits.Add(domCompUnit);
                                    }
                                }

                                Log.Trace("After building internal representation to the file: " + filename);
                            }
                        }
                    }
                }
                
            } catch (Exception ex) {
                // Logs any failure from parsing or graph building. A ThreadAbortException from a
                // timeout lands here too, and the runtime raises it again when this catch block
                // ends.
                Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
            }
        }

        /// <summary>
        /// Returns the parse tree for one file under a fresh root node, or null when the file is
        /// absent or its parse failed while PROCESS_UNCOMPILED_FILES is false. Class and trigger
        /// files are preprocessed and parsed directly; page-type files go through VFPreprocessor
        /// and XML-type files through XmlConverter into a temp file first. An extension matched by
        /// no branch leaves AST_T null and yields a root with no child rather than null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private antlr.CommonAST GetCompileUnit(string filename)
        {
            antlr.CommonAST AST_T = null;

            ApexRecognizer apexRecognizer = null;
            // Stays true unless the parser reports an error, in which case it takes the value of
            // PROCESS_UNCOMPILED_FILES. A file with errors therefore still gives a tree only when
            // that setting is on.
            bool isOk = true;

            if (
                ((filename.EndsWith(".apex", StringComparison.OrdinalIgnoreCase)))
                    || ((filename.EndsWith(".cls", StringComparison.OrdinalIgnoreCase)))
                    || ((filename.EndsWith(".trigger", StringComparison.OrdinalIgnoreCase)))
                    || ((filename.EndsWith(".tgr", StringComparison.OrdinalIgnoreCase)))) {
                
                if (File.Exists(filename)) {

                    // The parser receives both the path from the list and the path of the
                    // rewritten temp copy that PreprocessCU produced.
                    string tempFileName = PreprocessCU(filename);
                    apexRecognizer = (ApexRecognizer)new GARVILIO.CSharp.Parse.Apex.ApexParseSingleFile(filename, tempFileName).ParseFile();

                    if (apexRecognizer.ErrorOccured) {
                        isOk = Configuration.PROCESS_UNCOMPILED_FILES;
                        Exception ex = new Exception("The file '" + filename + "' does not pass compilation.");
                        Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                    }
                } else {
                    // With no file, apexRecognizer stays null and the method returns null below.
                    Exception ex = new Exception("The file '" + filename + "' does not exist.");
                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                }

                if (apexRecognizer != null && isOk) {
                    AST_T = (antlr.CommonAST)apexRecognizer.getAST();
                } else {
                    return null;
                }
            } else {
                #region ASP
                //VFORCE
                if (Configuration.CxLicense["VFORCE"])
                {
                    // Page-type extensions are .component, .page, .apexp and .object; .report and
                    // .workflow are left to the XML section further down.
                    if ((filename.EndsWith(".component", StringComparison.OrdinalIgnoreCase)) || (filename.EndsWith(".page", StringComparison.OrdinalIgnoreCase)) || (filename.EndsWith(".apexp", StringComparison.OrdinalIgnoreCase)) || (filename.EndsWith(".object", StringComparison.OrdinalIgnoreCase))) {

                        if (File.Exists(filename))
                        {
                            // The converted markup text goes to a randomly named file in the
                            // folder given by the TEMP variable.
                            string tempDir = System.Environment.GetEnvironmentVariable("TEMP");
                            string tempFileCopy = tempDir + "\\" + System.IO.Path.GetRandomFileName();

                            // The page preprocessor receives the static containerHash that
                            // GetGraph set for this file. Its output then follows the same
                            // PreprocessCU and Apex parser path as a class file.
                            ASP.VisualForce.VFPreprocessor ppp = new ASP.VisualForce.VFPreprocessor(filename);
                            string preProcessed = ppp.Preprocess(ApexCompileUnit.containerHash);
                            try
                            {
                                ParsingHelpers.WriteToFile(tempFileCopy, preProcessed, false, "Apex:GetCompileUnit");

                                string tempFileName = PreprocessCU(tempFileCopy);
                                apexRecognizer = (ApexRecognizer)new GARVILIO.CSharp.Parse.Apex.ApexParseSingleFile(filename, tempFileName).ParseFile();

                                if (apexRecognizer.ErrorOccured)
                                {
                                    isOk = Configuration.PROCESS_UNCOMPILED_FILES;
                                    Exception ex = new Exception("The file '" + filename + "' does not pass compilation.");
                                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                                }

                            }
                            catch (Exception)
                            {
                                // Errors are passed on unchanged. The finally block still deletes
                                // this temp copy and logs a failed delete instead of throwing;
                                // PreprocessCU's own output is a separate temp file.
                                throw;
                            }
                            finally
                            {
                                try
                                {
                                    File.Delete(tempFileCopy);
                                }
                                catch (Exception ex)
                                {
                                    Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                                }
                            }
                        }
                        else
                        {
                            Exception ex = new Exception("The file '" + filename + "' does not exist.");
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }

                        // An absent file (null recognizer), or a failed parse without
                        // PROCESS_UNCOMPILED_FILES, returns null.
                        if (apexRecognizer != null)
                        {
                            if (isOk)
                            {
                                AST_T = (antlr.CommonAST)apexRecognizer.getAST();
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                } 
                                
                // XML-type section, reached here without any license flag check: .xml, .report and
                // .workflow.
                if (((filename.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)))
                    || ((filename.EndsWith(".report", StringComparison.OrdinalIgnoreCase)))
                    || ((filename.EndsWith(".workflow", StringComparison.OrdinalIgnoreCase)))
                    ) {

                    if (File.Exists(filename))
                    {
                        Log.Trace("Before parsing file: " + filename);
                        string tempDir = System.Environment.GetEnvironmentVariable("TEMP");
                        string tempFileCopy = tempDir + "\\" + System.IO.Path.GetRandomFileName();

                        // Two passes strip up to two extensions. For example, "Account.object.xml"
                        // gives "Account.object" and then "Account", while "Account.xml" gives
                        // "Account" both times.
                        string className =  System.IO.Path.GetFileNameWithoutExtension(filename);
                        className = System.IO.Path.GetFileNameWithoutExtension(className);
                        // The converter wraps the XML content in a class named after the file.
                        // Double quotes in its output become single quotes, the Apex string
                        // delimiter, before the text is written and preprocessed.
                        ASP.XmlConverter converter = new ASP.XmlConverter();
                        converter.SetClassHeader(className);
                        string preProcessed = converter.Convert(filename); ;
                        preProcessed = preProcessed.Replace('\"', '\'');
                        ParsingHelpers.WriteToFile(tempFileCopy, preProcessed, false, "Apex:GetCompileUnit");
                        string tempFileName = PreprocessCU(tempFileCopy);

                        apexRecognizer = (ApexRecognizer)new GARVILIO.CSharp.Parse.Apex.ApexParseSingleFile(filename, tempFileName).ParseFile();

                        if (apexRecognizer.ErrorOccured) {
                            isOk = Configuration.PROCESS_UNCOMPILED_FILES;
                            Exception ex = new Exception("The file '" + filename + "' does not pass compilation");
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }

                        //not need to save results anymore
                        try {
                            // The converter output is no longer needed once the parse is done; a
                            // failed delete is only logged.
                            File.Delete(tempFileCopy);
                        } catch (Exception ex) {
                            Log.Write(MethodInfo.GetCurrentMethod().Name + ": " + ex);
                        }
                    }

                    // An absent file leaves apexRecognizer null, so null is returned.
                    if (apexRecognizer != null && isOk ) {
                        AST_T = (antlr.CommonAST)apexRecognizer.getAST();
                    } else {
                        return null;
                    }
                }
                #endregion
            }
            
            // Every tree is hung under a synthetic node of type 0 with the text "AST ROOT".
            // setFirstChild links in the parser's top node together with its siblings, so all
            // top-level nodes become children of that root.
            antlr.ASTFactory factory = new antlr.ASTFactory();
            antlr.collections.AST rootAST = factory.create(0, "AST ROOT");
            rootAST.setFirstChild(AST_T);
            return (antlr.CommonAST)rootAST;
        }

        /// <summary>
        /// Rewrites one file's text into the form the Apex parser accepts and returns the path of a
        /// new, randomly named temp file holding it. currentFileName is set first because
        /// AddGettersForStandardFields and the log messages in the passes read it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string PreprocessCU(string fileName)
        {
            Log.Trace("Before preprocessing file: " + fileName);
            currentFileName = fileName;
            string tempDir = System.Environment.GetEnvironmentVariable("TEMP");
            string tempFileCopy = tempDir + "\\" + System.IO.Path.GetRandomFileName();

            string fileStr;
            // If the input is absent, the temp path is returned without anything written to it.
            if (File.Exists(fileName))
            {
                // Clears any existing file at the random name before writing.
                if (File.Exists(tempFileCopy))
                {
                    File.Delete(tempFileCopy);
                }

                fileStr = ParsingHelpers.ReadFromFile(fileName, "Apex:PreprocessCU");

                // The whole text is lower-cased so the later passes and regexes only need
                // lower-case keywords, and the replacements that follow restore fixed casing for a
                // few tokens. "trigger.new" and "trigger.old" must come before the general
                // "trigger." rule, which would otherwise turn them into "Trigger.new" and
                // "Trigger.old".
                fileStr = fileStr.ToLower();
                fileStr = fileStr.Replace("\t", " ");
                fileStr = fileStr.Replace("trigger.new", "Trigger.New");
                fileStr = fileStr.Replace("trigger.old", "Trigger.Old");
                fileStr = fileStr.Replace("trigger.", "Trigger.");
                fileStr = fileStr.Replace("package ", "class ");
                fileStr = fileStr.Replace(".class(", ".Class(");
                fileStr = FrenchLetters.Replace(fileStr);    //JBrowse bug #20842.
                // A doubled carriage return before a line feed becomes two CRLF pairs.
                fileStr = fileStr.Replace("\r\r\n", "\r\n\r\n");
                fileStr = fileStr.Replace("package\t", "class\t");
                // These are plain substring replacements, so they also act inside identifiers and
                // strings; "case" becomes "Case" anywhere, e.g. "lowercase" turns into
                // "lowerCase".
                fileStr = fileStr.Replace("case", "Case");
            }
            else
            {
                return tempFileCopy;
            }

            // The marker is matched in lower case because the text was lower-cased above. From
            // here the passes run in a fixed order, each on the previous result. Modifiers are
            // blanked and get is placed before set before FixGetters and FixSetters turn
            // properties into methods. FixInitializer then looks for the generated get/set names,
            // and AddGettersForStandardFields checks for getters only after those methods exist.
            fileStr = fileStr.Replace("cx__select__cx", "Select");
            fileStr = FixRunAs(fileStr);
            fileStr = FixPropertiesWithModifiers(fileStr);
            fileStr = FixLists(fileStr);
            fileStr = ReverseSetGet(fileStr);
            fileStr = FixGetters(fileStr);
            fileStr = FixSetters(fileStr);
            fileStr = FixInitializer(fileStr);
            fileStr = FixProt(fileStr);
            fileStr = FixLinePragmeForString(fileStr);
            fileStr = AddGettersForStandardFields(fileStr);
            fileStr = AddEmptyConstructor(fileStr);
            fileStr = AddTriggerOnAttributes(fileStr);
            fileStr = AddInitializerToForEach(fileStr);

            fileStr += "\n//'";
            fileStr += "\n";
            ParsingHelpers.WriteToFile(tempFileCopy, fileStr, false, "Apex:PreprocessCU");

            Log.Trace("After preprocessing file: " + fileName);
            return tempFileCopy;
        }

        /// <summary>
        /// Puts an assignment of the collection's first element to the loop variable at the start
        /// of each for-each body, turning a single-statement body into a block. For example, "for
        /// (account a : accs) x(a);" becomes "for (account a : accs){a=accs[0]; x(a);}".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string AddInitializerToForEach(string fileStr) {
            string tempStr = fileStr;
            // Group 1 is the loop variable. The match ends just after the colon and its trailing
            // spaces, where the collection expression starts.
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("for\\s*\\([\\w\\.]+\\s+([\\w\\.]+)\\s*:\\s*");
            System.Text.RegularExpressions.Match statement_m = regEx.Match(tempStr);
            while (statement_m.Success) {
                int start = statement_m.Index + statement_m.Length;

                int i = start;
                // Counts parentheses starting from 1 (the for header's opening one), so nested
                // calls in the collection are skipped; i ends on the header's closing parenthesis.
                int count = 1;
                while (count > 0) {
                    i = tempStr.IndexOfAny(new char[] { '(', ')' }, i + 1);

                    if (tempStr[i] == '(') {
                        count++;
                    } else {
                        count--;
                    }
                }

                string initStr =  "{" + statement_m.Groups[1].Value + "=" + tempStr.Substring(start, i - start) + "[0];";

                // Collections that are inline queries or Trigger.New/Trigger.Old get a fixed
                // self-assignment instead of an element copy. Otherwise, line breaks in the copied
                // expression become spaces so the inserted text adds no lines.
                if (!initStr.Contains("[select") && !initStr.Contains("Trigger.New") && !initStr.Contains("Trigger.Old")) {
                    initStr = initStr.Replace('\n', ' ').Replace('\r', ' ');
                } else {
                    initStr = "{__cx__=__cx__;";
                }

                tempStr = tempStr.Insert(i + 1, initStr);

                // After the insertion, a '{' found before the next ';' means the body was already
                // a block; that '{' is blanked because the inserted text opened one. Otherwise the
                // single statement is closed with '}' after its ';'. The next search starts from
                // that point.
                start = i + initStr.Length;
                int j = tempStr.IndexOf("{", start + 1);
                int k = tempStr.IndexOf(";", start + 1);
                if (k < 0 || (j < k && j >= 0)) {
                    tempStr = tempStr.Substring(0, j) + " " + tempStr.Substring(j + 1);
                    statement_m = regEx.Match(tempStr, j);
                } else {
                    tempStr = tempStr.Insert(k + 1, "}");
                    statement_m = regEx.Match(tempStr, k);
                }
            }
            return tempStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string AddTriggerOnAttributes(string fileStr) {
            string tempStr = fileStr;
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("trigger\\s+(\\w+)\\s+on\\s+(\\w+)");
            System.Text.RegularExpressions.Match statement_m = regEx.Match(tempStr);
            while (statement_m.Success) {
                tempStr = tempStr.Substring(0, statement_m.Index)
                    + "@trigger_on_" + statement_m.Groups[2].Value
                    + " " + tempStr.Substring(statement_m.Index);
                // Resumes just past the shifted header: 13 is the length of "@trigger_on_" plus
                // its space, and the object name length covers the rest of the inserted text.
                statement_m = regEx.Match(tempStr, statement_m.Index + statement_m.Length + 13 + statement_m.Groups[2].Length);
            }
            return tempStr;
        }

        /// <summary>
        /// Looks only at the first "class Name {". If a public constructor taking a standard
        /// controller exists but no public no-argument one does, the controller constructor's body
        /// moves into a new method and a no-argument constructor calls that method with null. For
        /// example, "public acc(standardcontroller c){b}" becomes "public
        /// acc(){acc__Cx_Constructor(null);}public acc(standardcontroller
        /// c){acc__Cx_Constructor(c);}public void acc__Cx_Constructor(apexpages.standardcontroller
        /// c){b}".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string AddEmptyConstructor(string fileStr) {
            string tempStr = fileStr;
            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match defaultConstructor;
            System.Text.RegularExpressions.Match standardControllerConstructor = null;

            regEx = new System.Text.RegularExpressions.Regex("class\\s+(\\w+)\\s*\\{");
            System.Text.RegularExpressions.Match classDec_m = regEx.Match(tempStr);
            if (classDec_m.Success) {
                String className = classDec_m.Groups[1].Value;
                regEx = new System.Text.RegularExpressions.Regex("public\\s+" + className + "\\s*\\(\\s*(apexpages\\.)?standardcontroller\\s+(\\w+)\\s*\\)");
                standardControllerConstructor = regEx.Match(tempStr);

                regEx = new System.Text.RegularExpressions.Regex("public\\s+" + className + "\\s*\\(\\s*\\)");
                defaultConstructor = regEx.Match(tempStr);

                if (standardControllerConstructor.Success && !defaultConstructor.Success) {
                    // The later insertion point is filled first, so the earlier one (the
                    // signature's start) stays valid for the second Insert.
                    tempStr = tempStr.Insert(standardControllerConstructor.Index + standardControllerConstructor.Length, "{" + className + "__Cx_Constructor(" + standardControllerConstructor.Groups[2] + ");}" + "public void "
                        + className + "__Cx_Constructor(apexpages.standardcontroller " + standardControllerConstructor.Groups[2] + ")");
                    tempStr = tempStr.Insert(standardControllerConstructor.Index, "public " + className + "(){" + className + "__Cx_Constructor(null);}");

                }
            }
            return tempStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string AddGettersForStandardFields(string fileStr) {
            string tempStr = fileStr;
            string newMethods = "";
            string field;

            if (currentFileName.EndsWith(".cls", StringComparison.OrdinalIgnoreCase) || currentFileName.EndsWith(".apex", StringComparison.OrdinalIgnoreCase)) {
                foreach (String standardField in standardFields) {
                    field = standardField;
                    if (existsGetter(fileStr, field.ToLower()) == false) {

                        if (field.ToLower().Equals("name")) {
                            newMethods += "string get" + field + "(){return null;}";
                        } else {
                            newMethods += "int get" + field + "(){return null;}";
                        }
                    }
                }
                int position = fileStr.IndexOf("{");
                tempStr = fileStr.Insert(position + 1, newMethods.ToLower());
            }
            return tempStr;
        }

        /// <summary>
        /// The pattern needs whitespace, "get", the field name and empty parentheses. A getter at
        /// the very start of the text, or one taking parameters, is therefore not counted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool existsGetter(string fileStr, string standardField) {
            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("\\s+get" + standardField + "\\s*\\(\\s*\\)");
            System.Text.RegularExpressions.Match getMatch = regEx.Match(fileStr);
            return getMatch.Success;
        }

        /// <summary>
        /// Handles the two markers cx__proton_ and cx__protoff_ the same way. Spaces after a marker
        /// are removed until none remain, and a marker that then ends a line gets "_o _;" appended,
        /// making it a statement. A marker followed by spaces and other text is joined to that text
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static string FixProt(string fileStr) {
            while (fileStr.IndexOf("cx__proton_ ") >= 0) {
                fileStr = fileStr.Replace("cx__proton_ ", "cx__proton_");
            }
            fileStr = fileStr.Replace("cx__proton_\n", "cx__proton__o _;\n");
            fileStr = fileStr.Replace("cx__proton_\r", "cx__proton__o _;\r");

            while (fileStr.IndexOf("cx__protoff_ ") >= 0) {
                fileStr = fileStr.Replace("cx__protoff_ ", "cx__protoff_");
            }
            fileStr = fileStr.Replace("cx__protoff_\n", "cx__protoff__o _;\n");
            fileStr = fileStr.Replace("cx__protoff_\r", "cx__protoff__o _;\r");

            return fileStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixLists(string fileStr) {
            string tempStr = fileStr;
            System.Text.RegularExpressions.Regex regEx;

            // Pass 1 replaces an initializer "= new list<T>()" or set, from the '=' onward, with
            // ';'. For example, "list<x> l = new list<x>();" becomes "list<x> l ;;", and Replace
            // rewrites every identical occurrence at once. Generic arguments containing '<' or '>'
            // do not match.
            regEx = new System.Text.RegularExpressions.Regex("(=\\s*new\\s+)(set|list)\\s*<([^<>]+)>\\s*\\(\\s*\\)");
            System.Text.RegularExpressions.Match set_match = regEx.Match(tempStr);
            while (set_match.Success) {
                string temp = ";";

                tempStr = tempStr.Replace(set_match.Value, temp);

                set_match = regEx.Match(tempStr);
            }

            // Pass 2 turns each remaining "list<T>" or "set<T>" into "T[]" (just "T" right after
            // new), left-padded with spaces to the matched length so offsets do not move.
            // "list<account>" (13 chars) becomes four spaces plus "account[]". Inner generics go
            // first, so "list<list<x>>" ends as "x[][]".
            regEx = new System.Text.RegularExpressions.Regex("(set|list)\\s*<([^<>]+)>");
            set_match = regEx.Match(tempStr);
            while (set_match.Success) {
                string addedStr = "[]";
                if (tempStr.Substring(0, set_match.Index).Trim().EndsWith("new")) {
                    addedStr = "";
                }
                tempStr = tempStr.Substring(0, set_match.Index) + (set_match.Groups[2].Value.Trim() + addedStr).PadLeft(set_match.Length) + tempStr.Substring(set_match.Index + set_match.Length);
                set_match = regEx.Match(tempStr);
            }

            // Pass 3 replaces "new integer()" and similar, together with the one character before
            // new, with the type name followed by a literal, right-padded to the matched length.
            // For example, " new integer()" (14 chars) becomes "integer0" plus six spaces.
            regEx = new System.Text.RegularExpressions.Regex("\\Wnew\\s+(integer|long|decimal|string)(\\s*\\(\\))");
            System.Text.RegularExpressions.Match new_match = regEx.Match(tempStr);
            while (new_match.Success) {
                string typeName = new_match.Groups[1].Value;
                string constructor = new_match.Groups[2].Value;
                string counstructorType = constructor.ToLower();

                string value = "0";

                if (counstructorType.Equals("string")) {
                    value = "\"\"";
                }

                value = typeName + value;
                value = value.PadRight(new_match.Length);

                tempStr = tempStr.Replace(new_match.Value, value);

                new_match = regEx.Match(tempStr);
            }

            // Pass 4 drops the "[]" from "new T[] (" and pads with spaces so the length is kept,
            // e.g. " new x[](" becomes " new x  (".
            regEx = new System.Text.RegularExpressions.Regex("\\W((new\\s+\\w+)\\s*\\[\\])\\s*\\(");
            new_match = regEx.Match(tempStr);
            while (new_match.Success) {
                string toRepl = new_match.Groups[1].ToString();
                string replVal = new_match.Groups[2].ToString().PadRight(toRepl.Length);
                tempStr = tempStr.Replace(new_match.Value, new_match.Value.Replace(toRepl, replVal));
                new_match = regEx.Match(tempStr);
            }
            return tempStr;
        }

        /// <summary>
        /// Wraps each "system.runas(user)" that opens a block in an if condition, e.g. "
        /// system.runas(u) {" becomes " if(system.runas(u)) {". start is 1 because the match begins
        /// with one non-word character before "system".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixRunAs(string fileStr) {
            string tempStr = fileStr;
            System.Text.RegularExpressions.Regex regEx;

            regEx = new System.Text.RegularExpressions.Regex("\\Wsystem.runas\\s*\\(\\s*\\w+\\s*\\)\\s*\\{");
            System.Text.RegularExpressions.Match runAs_match = regEx.Match(tempStr);
            while (runAs_match.Success) {
                //bug #14287 'if' needed for "runas" to work properly
                int start = runAs_match.Value.IndexOf("s");
                int length = runAs_match.Value.LastIndexOf(")") - start + 1;
                string runAs_str = runAs_match.Value.Substring(start, length);
                tempStr = tempStr.Replace(runAs_str, "if(" + runAs_str + ")");

                // The search resumes past the rewritten call; 4 counts the added "if(" and ")".
                runAs_match = regEx.Match(tempStr, runAs_match.Index + runAs_str.Length + 4);
            }

            return tempStr;
        }

        /// <summary>
        /// A quote, a line break and another quote, with any spaces around the break, becomes a
        /// line break followed by two quotes. For example, 'abc' then CRLF and two spaces then
        /// 'def' becomes 'abc then CRLF then ''def'. The line break is kept and the surrounding
        /// spaces are removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixLinePragmeForString(string fileStr) {
            //#1169
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match set_match;

            regEx = new System.Text.RegularExpressions.Regex("'\\s*\\r\\n\\s*'");
            set_match = regEx.Match(tempStr);
            while (set_match.Success) {
                tempStr = tempStr.Replace(set_match.Value, "\r\n''");
                set_match = regEx.Match(tempStr, set_match.Index + 1);
            }
            return tempStr;
        }

        //transform a definitions of fields with initial values:
        //	integer i;
        //	{i=0;}
        // to the simple definition:
        //	integer i = 0;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixInitializer(string fileStr) {
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match initializer_match;

            // Matches a block "{name = digits;}" right after a '}' or ';'. Group 1 is its '{',
            // group 2 the name and group 3 the number.
            regEx = new System.Text.RegularExpressions.Regex("[};]\\s*({)\\s*(\\w+)\\s*=\\s*(\\d+)\\s*;?\\s*}");
            initializer_match = regEx.Match(tempStr);
            string count = "";

            while (initializer_match.Success) {
                count = initializer_match.Groups[2].ToString();

                //find last getter
                int lastGetPosition = tempStr.Substring(0, initializer_match.Index).ToLower().LastIndexOf("get" + count.ToLower());
                if (lastGetPosition < 0) {
                    lastGetPosition = 0;
                }

                //find last setter (if existed)
                int lastSetPosition = tempStr.Substring(0, initializer_match.Index).ToLower().LastIndexOf("set" + count.ToLower());
                if (lastSetPosition < 0) {
                    lastSetPosition = 0;
                }
                // The declaration is searched for before the earlier of the last get<name> and
                // set<name>, but only when both exist. If either is absent its position reads 0,
                // and the search starts at the block itself.
                int startPos = lastGetPosition < lastSetPosition ? lastGetPosition : lastSetPosition;
                if (startPos == 0) {
                    startPos = initializer_match.Index;
                }

                // Inserts "=digits" right after the last occurrence of the name before that point,
                // then cuts out the block. For "integer i; {i=0;}" the match starts at ';' (9)
                // with '{' at 11, so "=0" goes in after index 8. Then start = 11+1+1 = 13, length
                // = 2 and end = 13+8-2 = 19, leaving "integer i=0; ".
                int definitionPos = tempStr.Substring(0, startPos).LastIndexOf(count);
                tempStr = tempStr.Insert(definitionPos + count.Length, "=" + initializer_match.Groups[3]);
                int start = initializer_match.Groups[1].Index + initializer_match.Groups[3].Length + 1;
                int length = initializer_match.Groups[1].Index - initializer_match.Index;
                int end = start + initializer_match.Length - length;
                tempStr = tempStr.Substring(0, start) + tempStr.Substring(end);
                // Continues from the old match index, which lies before the removed block.
                initializer_match = regEx.Match(tempStr, initializer_match.Index);
            }
            return tempStr;
        }

        //construct full getter from "get" word and continuation
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixGetters(string fileStr) {
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match get_match;

            // Finds a bare get accessor ("get{" or "get;") after a non-word character; match index
            // + 1 is the 'g'.
            regEx = new System.Text.RegularExpressions.Regex("\\Wget\\s*[{;]");
            get_match = regEx.Match(tempStr);

            // The search restarts from lastProblem + 1, not from the last match. A successful
            // rewrite removes the accessor it matched, and a failure moves lastProblem to that
            // match so it is not retried.
            int lastProblem = 0;
            while (get_match.Success) {
                string genericExpr = tempStr.Substring(get_match.Index + 1, get_match.Length - 1);
                // The declaration text before the accessor, e.g. "public integer x", and its last
                // token taken as the name.
                string fullMember = FindGetMember(tempStr, get_match.Index + 1, genericExpr);
                string memberName = FindMemberName(fullMember);

                if (memberName.Length > 0) {
                    tempStr = CloseMemberOpenGetter(tempStr, get_match.Index + 1, fullMember, memberName, ref lastProblem);
                } else {
                    lastProblem = get_match.Index;
                }
                get_match = regEx.Match(tempStr, lastProblem + 1);
            }
            return tempStr;
        }

        //modify class member from the statement
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string CloseMemberOpenGetter(string fileStr, int position, string fullMember, string memberName, ref int lastProblem) {
            //modify member
            string tempStr = fileStr.Substring(0, position);
            // tempStr is the text before "get" and tempStr2 the text after it.
            string tempStr2 = fileStr.Substring(position + 3);  //assuming "get".length==3

            // Scans forward until a '}' drops the count to -1, which is the brace closing the
            // property block; that brace is then removed.
            int paren = 0;
            int lastPos = -1;

            int fixPos = position;
            try {
                while (paren >= 0 && ++lastPos < tempStr2.Length) {

                    if (tempStr2[lastPos].Equals('}')) {
                        paren--;
                    }
                    if (tempStr2[lastPos].Equals('{')) {
                        paren++;
                    }
                }

                tempStr2 = tempStr2.Remove(lastPos, 1);
                //close get statement
                int openPos = tempStr2.IndexOf('{');
                if (openPos < 0) openPos = tempStr2.Length;
                int closePos = tempStr2.IndexOf(';');
                if (closePos < 0) closePos = tempStr2.Length;
                // An auto getter (';' before any '{') gets the body "{return name;}" in place of
                // its ';'.
                if (closePos < openPos) {
                    tempStr2 = tempStr2.Substring(0, closePos) + "{return " + memberName + ";}" + tempStr2.Substring(closePos + 1);
                }

                //if member is public - instert protected modifier
                if (fullMember.Trim().StartsWith("public")) {
                    // In the last occurrence of the declaration "public" becomes "protected", and
                    // position grows by the 3 extra characters.
                    tempStr = tempStr.Substring(0, tempStr.LastIndexOf(fullMember)) + "protected" + tempStr.Substring(tempStr.LastIndexOf(fullMember) + 6/*public len*/);
                    position += 3;	//add new 3 chart to "public"
                }

                //open get method
                int scopePos = tempStr.LastIndexOf("{");
                int memberPos = tempStr.LastIndexOf(memberName);
                string getDefinition = fullMember.Substring(0, fullMember.LastIndexOf(memberName))
                    + "get" + fullMember.Substring(fullMember.LastIndexOf(memberName));
                // Reassembles the text: the property's '{' becomes ';' to end a field declaration,
                // followed by the declaration with "get" before the name, then "()" and the
                // accessor body. For example, "public integer x { get; set; }" becomes "protected
                // integer x ; public integer getx(){return x;} set; ", leaving the setter for
                // FixSetters.
                fileStr = tempStr.Substring(0, memberPos - 1) + tempStr.Substring(memberPos - 1, scopePos - memberPos + 1) + ";" + tempStr.Substring(scopePos + 1, position - scopePos - 1) + getDefinition + "()" + tempStr2;
            } catch (Exception ex) {
                Log.Write("tested getter of " + memberName + " in " + currentFileName);
                // On any failure the text is returned unchanged, and lastProblem moves to this
                // match so FixGetters skips past it.
                lastProblem = (fixPos - 1);
            }
            return fileStr;
        }

        //extract member name from the "get" statement.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FindMemberName(string fullMember) {
            string memberName = "";
            string[] memberTokens = getMemberTokens(fullMember);

            int i = memberTokens.Length - 1;
            // Takes the last non-empty whitespace-separated token, e.g. "public integer x" gives
            // "x". A token holding a slash, backslash, asterisk or parenthesis gives "", which
            // callers treat as no member.
            while (memberName.Length == 0 && i >= 0) {
                memberName = memberTokens[i--];
            }

            //bug #8323 /*..*/ problems
            if (memberName.Contains("\\") || memberName.Contains("*") || memberName.Contains("/") || memberName.Contains("(") || memberName.Contains(")")) {
                memberName = "";
            }

            if (memberName.Length == 0) {
                Log.Write("tested getter of " + fullMember + " in " + currentFileName);
            }

            return memberName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string[] getMemberTokens(string fullMember) {
            // Consecutive delimiters produce empty tokens, which every caller skips.
            char[] delimiters = new char[] { ' ', '\n', '\t', '\r' };
            return fullMember.Split(delimiters);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FindMemberType(string fullMember, string memberName) {
            string memberName2 = "";

            string[] remove = new string[] { "private", "public", "protected", "static", "transient", "final", "abstract", "native", "threadsafe", "synchronized", "volatile", "strictfp", 
											"global", "virtual", "testmethod", "override", "webservice" };

            // Spaces around commas are removed repeatedly so a generic type such as "map<id,
            // string>" stays one token. The test needs '<' somewhere after the first character.
            if (fullMember.IndexOf('<') > 0) { //searchary, list or map, <..., ...>
                while (fullMember.IndexOf(", ") >= 0 || fullMember.IndexOf(" ,") >= 0) {
                    fullMember = fullMember.Replace(" ,", ",").Replace(", ", ",");
                }
            }

            string[] memberTokens = getMemberTokens(fullMember);

            for (int i = 0; i < memberTokens.Length - 1 && memberName2.Length == 0; i++) {	 //## bug with static function with same name as my variable
                if (memberTokens[i].Length > 0) {
                    bool isType = true;
                    for (int j = 0; j < remove.Length && isType != false; j++) {
                        if (memberTokens[i].Equals(remove[j])) {
                            isType = false;
                        }
                    }
                    if (isType) {
                        memberName2 = memberTokens[i];
                    }
                }
            }

            if (memberName2 == "") {
                memberName2 = "integer";
            }

            return memberName2;
        }

        /// <summary>
        /// Look for a ~visibility indicator before the member to find the stating point
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FindGetMember(string fileStr, int position, string genericExpr) {
            // Only the text before the accessor is used; FindMember extracts the declaration from
            // it.
            string beforeGet = fileStr.Substring(0, position);
            string afterGet = FindMember(beforeGet);

            return afterGet;
        }

        /// <summary>
        /// search the first modifier (public,private,protected) before the current position. The modifier may not be the last characters before we added the member
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FindMember(string beforeGet) {
            //find first visibility, and then last line
            int start1 = FindVisibilityLocation(beforeGet, "public");
            int start11 = FindVisibilityLocation(beforeGet, "global");
            if (start1 < 0) start1 = start11;
            int start2 = FindVisibilityLocation(beforeGet, "private");
            int start22 = FindVisibilityLocation(beforeGet, "internal");
            if (start2 < 0) start2 = start22;
            int start3 = FindVisibilityLocation(beforeGet, "protected");

            //get max
            int start = 0;
            if (start1 > start2) {
                if (start1 > start3) {
                    start = start1;
                } else {
                    start = start3;
                }
            } else {
                if (start3 > start2) {
                    start = start3;
                } else {
                    start = start2;
                }
            }

            // If the visibility modifier wasn't found, jump back to array end
            if (beforeGet.Length - start > 100) {
                start = beforeGet.LastIndexOfAny(new char[] { '\n', '\r' }) + 1;
            }

            string[] statements = beforeGet.Split(new char[] { '{', '}', ';' });
            int i = 1;
            while (i < statements.Length && statements[statements.Length - i].Trim().Equals("")) {
                i++;
            }

            string afterGet = statements[statements.Length - i];

            //cut comments 
            while (afterGet.Contains("*/")) {
                afterGet = afterGet.Substring(afterGet.IndexOf("*/") + 2);
            }
            while (afterGet.Trim().StartsWith("//")) {
                afterGet = afterGet.Substring(afterGet.IndexOf("\r\n", afterGet.IndexOf("//")) + 2);
            }
            //cut "public\private" from begining, if existed
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("\\W(public|internal|private|protected|global)\\W");
            System.Text.RegularExpressions.Match rm = regex.Match(afterGet);
            while (rm.Success) {
                afterGet = afterGet.Substring(rm.Groups[1].Index);
                rm = regex.Match(afterGet);
            }

            return afterGet.Trim();
        }

        //return index of the interested word. (only before the last'\n')
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        int FindVisibilityLocation(string beforeGet, string visibility) {
            char[] emptyChars = new char[] { ' ', '\n', '\t', '\r', '{' };

            // cur is the delimiter before the last word once trailing blanks and '{' are trimmed,
            // so that last word is left out of the search.
            int cur = beforeGet.TrimEnd(emptyChars).LastIndexOfAny(emptyChars);
            int start = beforeGet.Substring(0, cur).LastIndexOf(visibility);
            if (start <= 0)
                return start;

            bool found_it = false;
            while (!found_it) {
                foreach (char c in emptyChars) {
                    // A hit counts only when a blank or '{' follows it; otherwise the search
                    // continues earlier in the text. The result is -1 when nothing is found and 0
                    // when the keyword is found at the very start.
                    if (beforeGet[start + visibility.Length] == c) {
                        found_it = true;
                        break;
                    }
                }
                if (!found_it)
                    start = beforeGet.Substring(0, start - 1).LastIndexOf(visibility);

                if (start <= 0)
                    break;
            }

            return start;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixSetters(string fileStr) {
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match set_match;

            // Finds a bare set accessor after a non-word character, such as the " set;" left by
            // FixGetters. The search restarts from lastProblem + 1, as in FixGetters.
            regEx = new System.Text.RegularExpressions.Regex("\\Wset\\s*[{;]");
            set_match = regEx.Match(tempStr);

            int lastProblem = 0;
            while (set_match.Success) {
                //this is already processed and fixed
                if (set_match.Value.EndsWith(";")) {
                    int closeParenPos = tempStr.Substring(0, set_match.Index + 1).LastIndexOf("}");
                    int openParenPos = tempStr.Substring(0, set_match.Index + 1).LastIndexOf("{");
                    // A "set;" more than 20 characters past both the last '{' and the last '}' is
                    // passed over. After FixGetters the setter usually sits right after the
                    // getter's '}', as in "{return x;} set;", so it gets rewritten.
                    if (set_match.Index - openParenPos > 20 && set_match.Index - closeParenPos > 20) {
                        lastProblem = set_match.Index;
                        set_match = regEx.Match(tempStr, lastProblem + 1);
                        continue;
                    }
                }

                string genericExpr = tempStr.Substring(set_match.Index + 1, set_match.Length - 1);
                string fullMember = FindSetMember(tempStr, set_match.Index + 1, genericExpr);
                string memberName = FindMemberName(fullMember);
                // The type comes from the same declaration text, e.g. "protected integer x" gives
                // the name "x" and the type "integer".
                string memberType = FindMemberType(fullMember, memberName);

                if (memberName.Length > 0) {
                    try {
                        tempStr = CloseGetterOpenSetter(tempStr, set_match.Index + 1, genericExpr, memberType, memberName);
                    } catch (Exception ex) {
                        // A failed rewrite is logged and then skipped by moving lastProblem to it.
                        Log.Write("tested getter of " + memberName + " in " + currentFileName);
                        lastProblem = set_match.Index;
                    }
                } else {
                    lastProblem = set_match.Index;
                }

                set_match = regEx.Match(tempStr, lastProblem + 1);
            }

            return tempStr;
        }

        //modify class member from the statement;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string CloseGetterOpenSetter(string fileStr, int position, string genericExpr, string memberType, string memberName) {
            // end is the next ';' and paren the next '{' after the accessor; whichever comes first
            // tells an auto setter apart from one with a body.
            int end = fileStr.IndexOf(";", position + 1);
            int paren = fileStr.IndexOf("{", position + 1);

            // Every setter is emitted as a public void method taking one parameter named value of
            // the member's type.
            string setterDefinition = "public void set" + memberName + "(" + memberType + " value)";

            string tempStr = fileStr.Substring(0, position);

            int closeGet = tempStr.LastIndexOf("}");
            int openGet = tempStr.LastIndexOf("{");
            // The last brace before "set" is still open, so the setter sits inside a property
            // block. That block's opening brace is replaced by ';' here.
            if (closeGet <= openGet) {
                //not change
                tempStr = tempStr.Remove(openGet, 1);
                tempStr = tempStr.Insert(openGet, ";");
                int parenCount = 1;
                int lastPosition = (position - 1);

                while (parenCount > 0) {
                    char c = tempStr[lastPosition];
                    if (c.Equals('}')) {
                        parenCount--;
                    }
                    if (tempStr[lastPosition].Equals('{')) {
                        parenCount++;
                    }

                    if (--lastPosition < 0) break;
                }

                tempStr = tempStr.Remove(lastPosition, 1);
            }

            // "set" becomes the signature and the ';' is dropped. An auto setter gets the body
            // "{name=value;}" and the text resumes after its ';', so "{return x;} set; " becomes
            // "{return x;} public void setx(integer value){x=value;} ". A setter with a body keeps
            // the '{' from the matched text, and the text resumes after the brace that followed it
            // in the input.
            genericExpr = genericExpr.Replace("set", setterDefinition).Replace(";", "");

            string savedVal = "";
            if (paren < 0 || (end > 0 && end < paren)) { //no paren
                genericExpr = genericExpr + "{" + memberName + "=value;}";

                savedVal = fileStr.Substring(end + 1);
            } else {
                savedVal = fileStr.Substring(paren + 1);
            }

            fileStr = tempStr + genericExpr + savedVal;
            return fileStr;
        }

        /// <summary>
        /// Finds the declaration that a set accessor belongs to. When a closed block comes before
        /// the accessor, it walks back to that block's '{' and then to the ';' before it. For
        /// "protected integer x ; public integer getx(){return x;} set" the search text becomes
        /// "protected integer x "; otherwise all text before the accessor is searched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FindSetMember(string fileStr, int position, string genericExpr) {
            string fullMember;
            string tempStr = fileStr.Substring(0, position);

            int closeGet = tempStr.LastIndexOf("}");
            int openGet = tempStr.LastIndexOf("{");
            if (closeGet > openGet) {
                int parenCount = 1;
                int lastPosition = (closeGet - 1);

                // lastPosition is decremented before each read, so the first character examined is
                // two before the '}'.
                while (parenCount > 0 && lastPosition-- >= 0) {
                    char c = tempStr[lastPosition];
                    if (c.Equals('}')) {
                        parenCount++;
                    }
                    if (tempStr[lastPosition].Equals('{')) {
                        parenCount--;
                    }
                }
                
                while (lastPosition >= 0 && tempStr[lastPosition] != ';') {
                    lastPosition--;
                }

                string tempStr2 = tempStr.Substring(0, lastPosition);

                //extract template of member
                fullMember = FindMember(tempStr2);
            } else {
                //extract template of member
                fullMember = FindMember(tempStr);
            }

            return fullMember;
        }

        /// <summary>
        /// Puts the get accessor before the set accessor in a property, in three forms. This runs
        /// ahead of FixGetters and FixSetters, which handle the get-then-set order traced in
        /// CloseMemberOpenGetter and CloseGetterOpenSetter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string ReverseSetGet(string fileStr) {
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match reverse_match;

            regEx = new System.Text.RegularExpressions.Regex("{\\s*set\\s*;\\s*get\\s*;\\s*}");
            reverse_match = regEx.Match(tempStr);
            while (reverse_match.Success) {
                // Form 1, "{ set; get; }": the two words are swapped through the placeholder
                // "ggg", e.g. "{set;get;}" becomes "{get;set;}". Replace rewrites every identical
                // occurrence.
                string toRepl = reverse_match.Value.Replace("get", "ggg").Replace("set", "get").Replace("ggg", "set");
                tempStr = tempStr.Replace(reverse_match.Value, toRepl);
                reverse_match = regEx.Match(tempStr, reverse_match.Index + 1);
            }

            regEx = new System.Text.RegularExpressions.Regex("{\\s*(set\\s*;)\\s*(get\\s*{)");
            reverse_match = regEx.Match(tempStr);
            while (reverse_match.Success) {
                // Form 2, "{ set; get {...}": GetEndParen finds the getter's closing brace and the
                // getter block moves before "set;". For example, "{ set; get { return x; } }"
                // becomes "{ get { return x; }set; }". The setter slice stops one character short
                // of "get", dropping the blank between them.
                int parenEndPos = GetEndParen(tempStr, reverse_match.Index + reverse_match.Length, 1) ;

                if (parenEndPos > 0) {
                    string start = tempStr.Substring(0, reverse_match.Groups[1].Index);
                    string end = tempStr.Substring(parenEndPos + 1);
                    string setter = tempStr.Substring(reverse_match.Groups[1].Index, reverse_match.Groups[2].Index - reverse_match.Groups[1].Index - 1);
                    string getter = tempStr.Substring(reverse_match.Groups[2].Index, parenEndPos - reverse_match.Groups[2].Index + 1);
                    tempStr = start + getter + setter + end;
                }
                reverse_match = regEx.Match(tempStr, reverse_match.Index + 1);
            }

            regEx = new System.Text.RegularExpressions.Regex("{\\s*(set)\\s*{");
            reverse_match = regEx.Match(tempStr);
            while (reverse_match.Success) {
                // Form 3, "{ set {...} get ...": after the setter body, a get found before the
                // next '}' ends at its ';' when that ';' comes before any brace, otherwise at its
                // block's closing brace. The whole get part is then moved in front of the setter;
                // setterPos holds the position of that get.
                int parenEndPos = GetEndParen(tempStr, reverse_match.Index + reverse_match.Length, 1);
                if (parenEndPos > 0) {
                    int setterPos = tempStr.IndexOf("get", parenEndPos + 1);
                    int getterLastPos = -1;

                    //check setter
                    if (setterPos > 0 && setterPos < tempStr.IndexOf('}', parenEndPos + 1)) {
                        if (tempStr.IndexOf(';', setterPos) > 0) {
                            if (tempStr.IndexOf(';', setterPos) < tempStr.IndexOfAny(new char[] { '{', '}' }, setterPos)) {
                                getterLastPos = tempStr.IndexOf(';', setterPos);
                            }
                        }
                        if (getterLastPos < 0) {
                            getterLastPos = GetEndParen(tempStr, tempStr.IndexOf('{', setterPos) + 1, 1);
                        }

                        if (getterLastPos > 0) {
                            string start = tempStr.Substring(0, reverse_match.Groups[1].Index);
                            string end = tempStr.Substring(getterLastPos + 1);
                            string setter = tempStr.Substring(reverse_match.Groups[1].Index, setterPos - reverse_match.Groups[1].Index);
                            string getter = tempStr.Substring(setterPos, getterLastPos - setterPos + 1);
                            tempStr = start + getter + setter + end;
                        }
                    }
                }
                reverse_match = regEx.Match(tempStr, reverse_match.Index + 1);
            }

            return tempStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static int GetEndParen(string fileStr, int startPos, int countParen) {

            char[] delimiters = new char[] { '{', '}' };

            int start = startPos - 1;
            while (countParen > 0 && start < fileStr.Length && start > 0) {
                start = fileStr.IndexOfAny(delimiters, start + 1);
                if (fileStr[start] == '{') {
                    countParen++;
                } else {
                    countParen--;
                }
            }

            if (countParen != 0) {
                start = -1;
            }
            return start;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string FixPropertiesWithModifiers(string fileStr) {
            string tempStr = fileStr;

            System.Text.RegularExpressions.Regex regEx;
            System.Text.RegularExpressions.Match set_match;

            // An access modifier directly before a get or set accessor is overwritten with spaces
            // of the same length, so offsets stay unchanged; in "private set;", "private" becomes
            // seven spaces.
            regEx = new System.Text.RegularExpressions.Regex("(public|private|internal|protected|global)(\\s)+(s|g)et\\s*[\\{\\};]");
            set_match = regEx.Match(tempStr);

            while (set_match.Success) {
                string toRepl = set_match.Value.Replace(set_match.Groups[1].ToString(), "".PadLeft(set_match.Groups[1].Length));
                // Replace rewrites every identical occurrence, and the next search starts one past
                // this match.
                tempStr = tempStr.Replace(set_match.Value, toRepl);
                set_match = regEx.Match(tempStr, set_match.Index + 1);
            }

            return tempStr;
        }

        /// <summary>
        /// Plain mutable fields exchanged between GetGraph and the worker thread; GetGraph reads
        /// them back after the worker has ended or been given up.
        /// </summary>
        private class ParsingThreadParams {
            public int File_cnt;
            public Dom.CompileUnit DomCompUnit;
            public Dom.Project Graph;
            public string CurrentFileName;
            public string Filename;
        }
    }
}

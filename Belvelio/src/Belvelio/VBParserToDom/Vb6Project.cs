/*
 * Parses a list of VB6 source files one at a time and merges each into a single Project graph.
 * GetGraph walks the file list and, for each existing file with a VB6 extension, starts a worker
 * thread on ParsingThread. It passes the inputs through the shared parsingThreadParams field and
 * polls until the thread ends or the configured timeout expires. ParsingThread calls
 * GetCompileUnit to preprocess and parse the file into an ANTLR tree under a synthetic root, then
 * wraps the tree in a VBCompileUnit and builds its graph into the shared Project. Static state in
 * VBAST and VBCompileUnit is set per file and per run, and GetGraph waits for each worker, so
 * files are handled in sequence.
 */
namespace Belvelio.VBParserToDom
{
	using System;

	using System.Threading;
	using System.Reflection;
	using antlr;
	using GARVILIO.CSharp;
	using GARVILIO.CSharp.Parse;
	using GARVILIO.CSharp.Parse.VB;

	using Belvelio.ParserToDom;

	using Belvelio.Dom;
	using Belvelio.Dom.Modifier;
	using System.IO;
	using System.Xml;
	using System.Collections;
	using cx.cxOptimizer;

	using CxGeneral;

	public class Vb6Project : VBProject, IProject, IAST
	{
		private SortedList actions;
		/// <summary>
		/// Handoff record between GetGraph and the worker thread: GetGraph fills it before starting
		/// the thread and reads it back after the thread stops, and because only one worker runs at
		/// a time, one field is enough.
		/// </summary>
		private VBProject.ParsingThreadParams parsingThreadParams;
		/// <summary>
		/// Number of seconds a single file's parse may run before GetGraph aborts its thread; both
		/// constructors read it from Configuration.
		/// </summary>
		private readonly int THREAD_TIMEOUT;
		public Vb6Project(string filename) : base (filename)
		{
			THREAD_TIMEOUT = Configuration.PARSING_TIMEOUT;
		}

		public Vb6Project(string[] filenames)
			: base(filenames)
		{

			THREAD_TIMEOUT = Configuration.PARSING_TIMEOUT;

			// Only the multi-file constructor registers the VB6 plugins.
			this.AddPlugins(SolutionType.VB6);

		}
		#region Methods
		/// <summary>
		/// Creates a fresh Project and fills it through the overload below; unless at least one of
		/// the three license flags is true, an error box is shown and the process exits with code
		/// -1 before any parsing.
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// check if the user got license to perform this kind of scan
			if (!(((bool)Configuration.CxLicense["Audit"])
				|| ((bool)Configuration.CxLicense["Wizard"])
				|| ((bool)Configuration.CxLicense["Console"])))
			{
				System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 25)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				Environment.Exit(-1);
			}

			Project graph = new Project();
			return GetGraph(graph, father);
		}

		public Project GetGraph(Project graph, CSharpGraph father)
		{
			// check if the user got license to perform this kind of scan
			if (!(((bool)Configuration.CxLicense["Audit"])
				|| ((bool)Configuration.CxLicense["Wizard"])
				|| ((bool)Configuration.CxLicense["Console"])))
			{
				System.Windows.Forms.MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				Environment.Exit(-1);
			}
		
			try
			{
				base.GetGraph((IGraph)graph, father);
				graph.FileName = this.FileName;
				string currentFileName = this.FileName;
				CompileUnit domCompUnit = null;
				// Incremented before each file, so the first file's worker sees 2.
				int File_cnt = 1;
				DateTime start = DateTime.Now;

				// One progress step is reserved per listed file, including files that are skipped
				// later.
				Configuration.System_Phase.StartNewStage(p_fileNames.Count);

				// Compile units built during this run see the language as VB6; the finally block
				// resets it even when an exception escapes.
				VBCompileUnit.static_cu.language = (int)Belvelio.Dom.ProjectType.VB6;


				//get source root folder
				string commonFolder = FileHelper.GetSourceFolder(p_fileNames.ToArray());

				foreach (string filename in p_fileNames)
				{

					// A scope left over from an earlier file is dropped so it does not carry into
					// the next file's graph.
					if (VBAST.CurrentScope != null)
					{
						Log.Write("CurrentScope was cleared");
						VBAST.CurrentScope = null;
					}

					Configuration.System_Phase.NextStep(System.IO.Path.GetFileName(filename));

					File_cnt++;

					// The limit is checked before each file, so the file that pushes the method
					// count over the limit is finished and every later file is skipped.
					if (VBCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS)
						break;
					currentFileName = filename;
					// check if file type supported in VBProjects
					if (currentFileName != "" && System.IO.File.Exists(currentFileName) && FilesExtensions.hasKnownExtension(currentFileName , ExtensionTypeSubType.VB6_EXT))
						{
						try
						{

						parsingThreadParams = new ParsingThreadParams { File_cnt = File_cnt, DomCompUnit = domCompUnit, Graph = graph, CurrentFileName = filename, Filename = currentFileName, sourceFolder = commonFolder };

						var t = new Thread(this.ParsingThread);

						// Polls every 100 ms; with THREAD_TIMEOUT at 60, once more than 60 s have
						// passed the thread is aborted and given up to 1 s to end, and polling
						// continues until IsAlive is false.
						t.Start();
						DateTime timeCounter = DateTime.Now;
						while (t.IsAlive)
						{
							Thread.Sleep(100);
							if (timeCounter.AddSeconds(THREAD_TIMEOUT) < DateTime.Now)
							{
								Log.Write("The file " + filename + " was tested after " + THREAD_TIMEOUT + " secs.");
								t.Abort();
								t.Join(1000);
							}
						}
						// Values are read back from the shared record so the next file starts from
						// them; the compile unit itself is added to graph inside ParsingThread.
						File_cnt = parsingThreadParams.File_cnt;
						domCompUnit = parsingThreadParams.DomCompUnit;
						graph = parsingThreadParams.Graph;
						currentFileName = parsingThreadParams.Filename;
						}
						catch (System.Exception e)
						{
							// A failure for one file is logged, and the loop moves on to the next
							// file.
							Log.Write(e);
						}
					}
				} // for
			}
			catch (System.Exception exc)
			{
				// A failure outside the per-file handling ends the loop, but the partly filled
				// graph is still returned.
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" +
					MethodBase.GetCurrentMethod().Name + ": " + exc);
			}
			finally
			{
				VBCompileUnit.static_cu.resetLanguage();
			}

			return graph;
		} // GetGraph

		/// <summary>
		/// Runs on the worker thread, reading its inputs from parsingThreadParams; the finally
		/// block logs VBAST.filename, which is set only after a successful parse.
		/// </summary>
		protected override void ParsingThread()
		{
			// this thread start when trying to parse each file. parsingThreadParams is used to pass parameters 
			// between threads and Project Class
			
			try
			{
				string filename = parsingThreadParams.Filename;
				CompileUnit domCompUnit = parsingThreadParams.DomCompUnit;
				Project graph = parsingThreadParams.Graph;
				string currentFileName = parsingThreadParams.CurrentFileName;
				int File_cnt = parsingThreadParams.File_cnt;
				string sourceFolder = parsingThreadParams.sourceFolder;
				try
				{
					Log.Write("Started processing file: " + filename);
					// A second extension check, against the broader VISUALBASIC type, guards this
					// thread on its own.
					if (FilesExtensions.hasKnownExtension(filename, ExtensionType.VISUALBASIC) && filename != "" &&
					    System.IO.File.Exists(filename))
					{
						// Overwritten for each file, so the graph ends up named after the last
						// file that got this far.
						graph.Name = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(filename));

						antlr.CommonAST compunit = null;
						try
						{
							compunit = GetCompileUnit(filename, "", sourceFolder, true);

						}
						catch (Exception e)
						{
							// A MismatchedTokenException gets the file name attached before
							// logging; compunit stays null, so the file adds nothing to the graph.
							if (e is MismatchedTokenException)
							{
								MismatchedTokenException mte = e as MismatchedTokenException;
								if (mte != null)
								{
									mte.fileName = filename;
								}
							}

							Log.Write(MethodBase.GetCurrentMethod().Module + "->" +
							          MethodBase.GetCurrentMethod().Name + ": " + e);
						}

						if (compunit != null)
						{
							Log.Trace("Before building internal representation to the file: " + filename);

							VBCompileUnit cu = new VBCompileUnit(compunit);
							cu.LanguageName = "Vb6";
							filename = System.IO.Path.GetFullPath(filename);
							cu.LinePragma.FileName = filename;
							VBAST.filename = filename; // For Using in Class Common
							cu.FileName = filename;
							cu.relativeProjectPath = Path.GetDirectoryName(filename);
							Log.Trace("Before building graph of the file: " + filename);
							domCompUnit = (CompileUnit)cu.GetGraph(graph);
							Log.Trace("After building graph of the file: " + filename);
							// This line adds a unit only while the list is empty, so at most the
							// first built unit is added here.
							if (domCompUnit != null)
								if (graph.CompileUnits.Count == 0)		// first time;
								{
									graph.CompileUnits.Add(domCompUnit);
								}
							Log.Trace("After building internal representation to the file: " + filename);
						}
					}
				}
				catch (Exception e)
				{
					Log.Write(MethodBase.GetCurrentMethod().Module + "->" +
					          MethodBase.GetCurrentMethod().Name + ": " + e);
				}
			}
			catch (Exception e)
			{
				Log.Write(e);
			}
			finally
			{
					Log.Write("Finished processing file: " + VBAST.filename);
				
			}
		} // ParsingThread

		/// <summary>
		/// Same steps as the body of ParsingThread, minus LanguageName and relativeProjectPath; it
		/// hands back the full path and the built unit through the ref parameters.
		/// </summary>
		private static void AddCompUnit(Project graph, ref string filename, ref CompileUnit domCompUnit, CommonAST compUnit)
		{
			if (compUnit != null)
			{
				Log.Trace("Before building internal representation to the file: " + filename);

				VBCompileUnit cu = new VBCompileUnit(compUnit);
				filename = System.IO.Path.GetFullPath(filename);
				cu.LinePragma.FileName = filename;
				VBAST.filename = filename; // For Using in Class Common
				cu.FileName = filename;
				
				Log.Trace("Before building graph of the file: " + filename);
				domCompUnit = (CompileUnit)cu.GetGraph(graph);
				Log.Trace("After building graph of the file: " + filename);
				if (domCompUnit != null)
					if (graph.CompileUnits.Count == 0)		// first time;
					{
						graph.CompileUnits.Add(domCompUnit);
					}
				Log.Trace("After building internal representation to the file: " + filename);
			}
		}


		/// <summary>
		/// Wraps the parse tree under a new node with type 0 and text "AST ROOT". A VB6-extension
		/// file that is missing, or that fails to parse while PROCESS_UNCOMPILED_FILES is false,
		/// gives null; any other extension gives the root with no child.
		/// </summary>
		public CommonAST GetCompileUnit(string filename, string additionalInfo, string sourceFolder, bool doPreprocessing)
		{
			CommonAST compilationUnit = null;
			VbParser vbParser = null;
			bool reallyParsed = true;

			string relativeFileName = FileHelper.GetRelativeFileNameHash(sourceFolder, filename);
			
			if (FilesExtensions.hasKnownExtension(filename, FilesExtensions.vb6Extensions))
			{
				if (System.IO.File.Exists(filename))
				{
					PreProcessor pp = new newVb6PreProcessor();
					
					pp.languageName = "Vb6";
				
					string preProcessedFile = filename;
					
					if (doPreprocessing)
					{
						// Preprocessing yields a separate file path, which is passed to the parser
						// alongside the original name.
						preProcessedFile = pp.PreprocessCU(filename);
					}
				
					vbParser = new VBParseSingleFile(filename, preProcessedFile) { LanguageType = Belvelio.Dom.ProjectType.VB6 }.ParseFile(false) as VbParser; //only parse here
					
					if (vbParser.ErrorOccured == true)
					{
						// A parse error is logged, and the tree is kept only if the configuration
						// allows uncompiled files.
						reallyParsed = Configuration.PROCESS_UNCOMPILED_FILES;
						Exception e = new Exception("The file '" + filename + "' does not pass compilation");
						Log.Write(MethodBase.GetCurrentMethod().Module + "->" +
						          MethodBase.GetCurrentMethod().Name + ": " + e);
					}
				}
				
			if (vbParser != null && reallyParsed != false)
			{
				compilationUnit = (CommonAST)(vbParser.getAST());
			}
			else
				return null;
			} // if we sent it without extension we process add root;
			ASTFactory factory = new ASTFactory();

			AST compUnit = factory.create(0, "AST ROOT");
			compUnit.setFirstChild((AST)compilationUnit);
			return (compUnit as CommonAST);
		} // GetCompileUnit
		
		/// <summary>
		/// Scans a project XML file for a version marker, then collects the first attribute of the
		/// file entries that follow it, filtered by extension and prefixed with the project's
		/// directory.
		/// </summary>
		private ArrayList GetCompileUnitsFiles(string filename)
		{
			ArrayList compileUnits = new ArrayList();
			string productVersion = "";
			string dir = Path.GetDirectoryName(filename).Trim();
			string path = (dir.Length > 0) ? (dir + "\\") : string.Empty;
			try
			{
				XmlTextReader reader = new XmlTextReader(filename);
				reader.XmlResolver = null;
				while (reader.Read())
				{
					// The version comes from the second attribute of a VB element that has more
					// than one, from a lone VB attribute equal to "Web", or from ProductVersion's
					// inner XML, whichever comes first.
					if (reader.Name == "VB" || reader.Name == "ProductVersion")
					{
						if (reader.Name == "VB")
						{
							if (reader.AttributeCount > 0)
							{
								if (reader.AttributeCount > 1)
								{
									productVersion = reader[1];
									break;
								}
								else if (reader[0] == "Web")
								{
									productVersion = reader[0];
									break;
								}
							}
						}
						else if (reader.Name == "ProductVersion")
						{
							productVersion = reader.ReadInnerXml();
							break;
						}
					}
				}
				string PVersion = "";

				// Keeps the part before the first dot, so "8.0.50727" gives "8"; an empty value
				// leaves "", no branch matches and the list stays empty.
				if (productVersion.Split('.').Length > 0)
					PVersion = productVersion.Split('.')[0];
				if (PVersion == "7")
				{
					// Reading resumes after the version element, so only entries that follow it
					// are seen.
					while (reader.Read())
					{
						if (reader.Name == "File")
						{
							if (reader.AttributeCount > 0)
							{
								if (reader[0].ToString() != null &&
								    FilesExtensions.hasKnownExtension(reader[0].ToString(), FilesExtensions.vbsExtensions) &&
								    (reader[0].ToString().EndsWith("AssemblyInfo.cs") == false))
								{
									// With a project directory "proj", an entry " X " becomes
									// "proj\X"; a file without a directory gets no prefix.
									compileUnits.Add(path + reader[0].ToString().Trim());
								}
							}
						}
					}
				}
				else if (PVersion == "8")
				{
					// Version 8 lists its files in Compile elements rather than File elements.
					while (reader.Read())
					{
						if (reader.Name == "Compile")
						{
							if (reader.AttributeCount > 0)
							{
								if (reader[0].ToString() != null &&
								    FilesExtensions.hasKnownExtension(reader[0].ToString(), FilesExtensions.vbsExtensions) &&
								    (reader[0].ToString().EndsWith("AssemblyInfo.cs", StringComparison.Ordinal) == false))
								{
									compileUnits.Add(path + reader[0].ToString().Trim());
								}
							}
						}
					}
				}
				else if (PVersion == "Web")
				{
					while (reader.Read())
					{
						if (reader.Name == "File")
						{
							if (reader.AttributeCount > 0)
							{
								if (reader[0].ToString() != null &&
								    FilesExtensions.hasKnownExtension(reader[0].ToString(), FilesExtensions.vbsExtensions) &&
								    (reader[0].ToString().EndsWith("AssemblyInfo.cs", StringComparison.Ordinal) == false))
								{
									compileUnits.Add(path + reader[0].ToString().Trim());
								}
							}
						}
					}
				}
				reader.Close();
			}
			catch (Exception e)
			{
				// Errors are logged, and any files gathered before the failure are still returned.
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" +
					MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return compileUnits;
		}
		#endregion //Methods
	} // Class
} // namespace

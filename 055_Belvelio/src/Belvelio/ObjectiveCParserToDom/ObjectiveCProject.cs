using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	/// <summary>
	/// Parses each Objective-C file of a solution into the one shared compile unit of a Project,
	/// one file at a time on a worker thread with a time limit (as CPPProject does).
	/// </summary>
	public partial class ObjectiveCProject : ObjectiveCAST, IProject
	{
		private List<string> p_fileNames;
		private readonly int THREAD_TIMEOUT;
		private Project parsingGraph;
		private string parsingFileName;

		public ObjectiveCProject(string[] filenames)
			: base()
		{
			p_fileNames = new List<string>(filenames);
			THREAD_TIMEOUT = Configuration.PARSING_TIMEOUT;
			if (filenames.Length > 0)
				FileName = filenames[0];
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 25)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				System.Environment.Exit(-1);
			}
			Project p = new Project();
			return GetGraph(p, father);
		}

		public Project GetGraph(Project graph, CSharpGraph father)
		{
			if (!Configuration.CxLicense["Audit"] && !Configuration.CxLicense["Wizard"] && !Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 26)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				System.Environment.Exit(-1);
			}
			try
			{
				base.GetGraph(graph, father);
				graph.FileName = FileName;
				relativeProjectPath = CxGeneral.FileHelper.GetSourceFolder(p_fileNames.ToArray());
				Configuration.System_Phase.StartNewStage(p_fileNames.Count);
				foreach (string filename in p_fileNames)
				{
					// A scope left open by the previous file (for example an aborted one) is dropped.
					CurrentScope = null;
					Configuration.System_Phase.NextStep();
					// Once the methods of all files pass the limit, the remaining files are dropped.
					if (ObjectiveCCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS)
						break;
					if (filename == "" || !File.Exists(filename))
						continue;
					parsingGraph = graph;
					parsingFileName = filename;
					Thread t = new Thread(new ThreadStart(ParsingThread));
					t.Start();
					DateTime started = DateTime.Now;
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
				}
			}
			catch (Exception excep)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
			}
			return graph;
		}

		/// <summary>
		/// Runs on the worker thread: parses the file and builds its part of the shared compile
		/// unit; every exception is logged here.
		/// </summary>
		private void ParsingThread()
		{
			string filename = parsingFileName;
			Project graph = parsingGraph;
			try
			{
				Log.Write("Started processing file: " + filename);
				graph.Name = Path.GetFileNameWithoutExtension(filename);
				CommonAST tree = null;
				try
				{
					ParseFile(filename, ref tree);
				}
				catch (RecognitionException exc)
				{
					exc.fileName = filename;
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + exc);
				}
				if (tree != null)
				{
					filename = Path.GetFullPath(filename);
					ObjectiveCAST.filename = filename;
					ObjectiveCCompileUnit unit = new ObjectiveCCompileUnit(tree);
					unit.LinePragma.FileName = filename;
					unit.FileName = filename;
					CompileUnit domCompUnit = (CompileUnit)unit.GetGraph(graph);
					// Every file fills the same static compile unit, so it is added once.
					if (domCompUnit != null && graph.CompileUnits.Count == 0)
						graph.CompileUnits.Add(domCompUnit);
				}
			}
			catch (Exception excep)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + excep);
			}
			finally
			{
				Log.Write("Finished processing file: " + filename);
			}
		}

		/// <summary>
		/// Lexes and parses filename into its tree: the generated ObjectiveCLexer/ObjectiveCParser this needs are
		/// not in the tree (no grammar), so no part implements it and no tree is made.
		/// </summary>
		partial void ParseFile(string filename, ref CommonAST tree);
	}
}

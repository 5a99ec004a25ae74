/*
 * Builds a Solution graph from one or more Java source files. GetGraph checks the license flags
 * and resets the static symbol and scope tables shared through JavaAST and GeneralAST with
 * ClearTables. It then sets the JAVA node id counter, passes the file list to JavaProject and
 * attaches the resulting Project. If any symbols were collected and Configuration.PROCESS_RESOLVE
 * is set, it runs ResolveSymbols and then ResolveExpressions, logging failures instead of
 * throwing. GetProjectsFiles reads the Project lines of a solution file into paths under that
 * file's folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.Javati;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.JavaParserToDom
{
	public class JavaSolution : JavaAST, ISolution, IAST
	{
		/// <summary>
		/// Every file handed to JavaProject; FileName holds only the first one.
		/// </summary>
		private string[] p_filenames;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaSolution(string filename)
		{
			base.FileName = filename;
			this.p_filenames = new string[1]
			{
				filename
			};
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaSolution(string[] filenames)
		{
			// With an empty array FileName keeps its base value; if that is null or empty,
			// GetGraph later returns null at its file check.
			if (filenames.Length > 0)
			{
				base.FileName = filenames[0];
			}
			this.p_filenames = filenames;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			// If none of the three flags is true, a message is shown and the process ends with
			// exit code -1; each key must hold a bool or the cast throws.
			if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Environment.Exit(-1);
			}
			Solution graph = new Solution();
			return this.GetGraph(graph, father);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Solution GetGraph(Solution graph, CSharpGraph father)
		{
			// The same check is repeated here, so a direct call to this overload is gated as well.
			if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Environment.Exit(-1);
			}
			try
			{
				// The tables are static, so clearing them first keeps definitions from an earlier
				// run out of this one.
				ClearTables();
				JavaAST.startDefId = Belvelio.ParserToDom.GeneralAST.defCount;
				// A stored positive id for "JAVA" replaces the static counter; otherwise the
				// current counter is stored under that key, so later runs start from the same
				// value.
				int nodeId = Configuration.GetNodeId("JAVA");
				if (nodeId > 0)
				{
					Belvelio.Dom.CSharpGraph.nodeId = nodeId;
				}
				else
				{
					Configuration.SetNodeId("JAVA", Belvelio.Dom.CSharpGraph.nodeId);
				}
				// These flags are cleared only after ClearTables has run, so the first call keeps
				// the existing static_cu and SbyteDecl and every later call replaces them.
				JavaAST.firstLoad = false;
				Belvelio.ParserToDom.GeneralAST.firstLoad = false;
				base.GetGraph(graph, father);
				graph.FileName = base.FileName;
				Project project = null;
				string fileName = base.FileName;
				// A missing or empty file name returns null even though base.GetGraph has already
				// filled the graph.
				if (fileName == "" || !File.Exists(fileName))
				{
					return null;
				}
				// Each run starts with a fresh list of cached files.
				if (ASP.JSPConverter.cachedFiles != null)
				{
					ASP.JSPConverter.cachedFiles.Clear();
				}
				ASP.JSPConverter.cachedFiles = new ArrayList();
				// JavaProject gets the whole file list; the solution is named after its file name
				// only when a project comes back.
				JavaProject graph2 = new JavaProject(this.p_filenames);
				project = new Project();
				project = graph2.GetGraph(project, graph);
				if (project != null)
				{
					graph.Projects.Add(project);
					graph.Name = Path.GetFileName(graph2.FileName);
				}
				// Each pass has its own try, so an exception in ResolveSymbols is logged and
				// ResolveExpressions still runs.
				if (Belvelio.ParserToDom.GeneralAST.AllSymbols.Count + JavaAST.SymbolTable.Count > 0)
				{
					try
					{
						Log.Write("Starting Resolver");
						try
						{
							if (Configuration.PROCESS_RESOLVE)
							{
								Log.Write("Starting ResolveSymbols");
								this.ResolveSymbols();
								Log.Write("Ending ResolveSymbols");
							}
						}
						catch (Exception ex)
						{
							Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
						}
						try
						{
							if (Configuration.PROCESS_RESOLVE)
							{
								Log.Write("Starting ResolveExpressions");
								this.ResolveExpressions();
								Log.Write("Ending ResolveExpressions");
							}
						}
						catch (Exception ex2)
						{
							Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex2);
						}
					}
					catch (Exception ex3)
					{
						Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex3);
					}
					finally
					{
						Log.Write("Ending Resolver");
					}
				}
			}
			catch (Exception ex4)
			{
				// Any failure is logged and the graph is returned as far as it was built.
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex4);
			}
			return graph;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ClearScope(Scope s)
		{
			try
			{
				if (s == null)
				{
					return;
				}
				if (s.ChildScopes != null && s.ChildScopes.Count > 0)
				{
					foreach (Scope childScope in s.ChildScopes)
					{
						JavaSolution.ClearScope(childScope);
					}
				}
				// Only namespace and type scopes hold imports and only member scopes hold
				// parameters, so each kind is cleared in its own branch.
				if (s is NamespaceScope)
				{
					NamespaceScope namespaceScope = s as NamespaceScope;
					namespaceScope.Definition = null;
					namespaceScope.Imports.Clear();
				}
				else if (s is TypeScope)
				{
					TypeScope typeScope = s as TypeScope;
					typeScope.Definition = null;
					typeScope.Imports.Clear();
				}
				else if (s is MemberScope)
				{
					MemberScope memberScope = s as MemberScope;
					memberScope.Definition = null;
					memberScope.Parameters.Clear();
				}
				s.ChildScopes.Clear();
				s.DefinitionTable.Clear();
				s = null;
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearTables()
		{
			try
			{
				try
				{
					Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
					JavaCompileUnit.num_of_methods = 0L;
					try
					{
						Definition.fullNameCnt = 0;
					}
					catch (Exception ex)
					{
						Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
					}
					// The enclosing table is cleared first, then the whole scope tree, then the
					// global scope's own table and child list.
					if (Belvelio.ParserToDom.GeneralAST.GlobalScope != null)
					{
						if (Belvelio.ParserToDom.GeneralAST.GlobalScope.EnclosingScope != null)
						{
							Belvelio.ParserToDom.GeneralAST.GlobalScope.EnclosingScope.DefinitionTable.Clear();
						}
						JavaSolution.ClearScope(Belvelio.ParserToDom.GeneralAST.GlobalScope);
						Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Clear();
						Belvelio.ParserToDom.GeneralAST.GlobalScope.ChildScopes.Clear();
					}
					Belvelio.ParserToDom.GeneralAST.GlobalSymbols.Clear();
					if (JavaAST.CurrentScope != null)
					{
						JavaAST.CurrentScope.DefinitionTable.Clear();
						JavaAST.CurrentScope.ChildScopes.Clear();
						// The global scope has no enclosing scope, so its table is cleared only
						// when there is one.
						if (JavaAST.CurrentScope.EnclosingScope != null)
							JavaAST.CurrentScope.EnclosingScope.DefinitionTable.Clear();
						JavaAST.CurrentScope = null;
					}
					// ScopeTable is cleared only while a compile unit is current.
					if (JavaAST.currentCompileUnit != null)
					{
						JavaAST.ScopeTable.Clear();
					}
				}
				catch (Exception ex2)
				{
					Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex2);
				}
				try
				{
					JavaAST.SymbolTable.Clear();
					Belvelio.ParserToDom.GeneralAST.AllSymbolsIDByFirstName.Clear();
					JavaAST.rootExprs.Clear();
				}
				catch (Exception ex3)
				{
					Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex3);
				}
				try
				{
					JavaAST.currentCompileUnit = null;
					// Replacements happen only once firstLoad is false, which GetGraph sets after
					// its first call here.
					if (!JavaAST.firstLoad)
					{
						JavaCompileUnit.static_cu = new CompileUnit();
					}
					if (!Belvelio.ParserToDom.GeneralAST.firstLoad)
					{
						BuiltInDefinition.SbyteDecl = new StructDecl();
					}
				}
				catch (Exception ex4)
				{
					Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex4);
				}
				// The package counter restarts at zero and the global list is rebuilt for each
				// run.
				ASP.JSPConverter.PackageCounter = 0;
				if (ASP.JSPConverter.globals != null)
				{
					ASP.JSPConverter.globals.Clear();
				}
				ASP.JSPConverter.globals = new ArrayList();
			}
			catch (Exception ex5)
			{
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex5);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ArrayList GetProjectsFiles(string fileName)
		{
			ArrayList projectFiles = new ArrayList();
			try
			{
				string line = string.Empty;
				string solutionDir = Path.GetDirectoryName(fileName).Trim();
				// A trailing backslash is added only when there is a directory, so a bare file
				// name yields plain relative paths.
				solutionDir = (solutionDir.Length > 0) ? (solutionDir + "\\") : string.Empty;
				using (StreamReader streamReader = new StreamReader(fileName, Configuration.CxEncoding))
				{
					while ((line = streamReader.ReadLine()) != null)
					{
						try
						{
							// Matches lines that begin with Project("{...}") = where the braces
							// hold only uppercase hex digits and hyphens.
							string pattern = "^Project\\(\"\\{(([0-9A-F])|-)*\\}\"\\) = ";
							Regex regex = new Regex(pattern);
							Match match = regex.Match(line);
							if (match.Success)
							{
								// The second comma field is the path: for Project("{…}") = "App",
								// "App\App.project", … it becomes App\App.project once quotes are
								// removed. A line with no comma throws here and is logged by the
								// per-line catch.
								string[] fields = line.Split(',');
								fields[1] = fields[1].Replace("\"", "").Trim();
								try
								{
									// When the path is a URL on the local host or a 127.0.0.
									// address and ends in .project, only the part after the last
									// slash is kept.
									if (fields[1].Contains("http://localhost") && fields[1].EndsWith(".project"))
									{
										int lastSlash = fields[1].LastIndexOf("/");
										fields[1] = fields[1].Substring(lastSlash + 1);
									}
									else if (fields[1].Contains("http://127.0.0.") && fields[1].EndsWith(".project"))
									{
										int lastSlash = fields[1].LastIndexOf("/");
										fields[1] = fields[1].Substring(lastSlash + 1);
									}
								}
								catch
								{
									/*ignore */
								}
								// The path is joined to the solution's folder, so an absolute path
								// gets the folder prepended too.
								projectFiles.Add(solutionDir + fields[1].Replace("\"", "").Trim());
							}
						}
						catch (Exception ex)
						{
							Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				Log.Write(MethodBase.GetCurrentMethod().Module + "->" + MethodBase.GetCurrentMethod().Name + ": " + ex2);
			}
			return projectFiles;
		}
	}
}

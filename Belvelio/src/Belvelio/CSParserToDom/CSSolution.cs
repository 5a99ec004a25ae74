using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Entry of the C# chain: the files (or every .cs file under a folder) of one solution become one Solution graph,
	/// then the C# resolve passes run. The per-file parse step needs the generated C# lexer and parser, which are not
	/// in the tree (no grammar): ParseFile logs each file it cannot parse, so only trees handed to GetGraph(Project,
	/// ...) by a caller reach the DOM.
	/// </summary>
	public class CSSolution : CSAST, ISolution
	{
		private string[] p_filenames;

		public CSSolution(string filename)
		{
			FileName = filename;
			p_filenames = Directory.Exists(filename)
				? Directory.GetFiles(filename, "*.cs", SearchOption.AllDirectories)
				: new string[] { filename };
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Environment.Exit(-1);
			}
			Solution graph = new Solution();
			return GetGraph(graph, father);
		}

		public Solution GetGraph(Solution graph, CSharpGraph father)
		{
			if (!(bool)Configuration.CxLicense["Audit"] && !(bool)Configuration.CxLicense["Wizard"] && !(bool)Configuration.CxLicense["Console"])
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Environment.Exit(-1);
			}
			try
			{
				ClearTables();
				startDefId = GeneralAST.defCount;
				int savedId = Configuration.GetNodeId("CS");
				if (savedId > 0)
					CSharpGraph.nodeId = savedId;
				else
					Configuration.SetNodeId("CS", CSharpGraph.nodeId);
				CSAST.firstLoad = false;
				GeneralAST.firstLoad = false;

				base.GetGraph(graph, father);
				graph.FileName = FileName;

				Project project = new Project();
				project._father = graph;
				foreach (string file in p_filenames)
				{
					if (CSCompileUnit.num_of_methods > Configuration.MAX_DOM_METHODS_TO_PROCESS)
						break;
					antlr.BaseAST tree = ParseFile(file);
					if (tree == null)
						continue;
					filename = file;
					CSCompileUnit unit = new CSCompileUnit(tree);
					unit.FileName = file;
					unit.GetGraph(project);
				}
				if (CSCompileUnit.static_cu.FileName.Count > 0)
				{
					project.CompileUnits.Add(CSCompileUnit.static_cu);
					CSCompileUnit.static_cu._father = project;
				}
				graph.Projects.Add(project);

				if (GeneralAST.AllSymbols.Count + SymbolTable.Count > 0 && Configuration.PROCESS_RESOLVE)
				{
					Log.Write("Starting ResolveSymbols");
					ResolveSymbols();
					Log.Write("Ending ResolveSymbols");
				}
			}
			catch (Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}

		/// <summary>The parse tree of one file; there is no C# lexer/parser in the tree, so none is produced.</summary>
		protected virtual antlr.BaseAST ParseFile(string file)
		{
			Log.Write("No C# parser available for " + file);
			return null;
		}

		/// <summary>Empties the tables a previous solution filled: names, scopes, symbols, the shared compile unit.</summary>
		public static void ClearTables()
		{
			try
			{
				GeneralAST.AllSymbolsIDByFirstName.Clear();
				GeneralAST.GlobalSymbols.Clear();
				Definition.fullNameCnt = 0;
				CSCompileUnit.num_of_methods = 0;
				if (GeneralAST.GlobalScope != null)
				{
					GeneralAST.GlobalScope.DefinitionTable.Clear();
					GeneralAST.GlobalScope.ChildScopes.Clear();
				}
				ResetTables();
				if (CSAST.firstLoad == false)
					CSCompileUnit.static_cu = new CompileUnit();
				if (GeneralAST.firstLoad == false)
					BuiltInDefinition.SbyteDecl = new StructDecl();
			}
			catch (Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
		}
	}
}

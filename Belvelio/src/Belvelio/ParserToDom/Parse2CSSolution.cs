/*
 * Drives the parse of a whole solution for several source languages. A derived class supplies the
 * project node and its conversion to a Project, and this base class wraps the result in a
 * Solution. GetGraph resets shared static tables and the definition start id, and restores or
 * saves the static node id under a per-language category. It then builds and adds one project, and
 * runs symbol resolution and expression resolution when any symbols were collected. Both GetGraph
 * overloads first check three license flags and end the process when none of them is set.
 */
using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.Windows.Forms;
using System.IO;
using antlr;

using Belvelio.Dom;
using Belvelio.CSParserToDom;
using Belvelio.ASPParserToDom; 
using Belvelio.JScriptParserToDom;
using Belvelio.VbScriptParserToDom;
using Belvelio.VbNetParserToDom;

namespace Belvelio.ParserToDom
{
	/// <summary>
	/// Base class for all solution parsing
	/// </summary>
	public abstract partial class Parse2CSSolution
		: CSAST, ISolution
	{
		/// <summary>
		/// All files given to the constructor; the first one also becomes FileName.
		/// </summary>
		private string[] p_filenames;

		#region Constructors/Destructors

		
		public Parse2CSSolution(string filename)		
		{
			FileName = filename;
			p_filenames = new string[1];
			p_filenames[0] = filename;
		}

		public Parse2CSSolution(string[] filenames)		
		{
			// An empty array leaves FileName unassigned, and the typed GetGraph then returns null
			// because File.Exists fails.
			if (filenames.Length>0)
				FileName = filenames[0];
			p_filenames = filenames;
		}


		#endregion
 
		#region IGraph Methods

		abstract protected Project getDomGraph(Solution graph, Project domProj, CSAST proj);

		abstract protected CSAST getProject(String[] p_filenames);

		#region GetGraph ()

		/// <summary>
		/// base implementation of Solution parsing;
		/// project parsing is delegated to the derived class.
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{

			if (
				!(bool)Configuration.CxLicense["Audit"] &&
				!(bool)Configuration.CxLicense["Wizard"] &&
				!(bool)Configuration.CxLicense["Console"]
				)
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 23)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				System.Environment.Exit(-1);
			}

			Solution graph = new Solution();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// The static tables and the definition start id are reset before any parsing starts. A
		/// thread abort is raised again by aborting the current thread; any other exception is
		/// logged and makes the method return null.
		/// </summary>
		public  Solution GetGraph(Solution graph, CSharpGraph father)
		{
			if (
				!(bool)Configuration.CxLicense["Audit"] &&
				!(bool)Configuration.CxLicense["Wizard"] &&
				!(bool)Configuration.CxLicense["Console"]
				)
			{
				MessageBox.Show("You are not allowed to use this product", "No License Found (code 24)", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				System.Environment.Exit(-1);
			}
			try
			{

				#region *** Clear static tables ***
			
				CSSolution.ClearTables();
				CSAST.startDefId = GeneralAST.defCount;

				#endregion

				#region Set lonely static id

				// The category is the key for the saved node id. A stored id above zero is
				// restored into CSharpGraph.nodeId; otherwise the current id is saved under that
				// category. Any solution type not listed keeps the category "VB2CS".
				string category = "VB2CS";
				if (this is VbNetSolution)
					category = "VbNet";
				else if (this is VbScriptSolution)
					category = "VbScript";
				else if (this is ASPSolution)
					category = "ASP";
				else if (this is Vb6ParserToDom.Vb6Solution)
					category = "VB6";
				else if (this is JScriptSolution)
					category = "JS";
				
				int savedId = Configuration.GetNodeId(category);
				if (savedId > 0)
					CSharpGraph.nodeId = savedId;
				else
					Configuration.SetNodeId(category, CSharpGraph.nodeId);
				
				#endregion

				CSAST.firstLoad = false;
				GeneralAST.firstLoad = false;
				#region Base Parsing ...
				base.GetGraph(graph, father);
				#endregion

				graph.FileName = FileName;


				#region Child

				// local vars
				Project domProj = null;

	
				// Returns null without parsing when the first file name is empty or the file does
				// not exist.
				if (FileName == "" || !File.Exists(FileName))
				{
					return null;
				}
				// project proper parsing ...
				CSAST proj = getProject(p_filenames);
				domProj = new Project();
				// The derived class may return null; then no project is added and the solution's
				// Name is left unset.
				domProj = getDomGraph(graph, domProj, proj);
			
				if (domProj != null)
				{

					graph.Projects.Add(domProj);

					graph.Name		= Path.GetFileName(proj.FileName);
				}

				#endregion

				// Resolution runs only when either symbol table has entries and PROCESS_RESOLVE is
				// on. Symbols are resolved before expressions, and each step catches its own
				// errors, so a failure in the first step still lets the second one run.
				if (
					GeneralAST.AllSymbols.Count + CSAST.SymbolTable.Count >
					0
				)
				{
					try 
					{
						Log.Write("Starting Resolver");
						#region Resolver Processes ...

						#region Symbol Resolution ...
						try 
						{
							if (Configuration.PROCESS_RESOLVE) 
							{
								Log.Write("Starting ResolveSymbols");
								ResolveSymbols();
								Log.Write("Ending ResolveSymbols");
							}
						}
						catch (System.Threading.ThreadAbortException) 
						{
							System.Threading.Thread.CurrentThread.Abort();
						}
						catch (Exception e) 
						{
							Log.Write(e);
						}
						#endregion

						#region Type Resolution ...

						try 
						{
							if (Configuration.PROCESS_RESOLVE) 
							{
								Log.Write("Starting ResolveExpressions");
								ResolveExpressions();
								Log.Write("Ending ResolveExpressions");
							}
						}
						catch (System.Threading.ThreadAbortException) 
						{
							System.Threading.Thread.CurrentThread.Abort();
						}
						catch (Exception e) 
						{
							Log.Write(e);
						}
						#endregion

						#endregion
					}
					catch (System.Threading.ThreadAbortException) 
					{
						System.Threading.Thread.CurrentThread.Abort();
					}
					catch (Exception e) 
					{
						Log.Write(e);
					}
					finally 
					{
						Log.Write("Ending Resolver");
					} 
				}


			} 
			catch (System.Threading.ThreadAbortException) 
			{
				System.Threading.Thread.CurrentThread.Abort();
			}
			catch (Exception e) 
			{
				Log.Write(e);
				return null;
			}
			return graph;
		}

		#endregion

		#endregion

	} //Parse2CSSolution
}

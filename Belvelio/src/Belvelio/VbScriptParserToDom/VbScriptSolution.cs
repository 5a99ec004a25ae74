/*
 * Connects VBScript parsing to the shared solution driver: it creates a VbScriptProject over the
 * given files and converts it to a Project through that project's GetGraph, passing the solution
 * as parent.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.CSParserToDom;
using Belvelio.ParserToDom;

namespace Belvelio.VbScriptParserToDom
{
	/// <summary>
	/// Summary description for VbScriptSolution.
	/// </summary>
	public class VbScriptSolution : Parse2CSSolution
	{
		public VbScriptSolution(string filename) : base(filename)
		{
		}

		public VbScriptSolution(string[] filenames) : base(filenames)
		{
		}


		protected override Project getDomGraph(Solution graph, Project domProj, CSAST proj)
		{
			Project prj = null;
			prj = ((VbScriptProject)proj).GetGraph(domProj, graph);
			return prj;
		}

		protected override CSAST getProject(string[] p_filenames)
		{ 
			return new VbScriptProject(p_filenames); 
		}

	}
}

/*
 * Makes the shared solution pipeline build VB.NET projects and turn each one into a DOM project.
 * getProject creates a VbNetProject, and getDomGraph casts back to that type, so the two overrides
 * must stay in step.
 */
using System;
using System.Windows.Forms;
using antlr;
using antlr.collections;

using ASP;
using CxGeneral;
using Belvelio.Plugin;
using Belvelio.CSParserToDom;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse.VbNet;
using GARVILIO.CSharp.Parse;

namespace   Belvelio.VbNetParserToDom
{
	public class VbNetSolution : Parse2CSSolution
	{
        public VbNetSolution(String filename) : base(filename){}
        public VbNetSolution(String[] filenames) : base(filenames){}

        protected override Project getDomGraph(Solution graph, Project domProj, CSAST proj)
		{
			Belvelio.Dom.Project p = null;

            // The cast holds only for projects made by getProject below, and the graph must be a
            // CSharpGraph.
            p = ((VbNetProject)proj).GetGraph(domProj, (CSharpGraph)graph);

			return p;
		}


        protected override CSAST getProject(String[] p_filenames)
		{
			return new VbNetProject(p_filenames);
		}
	}
}

/*
 * Adapts the Parse2CSSolution base to JScript sources: the constructors only hand one or several
 * file names to the base, getProject wraps file names in a JScriptProject, and getDomGraph asks
 * such a project to build its DOM Project inside the solution graph.
 */
using ASP2CS;
using System;
using Belvelio.Dom;
using Belvelio.CSParserToDom;
using Belvelio.ParserToDom;

namespace Belvelio.JScriptParserToDom
{
    public class JScriptSolution : Parse2CSSolution
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JScriptSolution(string filename) : base(filename)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JScriptSolution(string[] filenames) : base(filenames)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Project getDomGraph(Solution graph, Project domProj, CSAST proj)
        {
            Project domProject = null;

            // Both casts assume proj came from getProject and graph is a CSharpGraph; objects of
            // other types throw InvalidCastException here.
            domProject = ((JScriptProject)proj).GetGraph(domProj, (CSharpGraph)graph);

            return domProject;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override CSAST getProject(System.String[] p_filenames)
        {
            return new JScriptProject(p_filenames);
        }
    }
}

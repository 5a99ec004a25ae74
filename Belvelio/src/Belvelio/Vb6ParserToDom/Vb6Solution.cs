/*
 * Builds VB6 solutions: each project is created as a Vb6Project, and the base class later asks
 * that project for its DOM graph.
 */
using System.Windows.Forms;


using Belvelio.CSParserToDom;

using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Plugin;
using CxGeneral.PreProcessors.ASP;

using GARVILIO.CSharp.Parse;
using CxGeneral.Exceptions;
using System.Runtime.CompilerServices;

namespace Belvelio.Vb6ParserToDom
{
    public class Vb6Solution : Parse2CSSolution
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public Vb6Solution(string filename)
            : base(filename)
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Vb6Solution(string[] filenames)
            : base(filenames)
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override Project getDomGraph( Solution graph, Project domProj, CSAST proj )
        {
            Project graphProject = null;

            // The casts need proj to be a Vb6Project, which getProject guarantees, and graph to be
            // a CSharpGraph; any other type throws InvalidCastException.
            graphProject = ((Vb6Project)proj).GetGraph( domProj, (CSharpGraph)graph );

            return graphProject;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override CSAST getProject( string[] p_filenames )
        {

            // Every group of file names becomes one Vb6Project, which getDomGraph relies on when
            // it casts.
            return new Vb6Project( p_filenames );
        }
    }
}

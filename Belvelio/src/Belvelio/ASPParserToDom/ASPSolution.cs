/*
 * Binds Parse2CSSolution to ASP: getProject builds an ASPProject over the given files, and
 * getDomGraph asks that project for its graph.
 */
using Belvelio.Dom;
using Belvelio.CSParserToDom;
using Belvelio.ParserToDom;
using CxGeneral;


namespace Belvelio.ASPParserToDom
{
    public class ASPSolution : Parse2CSSolution
    {

        public ASPSolution(string filename)
            : base(filename)
        {
        }

        public ASPSolution(string[] filenames)
            : base(filenames)
        {
        }

        protected override Project getDomGraph(Solution graph, Project domProj, CSAST proj)
        {
            Project res = null;

            // The cast holds only for projects created by getProject below; any other CSAST type
            // would throw InvalidCastException.
            res = ((ASPProject)proj).GetGraph(domProj, (CSharpGraph)graph);

            return res;
        }


        protected override CSParserToDom.CSAST getProject(string[] p_filenames)
        {
            return new ASPProject(p_filenames);
        }
    }
}

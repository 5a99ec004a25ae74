/*
 * Holds a list of C++ expressions as a syntax node; it has no graph of its own, and its GetGraph
 * always throws.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPExpressions : CPPAST, IExpressions
    {
        public CPPExpressions(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            throw new System.MethodAccessException(
                "Code should never call GetGraph() on Expressions");
        }
    }
}

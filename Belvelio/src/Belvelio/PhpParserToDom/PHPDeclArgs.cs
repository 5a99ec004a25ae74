/*
 * Tree node for a PHP declared-argument list. GetGraph without a collection always throws
 * MethodAccessException. The ParamDeclCollection overload applies the base PhpAST handling, visits
 * each child sibling in turn, and returns the same collection.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpDeclArgs : PhpAST, IDeclArgs
    {
        public PhpDeclArgs(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
        }

        public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
        {
	        base.GetGraph(graph, father);

	        PhpAST t = getFirstChild();
	        while (t != null)
	        {
		        t = t.getNextSibling();
	        }

	        return graph;
        }
    }
}

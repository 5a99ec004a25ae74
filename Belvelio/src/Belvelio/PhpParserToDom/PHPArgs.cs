/*
 * Tree node for a PHP argument list. The one-argument GetGraph always throws. The ParamCollection
 * overload applies the base PhpAST handling, visits each child sibling in turn, and returns the
 * collection it was given.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpArgs : PhpAST, IArgs
    {
        public PhpArgs(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Args");
        }
        public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
        {
	        base.GetGraph(graph, father);

            PhpAST t = getFirstChild();
	        while (t != null)
	        {
		        t = t.getNextSibling();
	        }

	        // The caller gets back the same instance it passed in.
	        return graph;
        }
    }
}

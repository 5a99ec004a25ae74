/*
 * Tree node for a PHP operator; its GetGraph always throws MethodAccessException, so it yields no
 * graph node.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpOp : PhpAST,IOp
	{
		public PhpOp(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Op");
        }
    }
}

/*
 * Tree node for a PHP ternary operator; its GetGraph always throws MethodAccessException, so no
 * graph node is built from it.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpTernaryOp : PhpAST,ITernaryOp
	{
		public PhpTernaryOp(antlr.BaseAST tok):base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on TernaryOp");
        }
	}
}

/*
 * Tree node for a PHP unary operator; its GetGraph always throws MethodAccessException, so it
 * yields no graph node.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpUnaryOp : PhpAST,IUnaryOp
	{
		public PhpUnaryOp(antlr.BaseAST tok):base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on UnaryOp");
        }
    }
}

/*
 * Wraps a parsed token node as a CSAST tagged IUnaryOp; asking it for a graph always throws
 * MethodAccessException.
 */
using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CSParserToDom
{
	public class CSUnaryOp : CSAST, IUnaryOp
	{
		public CSUnaryOp(BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on UnaryOp");
		}
	}
}

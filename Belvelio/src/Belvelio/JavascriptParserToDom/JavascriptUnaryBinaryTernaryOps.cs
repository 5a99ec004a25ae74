/*
 * Javascript syntax-tree nodes for unary, binary and ternary operators, each built from an ANTLR
 * token through JavascriptAST and marked by its operator interface; none of them yields a graph,
 * because each GetGraph throws MethodAccessException.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
	public class JavascriptUnaryOp : JavascriptAST, IUnaryOp
	{


		public JavascriptUnaryOp(antlr.BaseAST tok) : base(tok) { }

	
		/// <summary>
		/// Unlike a null return, the exception stops the caller here, so a graph is never built
		/// from an operator node directly.
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on UnaryOp");
		}
    }


	public class JavascriptBinaryOp : JavascriptAST, IBinaryOp
	{

		public JavascriptBinaryOp(antlr.BaseAST tok) : base(tok) { }
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on BinaryOp");
		}
    }


	public class JavascriptTernaryOp : JavascriptAST, ITernaryOp
	{

		public JavascriptTernaryOp(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
    }
}

/*
 * Represents a unary operator node of the Java syntax tree, built from a parser token; it yields
 * no graph node, because GetGraph always throws MethodAccessException.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using antlr;
using System.Runtime.CompilerServices;

namespace Belvelio.JavaParserToDom
{
	public class JavaUnaryOp : JavaAST, IUnaryOp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaUnaryOp(BaseAST tok) : base(tok)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on UnaryOp");
		}
	}
}

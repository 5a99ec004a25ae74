/*
 * Represents a binary operator node of the Java syntax tree, built from a parser token; it
 * produces no graph node, because GetGraph always throws MethodAccessException.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using antlr;
using System.Runtime.CompilerServices;

namespace Belvelio.JavaParserToDom
{
	public class JavaBinaryOp : JavaAST, IBinaryOp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaBinaryOp(BaseAST tok) : base(tok)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on BinaryOp");
		}
	}
}

/*
 * Represents a generic operator node of the Java syntax tree, built from a parser token; it yields
 * no graph node, because GetGraph always throws MethodAccessException.
 */
using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.JavaParserToDom
{
	public class JavaOp : JavaAST, IOp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaOp(BaseAST tok) : base(tok)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Op");
		}
	}
}

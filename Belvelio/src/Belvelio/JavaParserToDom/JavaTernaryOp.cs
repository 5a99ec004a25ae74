/*
 * Represents a ternary conditional operator node of the Java syntax tree, built from a parser
 * token; it produces no graph node, because GetGraph always throws MethodAccessException.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;
using antlr;
using System.Runtime.CompilerServices;

namespace Belvelio.JavaParserToDom
{
	public class JavaTernaryOp : JavaAST, ITernaryOp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JavaTernaryOp(BaseAST tok) : base(tok)
		{
		}

		#region IAST Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
		#endregion
	}
}

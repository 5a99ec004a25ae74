using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// TernaryOp AST.
	/// </summary>
	public class RubyTernaryOp : RubyAST, ITernaryOp
	{
		/// <summary>
		/// Constructor for TernaryOp.
		/// </summary>
		/// <param name="tok">AST Token.</param>
		public RubyTernaryOp(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////

		/// <summary>
		/// Not supported by TernaryOp. Should not be called.
		/// </summary>
		/// <param name="father">Father of the node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// The ternary expression that owns this node converts it; calling this alone is
			// refused.
			throw new MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
	}
}

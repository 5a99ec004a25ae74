using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Binary Operator.
	/// </summary>
	public class RubyBinaryOp : RubyAST, IBinaryOp
	{

		/// <summary>
		/// Constructor for BinaryOp.
		/// </summary>
		/// <param name="tok">AST Token.</param>
		public RubyBinaryOp(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////

		/// <summary>
		/// Not supported by BinaryOp. Should not be called.
		/// </summary>
		/// <param name="father">Father of node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// The binary expression that owns this operator converts it; a direct call here always
			// throws.
			throw new MethodAccessException("Code should never call GetGraph() on BinaryOp");
		}

	}
}

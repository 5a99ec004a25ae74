using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO;
using GARVILIO.CSharp.Parse;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Unary Operator.
	/// </summary>
    public class RubyUnaryOp : RubyAST, IUnaryOp
    {
		/// <summary>
		/// Construtor for UnaryOp.
		/// </summary>
		/// <param name="tok">AST Token.</param>
        public RubyUnaryOp(antlr.BaseAST tok) : base(tok)
        {
        }
		/////////////////////////////////////////////

		/// <summary>
		/// Not supported by UnaryOp. Should not be called.
		/// </summary>
		/// <param name="father">Father of the node.</param>
		/// <returns>By signature, IGraph.</returns>
        public override IGraph GetGraph(CSharpGraph father)
        {
            // A unary operator has no graph apart from its operand expression, so this entry point
            // always throws.
            throw new MethodAccessException("Code should never call GetGraph() on UnaryOp");
        }
    }
}

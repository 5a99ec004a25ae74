using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Operator AST.
	/// </summary>
    public class RubyOp : RubyAST, IOp
    {
		/// <summary>
		/// Constructor for Op.
		/// </summary>
		/// <param name="tok">AST Token.</param>
        public RubyOp(antlr.BaseAST tok) : base(tok)
        {
        }
		/////////////////////////////////////////////

		/// <summary>
		/// Not supported by Op. Should not be called.
		/// </summary>
		/// <param name="father">Father of the node.</param>
		/// <returns>By signature, IGraph.</returns>
        public override IGraph GetGraph(CSharpGraph father)
        {
            // Operators are consumed by the expression that contains them, so a standalone
            // conversion is refused.
            throw new MethodAccessException("Code should never call GetGraph() on Op");
        }
    }
}

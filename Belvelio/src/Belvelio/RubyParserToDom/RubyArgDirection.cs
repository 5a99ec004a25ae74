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
	/// Represents the Direction of a function call argument.
	/// </summary>
    public class RubyArgDirection : RubyAST, IArgDirection
    {
		/// <summary>
		/// The Constructor.
		/// </summary>
		/// <param name="tok">The AST Token.</param>
        public RubyArgDirection(antlr.BaseAST tok) : base(tok)
        {
        }
		/////////////////////////////////////////////

		/// <summary>
		/// Not Applicable. should not be called.
		/// </summary>
		/// <param name="father">The father of the node.</param>
		/// <returns>Never</returns>
        public override IGraph GetGraph(CSharpGraph father)
        {
            // Direction is read by the argument that owns it; converting this node alone has no
            // meaning, so the call is refused.
            throw new MethodAccessException("Code should never call GetGraph() on ArgDirection");
        }
    }
}

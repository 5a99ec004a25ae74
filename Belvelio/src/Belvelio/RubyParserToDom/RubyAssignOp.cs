using System;
using GARVILIO;
using GARVILIO.CSharp.Parse;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Assignment Operator.
	/// </summary>
	public class RubyAssignOp : RubyAST, IAssignOp
	{
		/// <summary>
		/// Constructor for AssignOp.
		/// </summary>
		/// <param name="tok">AST Token.</param>
		public RubyAssignOp(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////

		/// <summary>
		/// Not supported on AssignOp. Should not be called.
		/// </summary>
		/// <param name="father">Father of node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// The assignment operator is read by the assignment that owns it; converting it alone
			// is refused.
			throw new MethodAccessException("Code should never call GetGraph() on AssignOp");
		}
	}
}

using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO;
using GARVILIO.CSharp.Parse;

namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// ModifierAttributes AST.
	/// </summary>
	public class RubyModifierAttributes : RubyAST, IModifierAttributes
	{
		/// <summary>
		/// Constructor for ModifierAttributes.
		/// </summary>
		/// <param name="tok">AST Token.</param>
		public RubyModifierAttributes(antlr.BaseAST tok) : base(tok)
		{
		}
		/////////////////////////////////////////////////////////////

		/// <summary>
		/// Not relevant for ModifierAttributes. Should not be called.
		/// </summary>
		/// <param name="father">Father of the node.</param>
		/// <returns>By signature, IGraph.</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// This node only carries modifier tokens for its parent; it has no graph of its own,
			// so any direct conversion request is refused with an exception rather than yielding
			// an empty node.
			throw new MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}

	}
}

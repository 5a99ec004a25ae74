/*
 * Modifier-attributes parse-tree node that only takes its place in the node tree; its GetGraph
 * always throws MethodAccessException, so it never yields a graph itself.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCModifierAttributes:ObjectiveCAST, Belvelio.ParserToDom.IModifierAttributes
	{
		public ObjectiveCModifierAttributes(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}

		#endregion
	}
}

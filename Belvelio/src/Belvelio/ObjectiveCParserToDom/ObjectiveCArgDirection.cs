/*
 * Parse-tree node for an argument direction that only takes its place in the node tree; asking it
 * for a graph of its own always throws MethodAccessException.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCArgDirection:ObjectiveCAST, Belvelio.ParserToDom.IArgDirection
	{
		public ObjectiveCArgDirection(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}

		#endregion
	}
}

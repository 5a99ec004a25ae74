/*
 * Operator parse-tree node with no graph of its own: GetGraph always throws MethodAccessException.
 */
using System;

using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCOp:ObjectiveCAST, Belvelio.ParserToDom.IOp
	{
		public ObjectiveCOp(antlr.BaseAST tok): base(tok)
		{
		}

		#region IGraph Members

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Op");
		}
		#endregion
	}
}

/*
 * Converts a null-literal parse node into a NullLiteral graph with a null Value and the built-in
 * null result type. The one-argument overload creates the node and delegates to the typed
 * overload.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpNullLiteral: PhpPrimitiveExpr, INullLiteral
	{
		public PhpNullLiteral(antlr.BaseAST tok): base(tok)
		{
		}

		override public IGraph GetGraph(CSharpGraph father)
		{
			NullLiteral graph = new NullLiteral();
			return GetGraph(graph, father);
		}
		
		public NullLiteral GetGraph(NullLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = null;
			graph.ResultType = this.AddBuiltInDefinition("null");

			return graph;
		}
	}
}

/*
 * Turns a null literal node into a NullLiteral graph whose value is null and whose result type is
 * the built-in definition registered under the name "null".
 */
using antlr;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCNullLiteral:ObjectiveCPrimitiveExpr, Belvelio.ParserToDom.INullLiteral
	{
		public ObjectiveCNullLiteral(antlr.BaseAST tok): base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.NullLiteral graph = new Belvelio.Dom.NullLiteral();
			return GetGraph(graph, father);
		}

		public Belvelio.Dom.NullLiteral GetGraph(Belvelio.Dom.NullLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = null;
			graph.ResultType = AddBuiltInDefinition("null");
			return graph;
		}		
	}	
}

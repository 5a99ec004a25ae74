/*
 * Converts a binary-operator node into a Dom.BinaryExpr. The operator comes from the node's own
 * text, and Left and Right come from its first two children, parsed with the new BinaryExpr as
 * their father.
 */
namespace Belvelio.ApexParserToDom
{
	public class ApexBinaryExpr : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.IBinaryExpr
	{
		public ApexBinaryExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.BinaryExpr graph = new Belvelio.Dom.BinaryExpr();
			return GetGraph(graph,father);
		}

		public Dom.BinaryExpr GetGraph(Dom.BinaryExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			graph.Operator = Dom.BinaryExpr.OperatorFromString(this.getText());
			
			ApexAST t = getFirstChild();
			if(t is ApexExpression)
				graph.Left = ApexExpression.Parse((ApexExpression)t, graph);
			// If the first child is not an expression, Left stays unset, but the second sibling is
			// still tried as Right.
			t = t.getNextSibling();
			if(t != null && t is ApexExpression)
				graph.Right = ApexExpression.Parse((ApexExpression)t, graph);
			return graph;
		}
	}
}

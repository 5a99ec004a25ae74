/*
 * Converts a unary-operator node into a Dom.UnaryExpr. The operator comes from the node text, and
 * the operand is the first expression child, parsed with the UnaryExpr as its father.
 */
namespace Belvelio.ApexParserToDom
{  
    public class ApexUnaryExpr : ApexExpression, Belvelio.ParserToDom.IUnaryExpr
    {
        public ApexUnaryExpr(antlr.BaseAST tok): base(tok)
        {
        }

        public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
        {
            Dom.UnaryExpr graph = new Belvelio.Dom.UnaryExpr();
            return GetGraph(graph,father);
        }

		public Dom.UnaryExpr GetGraph(Dom.UnaryExpr graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Operator = Dom.UnaryExpr.OperatorFromString(this.getText());
			
			for (ApexAST t = getFirstChild();t != null;t = t.getNextSibling())
			{
				// Non-expression children before the operand are skipped, and the break keeps only
				// the first expression child as Right.
				if(t is ApexExpression)
				{
					graph.Right = ApexExpression.Parse((ApexExpression)t, graph);
					break;
				}
			}
			return graph;
		}
    }
}

/*
 * Builds a UnaryExpr from an operator token: the token's text selects the operator, and the first
 * expression child, found by scanning past any children that are not expressions, becomes Right;
 * any later children are ignored.
 */
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlUnaryExpr
	{

		public PLSqlUnaryExpr(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{

			UnaryExpr graph = new UnaryExpr();
			return GetGraph(graph, father);

		}

		public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);

			graph.Operator = UnaryExpr.OperatorFromString(getText());

			for(PLSqlAST child = getFirstChild(); child != null; child = child.getNextSibling())
				if(child is PLSqlExpression) 
				{
					graph.Right =  PLSqlExpression.Parse((PLSqlExpression)child, graph);
					break;
				}

  
			return graph;
    
		}

	}
}

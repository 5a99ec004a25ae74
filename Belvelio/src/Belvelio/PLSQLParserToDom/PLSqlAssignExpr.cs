/*
 * Turns an assignment token into an AssignExpr node: the token's own text selects the operator,
 * and its first and second children, when they are expressions, become Left and Right, each parsed
 * through PLSqlExpression.Parse with the new node as father.
 */
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlAssignExpr
	{

		public PLSqlAssignExpr(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{

			AssignExpr graph = new AssignExpr();
			return GetGraph(graph, father);

		}

		public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
   
			graph.Operator = AssignExpr.OperatorFromString(getText());

			PLSqlAST child = getFirstChild();
			if(child is PLSqlExpression) 
				graph.Left = PLSqlExpression.Parse((PLSqlExpression)child, graph);
			child = child.getNextSibling();
			if(child != null && child is PLSqlExpression) 
				graph.Right = PLSqlExpression.Parse((PLSqlExpression)child, graph);

  
			return graph;
    
		}

	}
}

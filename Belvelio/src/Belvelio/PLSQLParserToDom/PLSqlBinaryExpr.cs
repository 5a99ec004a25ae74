/*
 * Turns a binary-operator token into a BinaryExpr node: the token's own text selects the operator,
 * and its first and second children, when they are expressions, become Left and Right, parsed with
 * the new node as their father.
 */
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlBinaryExpr
	{

		public PLSqlBinaryExpr(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{
			BinaryExpr graph = new BinaryExpr();
			return GetGraph(graph, father);

		}

		public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
   
			graph.Operator = BinaryExpr.OperatorFromString(getText());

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

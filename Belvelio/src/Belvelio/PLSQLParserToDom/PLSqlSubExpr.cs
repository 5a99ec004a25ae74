/*
 * Wraps the token's first child, when it is an expression, in a SubExpr node as its inner
 * Expression, with the new node as father.
 */
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlSubExpr
	{
		public PLSqlSubExpr(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father) 
		{
			SubExpr graph = new SubExpr();
			return GetGraph(graph, father);
		}

		public SubExpr GetGraph(SubExpr graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			if(child is PLSqlExpression) 
				graph.Expression = PLSqlExpression.Parse((PLSqlExpression)child, graph);

			return graph;
		}
	}
}

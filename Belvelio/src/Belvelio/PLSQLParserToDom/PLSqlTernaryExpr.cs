/*
 * Builds a TernaryExpr from a conditional token whose children are read in order as Test, True and
 * False.
 */
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
    public partial class PLSqlTernaryExpr
    {

        public PLSqlTernaryExpr(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {

            base.GetGraph(graph, father);

			// Each later part is read only when every earlier child was an expression; for
			// example, a second child that is not an expression leaves both True and False unset.
			PLSqlAST child = getFirstChild();
			if(child != null) 
			{
				if(child is PLSqlExpression) 
				{
					graph.Test = PLSqlExpression.Parse((PLSqlExpression)child, graph);
					child = child.getNextSibling();
					if(child != null && child is PLSqlExpression)
					{
						graph.True = PLSqlExpression.Parse((PLSqlExpression)child, graph);
						child = child.getNextSibling();
						if(child != null && child is PLSqlExpression) 
						{
							graph.False = PLSqlExpression.Parse((PLSqlExpression)child, graph);
						}
					}
				}
				child = child.getNextSibling();	
			}
			return graph;
        }

    }
}

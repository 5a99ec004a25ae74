/*
 * Builds a CastExpr from a cast token by scanning its children in order: a TYPE_ child gives the
 * target type, a sub-expression gives the operand, and the scan stops at the first member access
 * that follows an operand or at the first other expression.
 */
using System;
using antlr;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public partial class PLSqlCastExpr
	{

		public PLSqlCastExpr(antlr.BaseAST tok) : base(tok) {
		}

		public override IGraph GetGraph(CSharpGraph father) 
		{
			CastExpr graph = new CastExpr();
			return GetGraph(graph, father);

		}

		public CastExpr GetGraph(CastExpr graph, CSharpGraph father) 
		{
			base.GetGraph(graph, father);
    		PLSqlAST child = getFirstChild();
			while(child != null)
			{
				if(child.Type == PLSqlTokenTypes.TYPE_) 
				{
					graph.TargetType = (TypeRef) ((PLSqlTypeRef)child).GetGraph(graph);
				} 
				else if(child is PLSqlSubExpr)
				{
					graph.Expression = PLSqlExpression.Parse((PLSqlExpression)(child.getFirstChild()), graph);
				}
				else if(graph.Expression != null && child is PLSqlMemberAccessExpr)
				{
					// A member access that follows the operand takes the operand as its target,
					// and the resulting node is reattached to the cast as its father.
					graph.Expression = ((PLSqlMemberAccessExpr)child).ParseMemberAccess((Expression)graph.Expression);
					graph.Expression._father = graph;
					break;
			    }
				else if(child is PLSqlExpression) 
				{
					graph.Expression = PLSqlExpression.Parse((PLSqlExpression)child, graph);
					break;
				}
				child = child.getNextSibling();
			}
    
			return graph;
    
		}
    
	}
}

/*
 * Builds a Dom.CastExpr from a cast node by walking its children. A TYPE_REF child gives the
 * target type, and the first operand expression found after it, possibly extended by a member
 * access, gives the operand.
 */
using System;

namespace Belvelio.ApexParserToDom
{	
	public class ApexCastExpr : Belvelio.ApexParserToDom.ApexExpression,Belvelio.ParserToDom.ICastExpr
	{
		public ApexCastExpr(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Dom.CastExpr graph = new Belvelio.Dom.CastExpr();
			return GetGraph(graph,father);
		}

		public Dom.CastExpr GetGraph(Dom.CastExpr graph, Dom.CSharpGraph father)
		{
			//decimal d = (decimal)4.5;
			//A a = (A) x;
			//x.y()->cast expr->member access expr->.->method invoke expr->method ref->member access expr
			base.GetGraph(graph,father);
			for(ApexAST t = getFirstChild(); t != null;t = t.getNextSibling())
			{
				if(t.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.TYPE_REF)
				{
					graph.TargetType = (Belvelio.Dom.TypeRef)((ApexTypeRef)t).GetGraph(graph);
					continue;
				}
				else if(t is ApexSubExpr)
				{
					// A parenthesized operand is unwrapped by parsing its first child. The loop
					// then continues, so a member access that follows can be attached to it.
					graph.Expression = ApexExpression.Parse((ApexExpression)t.getFirstChild(), graph);
					continue;
				}
				else if (graph.Expression != null && t is ApexMemberAccessExpr)
				{
					// When an operand already exists, a following member access is built on top of
					// it and replaces Expression. Its father is then set to the cast, because
					// ParseMemberAccess receives no father.
					graph.Expression = ((ApexMemberAccessExpr)t).ParseMemberAccess(graph.Expression);
					graph.Expression._father = graph;
					break;
				}
				else if(t is ApexExpression)
				{
					// Any other expression child becomes the operand and ends the walk, so later
					// children are never read.
					graph.Expression = ApexExpression.Parse((ApexExpression)t, graph);
					break;
				}
			}
			return graph;
		}
	}
}

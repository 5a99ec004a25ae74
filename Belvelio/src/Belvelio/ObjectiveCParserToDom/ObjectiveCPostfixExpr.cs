/*
 * Builds PostfixExpr graphs for ++ and -- in two ways. GetGraph reads a standalone node, parses
 * its first child as the operand and chooses the operator by token type. ParsePostfixExpr wraps an
 * already parsed target and chooses the operator by token text.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCPostfixExpr:ObjectiveCPrimaryFollowExpression, Belvelio.ParserToDom.IPostfixExpr
	{
		public ObjectiveCPostfixExpr(antlr.BaseAST tok): base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();
			return GetGraph(graph, father);
		}

		public Belvelio.Dom.PostfixExpr GetGraph(Belvelio.Dom.PostfixExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			ObjectiveCAST first = getFirstChild();
			// A qualified-identifier operand is parsed with the new PostfixExpr as its father; any
			// other expression is parsed with the caller's father.
			if (first is ObjectiveCQualIdent)
			{
				graph.Left = ObjectiveCExpression.Parse((ObjectiveCExpression)first, graph);
			}
			else if (first is ObjectiveCExpression)
			{
				graph.Left = ObjectiveCExpression.Parse((ObjectiveCExpression)first, father);
			}

			// POST_INC maps to increment and POST_DEC to decrement; any other type leaves the operator
			// unset.
			if (_tok.Type == ObjectiveCTokenTypes.POST_INC)
			{
				graph.Operator = PostfixOperator.Increment;
			}
			else if (_tok.Type == ObjectiveCTokenTypes.POST_DEC)
			{
				graph.Operator = PostfixOperator.Decrement;
			}
			graph._father = father;

			return graph;
		}

		public Belvelio.Dom.PostfixExpr ParsePostfixExpr(Belvelio.Dom.Expression targ)
		{
			Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();

			graph.Left = targ;
			string strTok = getText();

			// Text other than "++" or "--" leaves Operator unset; unlike GetGraph, this path sets
			// LinePragma and no father.
			if (strTok == "++")
			{
				graph.Operator = PostfixOperator.Increment;
			}
			else if (strTok == "--")
			{
				graph.Operator = PostfixOperator.Decrement;
			}

			graph.LinePragma = LinePragma;
			return graph;
		}	
	}
}

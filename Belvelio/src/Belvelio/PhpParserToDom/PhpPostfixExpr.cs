/*
 * Builds PostfixExpr nodes for ++ and -- in two ways. GetGraph parses the operand from the node's
 * first child, while ParsePostfixExpr wraps a target that has already been parsed. Both pick the
 * operator from the token text and copy the node's position; any other text leaves Operator unset.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpPostfixExpr: PhpPrimaryFollowExpression , IPostfixExpr
	{
		
		public PhpPostfixExpr(antlr.BaseAST tok): base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			PostfixExpr graph = new PostfixExpr();
			return GetGraph(graph, father);
		}

		public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
		{
			PhpAST child = getFirstChild();
			if (child is PhpExpression)
				graph.Left = PhpExpression.Parse((PhpExpression)child,father);
			if (_tok.getText() == "++")
				graph.Operator = PostfixOperator.Increment;
			else if (_tok.getText() == "--")
				graph.Operator = PostfixOperator.Decrement;
			// Only GetGraph sets the father here; ParsePostfixExpr leaves it to its caller.
			graph._father = father;
			graph.LinePragma = LinePragma;
			return graph;
		}
		
		public PostfixExpr ParsePostfixExpr(Expression targ)
		{
			PostfixExpr graph = new PostfixExpr();
			graph.Left=targ;
			string s = this.getText();
			if (s == "++")
				graph.Operator = PostfixOperator.Increment;
			else if (s == "--")
				graph.Operator = PostfixOperator.Decrement;
			graph.LinePragma = LinePragma;
			return graph;
		}
	}

}

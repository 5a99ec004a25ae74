/*
 * Converts a PHP while node into an IterationStmt marked While, inside one block scope. The first
 * child becomes Test when it is an expression. Its next sibling is the body: a single statement, a
 * statement list, or a bare expression wrapped in an ExprStmt.
 */
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpIterationWhileStmt.
	/// </summary>
	public class PhpIterationWhileStmt :  PhpStatement, IIterationStmt
	{
		public PhpIterationWhileStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph, father);
		}

		public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph, father);
			graph.IterationType = IterationType.While;
			PhpAST tok = getFirstChild();
			if((tok!=null)&&(tok is PhpExpression)) //Test expression
			{
				graph.Test = PhpExpression.Parse((PhpExpression)tok,graph);
			}
			// Advances even when the first child was not an expression, so that child is skipped
			// instead of being treated as the body; the node is expected to have at least one
			// child.
			tok = tok.getNextSibling();
			if(tok!=null)
			{
				//Statement section
				if(tok is PhpStatement)
				{
					Statement term =  PhpStatement.ParseStatement((PhpStatement)tok, graph);
					if (term!=null) graph.Statements.Add(term);
				}
				if(tok is PhpStatements)
					((PhpStatements)tok).GetGraph(graph.Statements, graph);
				else if(tok is PhpExpression) //in case it is an expression(new IDE feature)
				{
						ExprStmt term = new ExprStmt();
						PhpExprStmt pclazz = new PhpExprStmt(tok._tok);
						pclazz.GetGraph(term,graph);
						graph.Statements.Add(term);
				}
			}
			CloseScope();
			// Called after CloseScope, recording the test under the IterationStmt type with the
			// property name Test.
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}
}

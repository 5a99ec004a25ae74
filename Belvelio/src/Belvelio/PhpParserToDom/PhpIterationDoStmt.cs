/*
 * Converts a PHP do-while node into an IterationStmt marked Do, inside one block scope. The first
 * child is the loop body: a single statement, a statement list, or a bare expression wrapped in an
 * ExprStmt. Its next sibling, when it is an expression, becomes Test.
 */
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpIterationDoStmt.
	/// </summary>
	public class PhpIterationDoStmt : PhpStatement, IIterationStmt
	{
		public PhpIterationDoStmt(antlr.BaseAST tok) : base(tok)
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
			graph.IterationType = IterationType.Do;
			PhpAST tok = getFirstChild();
			if(tok!=null)
			{
				//Expression(s) section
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
			// The test is read after the body, in do-while order; the body child is expected to
			// exist because its sibling is read without a null check.
			tok = tok.getNextSibling();
			if((tok!=null)&&(tok is PhpExpression)) //Test expression
			{
				graph.Test = PhpExpression.Parse((PhpExpression)tok, graph);
			}
			CloseScope();
			// Registered after the scope closes; Test is left unset when the second child is
			// missing or is not an expression.
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}
}

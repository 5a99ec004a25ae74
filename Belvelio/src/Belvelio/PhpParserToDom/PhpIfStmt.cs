/*
 * Converts a PHP if node into an IfStmt. The first child is parsed as the condition, the next
 * sibling is the true branch, and the sibling after that, if present, is the false branch.
 * parseSection builds each branch from a single statement, a statement list or a bare expression,
 * each inside its own block scope.
 */
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpIfStmt.
	/// </summary>
	public class PhpIfStmt : PhpStatement,IIfStmt
	{
		public PhpIfStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			IfStmt graph = new IfStmt();
			return GetGraph(graph, father);
		}

		public IfStmt GetGraph(IfStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			PhpAST tok = getFirstChild();
			if(tok!=null)
			{
				//tok is the IfClause
				graph.Condition = PhpExpression.Parse((PhpExpression)tok, graph);
				tok = tok.getNextSibling();//move to the first if section
				// With no such sibling, parseSection returns the graph unchanged.
				graph = parseSection(graph, tok, true);
				if(tok!=null)
				{
					// Only reached when a true section exists, so a false section is looked for
					// only after a true one.
					tok = tok.getNextSibling();//move to the second if section
					if(tok!=null)
						graph = parseSection(graph, tok, false);
				}
			}
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}

		/// <summary>
		/// Appends to TrueStatements or FalseStatements according to trueSection and returns the
		/// same graph it was given.
		/// </summary>
		private IfStmt parseSection(IfStmt graph, PhpAST tok, bool trueSection)
		{
			if(tok!=null)
			{
				//tok is the first(true section) or the second(false section) if section
				if(tok is PhpStatement) 
				{
					// Symbols added while building this branch go into a block scope that is
					// closed before the branch is done.
					OpenBlockScope();
					Statement term =  PhpStatement.ParseStatement((PhpStatement)tok, graph);
					if(term!=null) 
					{
						if(trueSection)
							graph.TrueStatements.Add(term);
						else
							graph.FalseStatements.Add(term);
					}
					CloseScope();
				}
				// Not chained to the test above; the expression case is tried only when the node
				// is not a PhpStatements.
				if(tok is PhpStatements)
				{
					OpenBlockScope();
					if(trueSection)
						((PhpStatements)tok).GetGraph(graph.TrueStatements, graph);
					else
						((PhpStatements)tok).GetGraph(graph.FalseStatements, graph);
					CloseScope();
				}
				else if(tok is PhpExpression)
				{
					OpenBlockScope();
					ExprStmt term = new ExprStmt();
					PhpExprStmt pclazz = new PhpExprStmt(tok._tok);
					pclazz.GetGraph(term,graph);
					if(trueSection)
						graph.TrueStatements.Add(term);
					else
						graph.FalseStatements.Add(term);
					CloseScope();
				}
			}
			return graph;
		}
	}
}

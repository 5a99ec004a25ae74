/*
 * Converts a PHP for node into an IterationStmt marked For, within one block scope. Children are
 * consumed in a fixed order, and each is optional and recognized by its underlying token type.
 * Init goes into graph.Init, the test into Test and the increment into graph.Increment, followed
 * by the body.
 */
using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpIterationStmt.
	/// </summary>
	public class PhpIterationForStmt : PhpStatement, IIterationStmt
	{
		public PhpIterationForStmt(antlr.BaseAST tok) : base(tok)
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
			graph.IterationType = IterationType.For;
			PhpAST tok = getFirstChild();
			// The type is read from the wrapped antlr token, not the PhpAST node; when a section
			// is absent, tok stays in place so the next check sees the same child.
			if((tok!=null)&&(((antlr.BaseAST)tok._tok).Type==17)) //init statement
			{
				if(tok is PhpStatements)
					((PhpStatements)tok).GetGraph(graph.Init, graph);
				tok = tok.getNextSibling();
			}
			if((tok!=null)&&(((antlr.BaseAST)tok._tok).Type==18)) //test statement
			{
				// The child is rewrapped as a new PhpExpression on the same token, so it is parsed
				// as an expression whatever PhpAST subtype it was.
				graph.Test = PhpExpression.Parse(new PhpExpression(tok._tok), graph);
				tok = tok.getNextSibling();
			}
			if((tok!=null)&&(((antlr.BaseAST)tok._tok).Type==19)) //incrementation statement
			{
				if(tok is PhpStatements)
					((PhpStatements)tok).GetGraph(graph.Increment, graph);
				tok = tok.getNextSibling();
			}
			// Whatever child remains after the three optional header sections is taken as the
			// body.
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
			AddRootExpression(graph.Test, graph.GetType(), "Test");
			return graph;
		}
	}
}

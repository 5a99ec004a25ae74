/*
 * Converts parser tree nodes for throw and try/catch/finally statements into graph objects. Each
 * GetGraph(father) creates an empty graph and hands it to the typed overload. That overload first
 * runs base.GetGraph and then walks the node's children by Type. For try/catch/finally, the try
 * body, each catch clause and the finally block are each converted between a paired OpenBlockScope
 * and CloseScope.
 */
using System;
using antlr;
using antlr.collections;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using Belvelio.Logging;

namespace Belvelio.CSParserToDom
{
	public class CSThrowStmt :  CSStatement,  IThrowStmt
	{
		public CSThrowStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			ThrowStmt graph = new ThrowStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a throw statement.</summary>
		public ThrowStmt GetGraph (ThrowStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				case MSILConstants.conditional_expression: 
				{
					// ToThrow is set only from a conditional_expression child. If there are
					// several, the last one wins; if there are none, it is not assigned here.
					graph.ToThrow = CSExpression.Parse ((CSExpression) child, graph) ;
					break ;
				}
				default: 
				{
					break ;
				}
			}
			child = child.getNextSibling() ;
		}

		// This runs after the loop, so it is called even when no expression child set ToThrow.
		AddRootExpression (graph.ToThrow, graph.GetType (), "ToThrow") ;  
		return graph ;
		}
	}

	public class CSTryCatchFinallyStmt :  CSStatement,  ITryCatchFinallyStmt
	{
		public CSTryCatchFinallyStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			TryCatchFinallyStmt graph = new TryCatchFinallyStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a try/catch/finally statement.</summary>
		public TryCatchFinallyStmt GetGraph (TryCatchFinallyStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
				// Catch clauses and the finally block both sit under the LITERAL_catch child,
				// while a top-level STATEMENTS child holds the try body.
				if (child.Type == MSILConstants.LITERAL_catch) 
				{
					CSAST catchChild = child.getFirstChild ();
					while (catchChild != null)
					{
						if (catchChild.Type == MSILConstants.CATCH_CLAUSE)
						{
							// Every OpenBlockScope here is matched by a CloseScope before the next
							// sibling, so scope nesting is back to its entry depth after each
							// clause.
							OpenBlockScope () ;
							graph.CatchClauses.Add ((Catch)(((CSCatchClause)catchChild).GetGraph(graph)));
							CloseScope();
						}
						else 
						{
							if(catchChild.Type == MSILConstants.LITERAL_finally)
							{
								OpenBlockScope() ;
								// The finally node's first child must be a CSStatements; any other
								// node type makes this cast throw InvalidCastException.
								CSStatements finallyStatements = (CSStatements)catchChild.getFirstChild () ;
								finallyStatements.GetGraph (graph.Finally, graph) ;
								CloseScope() ;
							}
						}
						catchChild = catchChild.getNextSibling ();	
					}
				}
				else
				{
					if(child.Type == MSILConstants.STATEMENTS)
					{	
						OpenBlockScope() ;
						CSStatements tryStatements = (CSStatements)child;
						tryStatements.GetGraph (graph.Try, graph) ;
						CloseScope() ;
					}
				}
			child = child.getNextSibling() ;
		}
		return graph ;
		}
	}
}

using System;
using antlr;
using antlr.collections;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using Belvelio.Logging;

namespace Belvelio.CSParserToDom
{
	public class CSGotoStmt :  CSStatement,  IGotoStmt
	{
		public CSGotoStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			GotoStmt graph = new GotoStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a goto statement.</summary>
		public GotoStmt GetGraph (GotoStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;

		CSAST child = getFirstChild() ;

		while (child != null)
		{
			// A DEFAULT token is taken as a plain label name, as is an identifier.
			if(child.Type == MSILConstants.identifier  || child.Type == MSILConstants.DEFAULT)
			{
				graph.Label = child.getText() ;
			}

			// For goto default the label text is read from the child, not the LITERAL_default
			// token itself.
			if(child.Type == MSILConstants.LITERAL_default)
			{
				graph.Label = child.getFirstChild().getText();
			}
			else if(child is CSExpression)
			{
				graph.CaseLabel = CSExpression.Parse ((CSExpression) child, graph);
			}
			else
			{			
				// The child is a label which sends execution to a named label.
				if (child.Type == MSILConstants.SWITCH_LABEL)
				{
					graph.Label = child.getText() ;
				}
			}
			child = child.getNextSibling() ;
		}
		
		// Only the case expression is registered; a named label holds no expression.
		AddRootExpression (graph.CaseLabel, graph.GetType (), "CaseLabel") ;  
		return graph ;
		}
	}

	public class CSReturnStmt :  CSStatement,  IReturnStmt
	{
		public CSReturnStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			ReturnStmt graph = new ReturnStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a return statement.</summary>
		public ReturnStmt GetGraph (ReturnStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				default: 
				{
					// Only a conditional_expression child sets the returned value; return with no
					// value leaves Expression null.
					if(child.Type == MSILConstants.conditional_expression)
					{
						graph.Expression = CSExpression.Parse ((CSExpression) child, graph);
						AddRootExpression (graph.Expression, graph.GetType (), "Expression") ;
					}
					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		
		return graph ;
		}
	}

	public class CSBreakStmt :  CSStatement,  IBreakStmt
	{
		public CSBreakStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			BreakStmt graph = new BreakStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a break statement.</summary>
		public BreakStmt GetGraph (BreakStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		// Children are walked but ignored; break carries no operands.
		while (child != null)
		{
			switch (child.Type)
			{
				default: 
				{
					// There is no term for a break statement.
					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		
		return graph ;
		}
	}

	public class CSContinueStmt :  CSStatement,  IContinueStmt
	{
		public CSContinueStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			ContinueStmt graph = new ContinueStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a continue statement.</summary>
		public ContinueStmt GetGraph (ContinueStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		// Children are walked but ignored; continue carries no operands.
		while (child != null) 
		{	
			switch (child.Type)
			{
				default: 
				{
					// There is no term for a continue statement.
					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		
		return graph ;
		}
	}


	public class CSCheckedStmt :  CSStatement,  ICheckedStmt
	{
		public CSCheckedStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			CheckedStmt graph = new CheckedStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a checked statement.</summary>
		public CheckedStmt GetGraph (CheckedStmt graph, CSharpGraph father)
		{
			// The scope opens before the base call so the checked block's locals stay local to it.
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;

					break ;
				}
				default: 
				{
					// No other alternatives.

					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		CloseScope () ;

		return graph ;
		}
	}

	public class CSUncheckedStmt :  CSStatement,  IUncheckedStmt
	{
		public CSUncheckedStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			UncheckedStmt graph = new UncheckedStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a unchecked statement.</summary>
		public UncheckedStmt GetGraph (UncheckedStmt graph, CSharpGraph father)
		{
			// The scope opens before the base call so the unchecked block's locals stay local to
			// it.
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;
					break ;
				}
				default: 
				{
					// No other alternatives.

					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		CloseScope () ;
		
		return graph ;
		}
	}

	public class CSLockStmt :  CSStatement,  ILockStmt
	{
		public CSLockStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			LockStmt graph = new LockStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a lock statement.</summary>
		public LockStmt GetGraph (LockStmt graph, CSharpGraph father)
		{
			// The lock target is parsed inside the block scope along with the body.
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;
					break ;
				}
				case MSILConstants.conditional_expression: 
				{
					graph.Target = CSExpression.Parse ((CSExpression) child, graph) ;
					break ;
				}
				default: 
				{
					// No other alternatives.

					break ;
				}
			}
			child = child.getNextSibling() ;
		}
		CloseScope () ;

		AddRootExpression (graph.Target, graph.GetType (), "Target") ;  
		return graph ;
		}
	}

	public class CSUsingStmt :  CSStatement,  IUsingStmt
	{
		public CSUsingStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			UsingStmt graph = new UsingStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a using statement.</summary>
		public UsingStmt GetGraph (UsingStmt graph, CSharpGraph father)
		{
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null) 
		{
			switch (child.Type)
			{
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;
					break ;
				}
				case MSILConstants.conditional_expression: 
				{
					// The using header wraps either an expression or a variable declaration; the
					// walk stops at the first expression.
					CSAST exp_stmt = child.getFirstChild ();
					while (exp_stmt != null)
					{
						if (exp_stmt is CSExpression)
						{
							graph.Target = CSExpression.Parse ((CSExpression) exp_stmt, graph) ;
							break ;
						}
						else 
						{
							// A declaration does not end the walk, so a later expression sibling
							// can still set Target.
							if (exp_stmt is CSVariableDeclStmt)
							{
								graph.Declaration = (VariableDeclStmt)(((CSVariableDeclStmt)exp_stmt).GetGraph (graph)) ;
							}
						}
						exp_stmt = exp_stmt.getNextSibling () ;
					}
					
					break ;
				}
				default: 
				{
					// No other alternatives.
					break ;
				}
			}
			child = child.getNextSibling() ;
			
		}
		CloseScope () ;
		// For a declaration-only using, Target stays null when registered.
		AddRootExpression(graph.Target, graph.GetType(), "Target") ;
		return graph ;

		}
	}
}

using System;
using antlr;
using antlr.collections;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using Belvelio.Logging;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Builds a SwitchStmt node from a switch AST; sections may arrive either directly or grouped
	/// under a SWITCH_SECTIONS node.
	/// </summary>
	public class CSSwitchStmt :  CSStatement,  ISwitchStmt
	{
		public CSSwitchStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			SwitchStmt graph = new SwitchStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a switch statement.</summary>
		public SwitchStmt GetGraph (SwitchStmt graph, CSharpGraph father)
		{
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;

		while (child != null) 
		{
			switch (child.Type)
			{
				case MSILConstants.SWITCH_SECTION: 
				{
					graph.Cases.Add(
						(Case)((CSSwitchSection)child).GetGraph(graph)
						) ;
					break ;
				}
				// Grouped sections are added to this same graph, so both layouts end up in one
				// Cases list.
				case MSILConstants.SWITCH_SECTIONS: 
				{
					((CSSwitchSections)child).GetGraph (graph, father);
					break ;
				}
				case MSILConstants.conditional_expression: 
				{
					graph.Condition = CSExpression.Parse ((CSExpression) child, graph);

					break;
				}
				default: 
				{
					// No other alternatives.
					
					break ;
				}
			}
			child = child.getNextSibling() ;
		}

		// Runs after the loop so the condition is registered once, whatever child order the tree
		// uses.
		AddRootExpression (graph.Condition, graph.GetType (), "Condition") ;  
		return graph ;
		}
	}

	public class CSSwitchSection :  CSAST,  ISwitchSection 
	{
		public CSSwitchSection (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			Case graph = new Case() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a selection section.</summary>
		public Case GetGraph (Case graph, CSharpGraph father)
		{
		// The base call comes before the scope opens, so the section node itself is set up in the
		// enclosing scope.
		base.GetGraph (graph, father) ;
		// Each section gets its own scope; locals declared in one case are not visible to the
		// next.
		OpenBlockScope () ;
		CSAST child = getFirstChild() ;

		while (child != null)
		{
			bool moreLabels = false ;

			switch (child.Type)
			{
				case MSILConstants.SWITCH_LABEL: 
				{
					// Each label overwrites Condition, so a Case node keeps only one label's
					// value.
					graph.Condition = CSExpression.Parse((CSExpression)child.getFirstChild(), graph);

					CSAST next = child;
					// Assumes a label is never the last child; a null sibling here would throw.
					next = next.getNextSibling();

					// Stops the walk after the first of several labels; CSSwitchSections
					// reprocesses the section for the remaining ones.
					if(next.Type == MSILConstants.SWITCH_LABEL) moreLabels = true;

					break ;
				}
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;

					break ;
				}
				case MSILConstants.DEFAULT: 
				{
					graph.IsDefault = true;
						break;
				}
				case MSILConstants.conditional_expression: 
				{
					graph.Condition = CSExpression.Parse ((CSExpression) child, graph);

					break;
				}
				default: 
				{
					// No other alternatives.
					break ;
				}
			}
			if (moreLabels) break ;
			child = child.getNextSibling() ;
		}
		// Must pair with OpenBlockScope above even when the loop stops early on moreLabels.
		CloseScope () ;

		AddRootExpression (graph.Condition, graph.GetType (), "Condition") ;  
		return graph ;
		
		}
	}
	
	/// <summary>
	/// Expands a switch-sections node into Case entries, producing one Case per label.
	/// </summary>
	public class CSSwitchSections : CSAST,  ISwitchSections
	{
		public CSSwitchSections (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Create a graph for a selection statement.</summary>
		public SwitchStmt GetGraph (SwitchStmt graph, CSharpGraph father)
		{
		CSAST child = getFirstChild() ;

		while (child != null) 
		{
			switch (child.Type)
			{
				case MSILConstants.SWITCH_SECTION:
				{
				
					// The Case is added before the tree is altered, so it reflects the current
					// first label.
					graph.Cases.Add(
						(Case)((CSSwitchSection)child).GetGraph(graph)
						) ;
					 
					
					// A section with several labels: drop the first label and
					// process the same section again for the next one.
					if(child.getFirstChild() != null && child.getFirstChild().getNextSibling() != null 
						&& child.getFirstChild().getNextSibling().Type == MSILConstants.SWITCH_LABEL)
					{
						child._tok.setFirstChild(child.getFirstChild().getNextSibling()._tok);
					}
					else
					{
						// Only advances once the section has no further label to consume;
						// otherwise the same child is processed again.
						child = child.getNextSibling() ;	
					}
			
					break;
				}
				default: 
				{
					// No other alternatives.
					child = child.getNextSibling() ;			
					break ;
				}
			}

		}
		 
		return graph;
		}
	}

	/// <summary>
	/// Builds loop nodes for do, while, for and foreach; the kind is taken from the token text.
	/// </summary>
	public class CSIterationStmt : CSStatement,  IIterationStmt
	{
		/// <summary>
		/// Node type code for a loop test expression in this grammar.
		/// </summary>
		private const int TEST_EXPRESSION = 48 ;

		public CSIterationStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for an iteration statement.</summary>
		public IterationStmt GetGraph (IterationStmt graph, CSharpGraph father)
		{
			// The scope opens before the base call, unlike switch, so init-declared variables and
			// the node share one scope.
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;

			// Text matching is exact; any other spelling leaves IterationType at its default.
			if (this.getText () == "do")
			{
				graph.IterationType = IterationType.Do ;
			}
			else if (this.getText () == "while")
			{
				graph.IterationType = IterationType.While ;
			}
			else if (this.getText () == "for")
			{
				graph.IterationType = IterationType.For ;
			}
			else if (this.getText () == "foreach")
			{
				graph.IterationType = IterationType.ForEach ;
			}

		CSAST child = getFirstChild() ;

		while (child != null)
		{
			switch (child.Type)
			{
				case MSILConstants.INIT_STMT: 
				{
					((CSStatements)child).GetGraph (graph.Init, graph) ;
					break ;
				}
				case MSILConstants.INC_STMT: 
				{
					((CSStatements)child).GetGraph (graph.Increment, graph) ;
					break ;
				}
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;
					break ;
				}
				case TEST_EXPRESSION: 
				{
					// The test node is wrapped in a new CSExpression because it is not itself
					// typed as one.
					graph.Test = CSExpression.Parse (new CSExpression (child._tok), graph) ;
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

		AddRootExpression (graph.Test, graph.GetType (), "Test") ;  
		return graph ;
		
		}

	}
	
	public class CSInitStmt : CSStatements, IInitStmt
	{
		public CSInitStmt (antlr.BaseAST tok) : base (tok) {}
	}

	public class CSIncStmt : CSStatements, IIncStmt
	{
		public CSIncStmt (antlr.BaseAST tok) : base (tok) {}
	}

	public class CSForEachStmt : CSStatement,  IForEachStmt
	{
		public CSForEachStmt (antlr.BaseAST tok) : base (tok) {}

		/// <summary>Creates a new Graph Object and calls the correct GetGraph
		/// after it.
		/// </summary>
		public override IGraph GetGraph (CSharpGraph father)
		{
			ForEachStmt graph = new ForEachStmt() ;
			return GetGraph (graph, father) ;
		}

		/// <summary>Create a graph for a foreach statement.</summary>
		public ForEachStmt GetGraph (ForEachStmt graph, CSharpGraph father)
		{
			// Opens before processing so the loop variable defined below belongs to the loop scope
			// only.
			OpenBlockScope () ;
		base.GetGraph (graph, father) ;
		CSAST child = getFirstChild() ;


		while (child != null) 
		{
			switch (child.Type)
			{
				case MSILConstants.identifier: 
				{
					graph.Name = child.getText () ;
					break ;
				}
				case MSILConstants.TypeExpr: 
				{
					graph.Type = (TypeRef)(((CSTypeRef)child).GetGraph (graph)) ;
					break ;
				}
				case MSILConstants.STATEMENTS: 
				{
					((CSStatements)child).GetGraph (graph.Statements, graph) ;
					break ;
				}
				case MSILConstants.conditional_expression: 
				{
					graph.Collection = CSExpression.Parse ((CSExpression) child, graph) ;
					break ;
				}
				case MSILConstants.VariableDeclarator: 
				{
					// The declarator's first child holds the element type; the variable name is
					// the declarator's own text.
					graph.Type = (TypeRef)(((CSTypeRef)child.getFirstChild ()).GetGraph (graph)) ;
					graph.Name = child.getText () ;

					Belvelio.Dom.Declarator declarator = new Belvelio.Dom.Declarator ();
					declarator.Name = graph.Name ;
					VariableDeclStmt decl = new VariableDeclStmt () ;
					declarator._father = decl ;
					decl.Delcarators.Add (declarator) ;
					decl.Type = graph.Type ;
					decl._father = graph ;

					decl.LinePragma = new LinePragma (graph.LinePragma) ;
					// Places the variable just after the type text; with the type at column 9 and
					// length 3 the name sits at column 13. This writes to a copy of graph's
					// LinePragma, so the foreach node keeps its own column.
					decl.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1 ;

					// The type is registered as a symbol before the variable definition that
					// refers to it.
					AddSymbol (graph.Type, graph.Type.TypeName) ;
					AddDefinition (declarator, declarator.Name, graph.Type) ;

					graph.VariableDeclarator = decl ;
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

		AddRootExpression (graph.Collection, graph.GetType (), "Collection") ;  
		return graph ;
			
		}
	}
}

/*
 * Converts Apex parser tree nodes for statements into Belvelio DOM graph objects, covering
 * labeled, expression, declaration, if, switch, for, while, do, foreach, goto and return
 * statements. Most statement classes override GetGraph(father) to create the matching DOM node and
 * pass it to a typed GetGraph(graph, father), which calls base.GetGraph first and then walks the
 * node's children with getFirstChild and getNextSibling, choosing a branch by token type or node
 * class. Nested statements go to ApexStatement.ParseStatement or ApexStatements.GetGraph, and
 * expressions go to ApexExpression.Parse, always with the new graph as their father. Branch, case
 * and loop bodies are converted between OpenBlockScope and CloseScope calls, and most statements
 * register their top-level expression through AddRootExpression after their children are read.
 */
using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using Belvelio.Parsers.Csharp;

namespace Belvelio.ApexParserToDom
{
	/// <summary>
	/// Builds a LabeledStmt. An identifier child supplies the label text and a statement child
	/// becomes the labeled statement; if either kind occurs more than once, the last one read wins
	/// because each assignment overwrites the earlier one.
	/// </summary>
	public class ApexLabeledStmt:ApexStatement, ILabeledStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexLabeledStmt(BaseAST tok):base(tok)
		{			
		}	
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			LabeledStmt graph = new LabeledStmt();
			return GetGraph(graph,father);
		}
		public LabeledStmt GetGraph(LabeledStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while (tok != null )
			{
				if (tok is ApexIdent)
				{
					graph.Label = tok.getText();
				}
				else if (tok is ApexStatement)
				{
					graph.Statement = ApexStatement.ParseStatement((ApexStatement)tok,graph);
				}
				tok = tok.getNextSibling();
			}
			return graph;
		}
		///----------------------------------------------------------------------

	}
	/// <summary>
	/// Builds an ExprStmt from the first child only; any later siblings are ignored.
	/// </summary>
	public class ApexExprStmt:ApexStatement, IExprStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexExprStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			ExprStmt graph = new ExprStmt();
			return GetGraph(graph,father);
		}
		public ExprStmt GetGraph(ExprStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			if (tok is ApexExpression)
			{
				graph.Expression = ApexExpression.Parse((ApexExpression)tok,graph);
				// The parsed expression is registered as the statement's root under the property
				// name "Expression", keyed by the DOM node's runtime type.
				AddRootExpression(graph.Expression,graph.GetType(),"Expression");
			}
			else
			{
				// The root is registered even when the first child is not an ApexExpression or is
				// missing, so whatever graph.Expression already held is passed on.
				AddRootExpression(graph.Expression,graph.GetType(),"Expression");
			}
			return graph;
		}
		///----------------------------------------------------------------------

	}
	/// <summary>
	/// Builds a VariableDeclStmt from a TYPE_NAME child, which gives the declared type, and a
	/// VARIABLE_DECLARATORS child, which fills graph.Delcarators.
	/// </summary>
	public class ApexVariableDeclStmt:ApexStatement, IVariableDeclStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexVariableDeclStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			VariableDeclStmt graph = new VariableDeclStmt();
			return GetGraph(graph,father);
		}
		public VariableDeclStmt GetGraph(VariableDeclStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while (tok != null)
			{
				if (tok.Type==ApexTokenTypes.TYPE_NAME)
				{
					graph.Type = (TypeRef)((ApexTypeRef)tok).GetGraph(graph);
				}
				else if (tok.Type==ApexTokenTypes.VARIABLE_DECLARATORS)
				{
					// The declarators child is rewrapped as an ApexDeclarator over the same
					// underlying token, and that wrapper appends its results straight into
					// graph.Delcarators.
					ApexDeclarator decl = new ApexDeclarator(tok._tok);
					decl.GetGraph(graph.Delcarators, graph);
				}
				tok = tok.getNextSibling();
			}
			// Runs as a second pass after every child has been read, so each declarator gets the
			// statement's type whichever sibling order the type and declarators came in.
			foreach (Declarator decl in graph.Delcarators)
			{
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
		///----------------------------------------------------------------------

	}
	/// <summary>
	/// Works like ApexVariableDeclStmt, except that an ApexQualIdent child is also read as a
	/// declarator, in the same way as a VARIABLE_DECLARATORS child.
	/// </summary>
	public class ApexConstantDeclStmt:ApexStatement, IConstantDeclStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexConstantDeclStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			ConstantDeclStmt graph = new ConstantDeclStmt();
			return GetGraph(graph,father);
		}
		public ConstantDeclStmt GetGraph(ConstantDeclStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while (tok != null)
			{
				if (tok.Type==ApexTokenTypes.TYPE_NAME)
				{
					graph.Type = (TypeRef)((ApexTypeRef)tok).GetGraph(graph);
				}
				else if (tok.Type==ApexTokenTypes.VARIABLE_DECLARATORS)
				{
					ApexDeclarator decl = new ApexDeclarator(tok._tok);
					decl.GetGraph(graph.Delcarators, graph);
				}
				else if (tok is ApexQualIdent)
				{
					ApexDeclarator apexDecl = new ApexDeclarator(tok._tok);
					apexDecl.GetGraph(graph.Delcarators, graph);
				}
				tok = tok.getNextSibling();
			}
			// The type is copied onto every declarator only after the loop, so it applies to
			// declarators read both before and after the TYPE_NAME child.
			foreach (Declarator decl in graph.Delcarators)
			{
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
		///----------------------------------------------------------------------

	}
	/// <summary>
	/// Builds an IfStmt from up to three children in a fixed order: the condition, the then-branch
	/// and an optional else-branch.
	/// </summary>
	public class ApexIfStmt:ApexStatement, IIfStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexIfStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			IfStmt graph = new IfStmt();
			return GetGraph(graph,father);
		}
		public IfStmt GetGraph(IfStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();			
			if (tok != null)
			{
				// The first child is cast straight to ApexExpression, so the condition must come
				// first.
				graph.Condition = ApexExpression.Parse((ApexExpression)tok,graph);				
				tok = tok.getNextSibling();
				// tok is the then-branch node here; parseSection returns without adding anything
				// when it is null.
				graph = parseSection(graph, tok, true);
				// The else-branch is looked for only when a then-branch node exists, and it is the
				// sibling that follows it.
				if (tok != null)
				{
					tok = tok.getNextSibling();
					graph = parseSection(graph, tok, false);
				}
			}
			// The condition is registered even when the node has no children and Condition was
			// never set.
			AddRootExpression(graph.Condition,graph.GetType(),"Condition");			
			return graph;
		}
		///----------------------------------------------------------------------
		private IfStmt parseSection(IfStmt graph, ApexAST tok, bool trueSection)
		{
			if(tok != null)
			{
				if( tok is ApexStatement )
				{
					OpenBlockScope();
					Statement ns = ApexStatement.ParseStatement((ApexStatement)tok,graph);
					// A statement that ParseStatement returns as null is dropped, but the scope
					// opened above is still closed.
					if ( ns != null )
					{							
						if ( trueSection == true )
						{
							graph.TrueStatements.Add(ns);							
						}
						else
						{
							graph.FalseStatements.Add(ns);							
						}
					}				
					CloseScope();
				}
				// This test is not chained to the ApexStatement test above with else, so it is
				// checked after that branch has run.
				if( tok.Type == ApexTokenTypes.STATEMENTS)
				{
					OpenBlockScope();
					if( trueSection == true )
					{
						((ApexStatements)tok).GetGraph( graph.TrueStatements, graph);												
					}
					else
					{						
						((ApexStatements)tok).GetGraph( graph.FalseStatements,graph);						
					}
					CloseScope();
				}
				else if(tok.Type == ApexTokenTypes.EXPRESSION)
				{
					// A bare expression branch is wrapped as a statement: an ApexExprStmt over the
					// same underlying token fills a fresh ExprStmt, which is then added to the
					// chosen list.
					OpenBlockScope();
					ExprStmt eStmt = new ExprStmt();
					ApexExprStmt exprStmt = new ApexExprStmt(tok._tok);
					exprStmt.GetGraph(eStmt,graph);
					if ( trueSection == true )
					{
						graph.TrueStatements.Add(eStmt);
					}
					else
					{						
						graph.FalseStatements.Add(eStmt);
					}
					CloseScope();
				}
			}
			return graph;
		}
	}

	/// <summary>
	/// Builds a SwitchStmt. An EXPRESSION first child becomes the condition, and the cases are
	/// collected by ApexSwitchSections.
	/// </summary>
	public class ApexSwitchStmt:ApexStatement, ISwitchStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexSwitchStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			SwitchStmt graph = new SwitchStmt();
			return GetGraph(graph,father);
		}
		public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();			
			if (tok != null)
			{
				if ( tok.Type == ApexTokenTypes.EXPRESSION)
				{
					graph.Condition = ApexExpression.Parse( (ApexExpression)tok,graph);
				}
				// The sections reader is built over this switch node's own token, so it walks the
				// same children; its loop acts only on SWITCH_SECTION nodes, so the condition
				// child is passed over.
				ApexSwitchSections cases = new ApexSwitchSections(this._tok);
				cases.GetGraph(graph,father);
			}
			AddRootExpression(graph.Condition,graph.GetType(),"Condition");			
			return graph;
		}
		///----------------------------------------------------------------------
	}
	/// <summary>
	/// Collects the case labels of a switch. Inside each SWITCH_SECTION, every CASE or DEFAULT
	/// child starts a new Case appended to graph.Cases in source order.
	/// </summary>
	public class ApexSwitchSections:ApexAST, ISwitchSections
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexSwitchSections(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
		{
			ApexAST tok = getFirstChild();
			while(tok != null)
			{
				if(tok.Type==ApexTokenTypes.SWITCH_SECTION)
				{
					ApexAST section = tok.getFirstChild();
					while(section!=null)
					{
						if(section.Type==ApexTokenTypes.CASE)
						{
							Case caseGraph = new Case();						
							graph.Cases.Add(GetCaseGraph(section,graph,caseGraph));
						}
						else if(section.Type==ApexTokenTypes.DEFAULT)
						{
							Case defaultGraph = new Case();
							// A default label is marked by IsDefault; no CASE token is read for
							// it, so its Condition is never set from the tree.
							defaultGraph.IsDefault = true;							
							graph.Cases.Add(GetCaseGraph(section,graph,defaultGraph));
						}
						section = section.getNextSibling();
					}
				}
				tok = tok.getNextSibling();
			}
			return graph;
		}
		///----------------------------------------------------------------------
		private Case GetCaseGraph( ApexAST tok, CSharpGraph father, Case graph)
		{		
			base.GetGraph(graph,father);					
			OpenBlockScope();
			while( tok != null)
			{
				if( tok.Type == ApexTokenTypes.STATEMENTS)
				{
					((ApexStatements)tok).GetGraph(graph.Statements,graph);
				}
				else if( tok.Type == ApexTokenTypes.CASE )
				{
					graph.Condition = ApexExpression.Parse((ApexExpression)tok.getFirstChild(),graph);					
					ApexAST next = tok.getNextSibling();
					if(next != null)
					{
						// Stops at a CASE that directly follows another CASE. With children [CASE
						// 1, CASE 2, STATEMENTS], the Case for label 1 breaks at once and has no
						// statements, while the Case for label 2 goes on to the STATEMENTS and
						// takes the body.
						if( next.Type == ApexTokenTypes.CASE)
						{
							break;
						}
					}
				}
				tok = tok.getNextSibling();					
			}
			CloseScope();					
			// The condition is registered even for a default case whose Condition was not set
			// here.
			AddRootExpression(graph.Condition,graph.GetType(),"Condition");
			return graph;
		}
	}
	/// <summary>
	/// Builds an IterationStmt of type For from children tagged STATEMENT_INIT,
	/// STATEMENT_INCREMENT, STATEMENTS, ENDFOR, or a bare EXPRESSION used as the body.
	/// </summary>
	public class ApexIterationForStmt:ApexStatement, IIterationStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexIterationForStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph,father);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph,CSharpGraph father)
		{						
			// The scope opens before any child is read and closes after all of them, so the init
			// declarations, test, increment and body all share one block scope.
			OpenBlockScope();
			base.GetGraph(graph,father);
			graph.IterationType = IterationType.For;
			ApexAST tok = getFirstChild();
			while (tok !=null)
			{
				if (tok.Type==ApexTokenTypes.STATEMENT_INIT)
				{
					((ApexStatements)tok).GetGraph(graph.Init, graph);
				}
				else if (tok.Type==ApexTokenTypes.STATEMENT_INCREMENT)
				{
					((ApexStatements)tok).GetGraph(graph.Increment, graph);
				}
				else if (tok.Type == ApexTokenTypes.STATEMENTS)
				{
					((ApexStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if (tok.Type== ApexTokenTypes.ENDFOR)
				{
					// The loop test is read from the ENDFOR node, rewrapped as an ApexExpression
					// over its underlying token.
					ApexExpression expr = new ApexExpression(tok._tok);
					graph.Test = ApexExpression.Parse(expr,graph);
				}
				else  
				{
					// A body given as a single bare expression is wrapped in an ExprStmt and
					// appended to Statements.
					if (tok.Type == ApexTokenTypes.EXPRESSION)
					{
						ExprStmt nStatement = new ExprStmt();
						ApexExprStmt apexExStmt = new ApexExprStmt(tok._tok);
						apexExStmt.GetGraph(nStatement,graph);
						graph.Statements.Add(nStatement);
					}
				}
				tok = tok.getNextSibling();
			}
			CloseScope();
			AddRootExpression(graph.Test,graph.GetType(),"Test");
			return graph;
            }
		///----------------------------------------------------------------------
    }
	/// <summary>
	/// Builds an IterationStmt of type While from at most two children: an EXPRESSION test first,
	/// then a body that is either a STATEMENTS block or a single EXPRESSION.
	/// </summary>
	public class ApexIterationWhileStmt:ApexStatement, IIterationStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexIterationWhileStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph,father);
		}
		///----------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph,CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph,father);
			graph.IterationType = IterationType.While;
			ApexAST tok = getFirstChild();
			if(tok != null)
			{
				if( tok.Type == ApexTokenTypes.EXPRESSION)
				{
					// The test is rewrapped as a new ApexExpression over the child's underlying
					// token instead of being cast.
					graph.Test = ApexExpression.Parse(new ApexExpression(tok._tok),graph);
				}
				// The body is the second child whether or not the first one was an EXPRESSION.
				tok = tok.getNextSibling();
				if((tok != null) && (tok.Type == ApexTokenTypes.STATEMENTS))
				{
					((ApexStatements)tok).GetGraph(graph.Statements,graph);
				}
				else if((tok != null) && (tok.Type == ApexTokenTypes.EXPRESSION))
				{
					ExprStmt expStmt = new ExprStmt();
					ApexExprStmt nExpStmt = new ApexExprStmt(tok._tok);
					nExpStmt.GetGraph(expStmt,graph);
					graph.Statements.Add(expStmt);
				}
			}
			CloseScope();
			AddRootExpression(graph.Test,graph.GetType(),"Test");
			return graph;
		}
		///----------------------------------------------------------------------
	}
	/// <summary>
	/// Builds an IterationStmt of type Do. Its child order is the reverse of while: the body comes
	/// first, then the EXPRESSION test.
	/// </summary>
	public class ApexIterationDoStmt:ApexStatement, IIterationStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexIterationDoStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			IterationStmt graph = new IterationStmt();
			return GetGraph(graph,father);
		}
		///----------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IterationStmt GetGraph(IterationStmt graph,CSharpGraph father)
		{
			OpenBlockScope();
			base.GetGraph(graph,father);
			graph.IterationType = IterationType.Do;
			ApexAST tok = getFirstChild();
			if(tok != null)
			{
				if(tok.Type == ApexTokenTypes.STATEMENTS)
				{
					((ApexStatements)tok).GetGraph(graph.Statements,graph);					
				}
				else if(tok.Type == ApexTokenTypes.EXPRESSION)
				{
					ExprStmt expStmt = new ExprStmt();
					ApexExprStmt nExpStmt = new ApexExprStmt(tok._tok);
					nExpStmt.GetGraph(expStmt,graph);
					graph.Statements.Add(expStmt);
				}
			}
			// The test is taken from the sibling right after the body node.
			tok = tok.getNextSibling();
			if((tok != null)&&(tok.Type == ApexTokenTypes.EXPRESSION))
			{
				graph.Test = ApexExpression.Parse(new ApexExpression(tok._tok),graph);
			}				
			CloseScope();
			AddRootExpression(graph.Test,graph.GetType(),"Test");
			return graph;
		}
		///----------------------------------------------------------------------
	}

	/// <summary>
	/// Takes all of its conversion behaviour from ApexStatements; the class adds only the IInitStmt
	/// interface.
	/// </summary>
	public class ApexInitStmt:ApexStatements, IInitStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexInitStmt(BaseAST tok):base(tok)
		{			
		}
	}
	/// <summary>
	/// Takes all of its conversion behaviour from ApexStatements; the class adds only the IIncStmt
	/// interface.
	/// </summary>
	public class ApexIncStmt:ApexStatements, IIncStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexIncStmt(BaseAST tok):base(tok)
		{			
		}
	}

	/// <summary>
	/// Builds a ForEachStmt. An ENHANCED_FOR child holds the loop variable (PARAMETER_DEF) and the
	/// collection (EXPRESSION), and the body is a STATEMENTS block or a bare EXPRESSION.
	/// </summary>
	public class ApexForEachStmt:ApexStatement, IForEachStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexForEachStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			ForEachStmt graph = new ForEachStmt();
			return GetGraph(graph,father);
		}
		///----------------------------------------------------------------------
		public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
		{
			// The whole foreach is one block scope, so the loop variable registered below can be
			// seen only inside the loop.
			OpenBlockScope();
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while(tok != null)
			{
				if(tok.Type== ApexTokenTypes.ENHANCED_FOR)
				{
					ApexAST enForTok = tok.getFirstChild();
					while(enForTok != null)
					{
						if(enForTok.Type == ApexLexer.PARAMETER_DEF)
						{
							for (ApexAST varDecl = enForTok.getFirstChild(); varDecl != null; varDecl = varDecl.getNextSibling())
							{
								if (varDecl.Type==ApexTokenTypes.VARIABLE_DECLARATORS)
								{
									// The loop variable's name is the raw text of the
									// VARIABLE_DECLARATORS node.
									graph.Name= varDecl.getText();
								}
								else if (varDecl.Type==ApexTokenTypes.TYPE_NAME)
								{
									graph.Type = (TypeRef)((ApexTypeRef)varDecl).GetGraph(graph);
								}
							}
							// A VariableDeclStmt with a single Declarator is built for the loop
							// variable and parented to the foreach, so the variable is registered
							// with AddSymbol and AddDefinition like a declared local.
							Declarator decl = new Declarator();
							decl.Name = graph.Name;
							VariableDeclStmt statement = new VariableDeclStmt();
							decl._father = statement;
							statement.Delcarators.Add(decl);
							statement.Type = graph.Type;
							statement._father = graph;	
							statement.LinePragma = new LinePragma(graph.LinePragma);
							// Places the built declaration one column past the end of the type
							// reference. For example, a type at column 5 with length 7 gives
							// column 13, where the name starts after a single space.
							statement.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
							AddSymbol(graph.Type, graph.Type.TypeName);
							AddDefinition(decl, decl.Name, graph.Type);
							graph.VariableDeclarator = statement;
						}
						else if (enForTok.Type==ApexTokenTypes.EXPRESSION)
						{
							// The collection expression is the one registered as the root under
							// "Collection" after the loop.
							graph.Collection = ApexExpression.Parse((ApexExpression)enForTok, graph);
						}
						enForTok = enForTok.getNextSibling();
					}
				}
				else if(tok.Type==ApexTokenTypes.STATEMENTS)
				{
					((ApexStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if (tok.Type == ApexTokenTypes.EXPRESSION)
				{										
					ExprStmt nStatement = new ExprStmt();
					ApexExprStmt nExStmt = new ApexExprStmt(tok._tok);
					nExStmt.GetGraph(nStatement,graph);
					graph.Statements.Add(nStatement);
				}
				tok = tok.getNextSibling();
			}
			CloseScope();
			AddRootExpression(graph.Collection,graph.GetType(),"Collection");
			return graph;
		}
		///----------------------------------------------------------------------
	}

	/// <summary>
	/// Builds a GotoStmt. The label comes from a string or char literal, from the first child of a
	/// node whose type is 66, or from a CONTINUE token's own text, and an ApexExpression child
	/// becomes CaseLabel.
	/// </summary>
	public class ApexGotoStmt:ApexStatement, IGotoStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexGotoStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			GotoStmt graph = new GotoStmt();
			return GetGraph(graph,father);
		}
		///----------------------------------------------------------------------
		public GotoStmt GetGraph(GotoStmt graph,CSharpGraph father)
		{	
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while(tok != null)
			{
				if((tok.Type == ApexTokenTypes.STRING_LITERAL)||(tok.Type==ApexTokenTypes.CHAR_LITERAL))
				{
					graph.Label = tok.getText();
				}
				// This test is not chained to the literal test above, so for a literal node the
				// else-branches below are still checked.
				if(tok.Type == 66)
				{
					graph.Label = tok.getFirstChild().getText();
				}
				else if( (tok is ApexExpression))
				{
					graph.CaseLabel = ApexExpression.Parse((ApexExpression)tok,graph);
				}
				else if( (tok.Type == ApexTokenTypes.CONTINUE))
				{
					graph.Label = tok.getText();
				}
				tok = tok.getNextSibling();
			}
			// CaseLabel is registered even when no expression child was found.
			AddRootExpression(graph.CaseLabel,graph.GetType(),"CaseLabel");
			return graph;
		}
		///----------------------------------------------------------------------
	}

	/// <summary>
	/// Builds a ReturnStmt. Every EXPRESSION child is parsed, and if there are several the last one
	/// is kept.
	/// </summary>
	public class ApexReturnStmt:ApexStatement, IReturnStmt
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ApexReturnStmt(BaseAST tok):base(tok)
		{			
		}
		///----------------------------------------------------------------------
		public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
		{
			ReturnStmt graph = new ReturnStmt();
			return GetGraph(graph,father);
		}
		///----------------------------------------------------------------------
		public ReturnStmt GetGraph(ReturnStmt graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
			ApexAST tok = getFirstChild();
			while(tok != null)
			{
				if(tok.Type == ApexTokenTypes.EXPRESSION)
				{
					graph.Expression = ApexExpression.Parse((ApexExpression)tok,graph);
				}
			
				tok = tok.getNextSibling();
			}			
			// The expression is registered even for a bare return, where no EXPRESSION child set
			// it.
			AddRootExpression(graph.Expression,graph.GetType(),"Expression");
			return graph;
		}
		///----------------------------------------------------------------------
	}
}

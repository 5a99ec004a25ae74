/*
 * These classes turn Ruby parse-tree member nodes into DOM declaration graphs. Each parameterless
 * GetGraph creates an empty declaration and passes it to a typed overload, which fills it from the
 * node's children. Method, indexer, destructor and accessor conversions do their work between
 * OpenScope and CloseScope calls, while property and enum member conversions add their definitions
 * to whatever scope is current. Method bodies whose last statement is an expression have that
 * statement rewritten as a return. Base type lists become a TypeRefCollection whose dotted names
 * are built recursively from "::" and "." nodes.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.RubyParserToDom
{
	public class RubyMethodNode : RubyTypeMemberNode, ParserToDom.IMethodNode
	{
		public RubyMethodNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			MethodDecl newGraph = new MethodDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// Walks the children in order, so a later name child overwrites an earlier one; the
		/// definition and method variables are recorded before the scope opened here is closed.
		/// </summary>
		public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father)
		{
			RubyAST t;
			OpenScope(graph);
			base.GetGraph(graph, father);

			// Shared static counter, bumped once per converted method.
			RubyCompileUnit.num_of_methods++;

			// Every converted method is marked both virtual and override, whatever the source
			// says.
			graph.Attributes |=  Modifiers.Virtual | Modifiers.Override;

			//Get child's
			for (t = getFirstChild(); t != null; t = t.getNextSibling()) 
			{
				if (t.Type == RubyLexer.PARAMS) 
				{
					((RubyDeclArgs)t).GetGraph(graph.Parameters, graph);
				}
				else if (t.Type == RubyLexer.WRAPPING_PARENS) 
				{
					graph.ReturnType = (TypeRef)((RubyTypeRef)t).GetGraph(graph);
				}
				else if (t.Type == RubyLexer.DOT2 || t.Type == RubyLexer.DOT3 || t.Type == RubyLexer.METHOD_ARGS) 
				{
					// These three node kinds are cast to RubyQualIdent, so the parser must only
					// produce qualified identifiers under them.
					graph.Name = RubyQualIdent.GetFullName((RubyQualIdent)t);
				}
				else if (t is RubyIdent) 
				{
					graph.Name = t.getText();
				}
				else if (t.Type == RubyLexer.STATEMENTS && graph.Name!="InitializeComponent") 
				{
					((RubyStatements)t).GetGraph(graph.Statements, graph);
					// Mimics Ruby's implicit return of the last expression. The name test above
					// only works if the name child comes before STATEMENTS; otherwise Name is
					// still unset and InitializeComponent bodies are converted too.
					if(graph.Statements.Count > 0 && graph.Statements[graph.Statements.Count - 1] is ExprStmt)
					{
						// Scans to the last child: newTok ends as the last non-comment child,
						// while tmp ends as the very last child. For children [expr, comment],
						// newTok is expr and tmp is the comment.
						RubyAST tmp = t.getFirstChild(), newTok=null;
						if (tmp != null)
						{
							if (isNotComment(tmp))
							{
								newTok = tmp;
							}
							while (tmp.getNextSibling() != null)
							{
								tmp = tmp.getNextSibling();
								if (isNotComment(tmp))
								{
									newTok = tmp;
								}
							}
							if (newTok != null)
							{
								// A synthetic return node wraps the last real statement, so its
								// conversion yields a ReturnStmt around that expression.
								RubyReturnStmt retVal = new RubyReturnStmt(t._tok);
								retVal._tok.setFirstChild(newTok._tok);
								retVal.setText("return");
								retVal.setType(RubyLexer.LITERAL_return);
								LinePragma lpragma = new LinePragma(tmp.LinePragma);
								retVal.LinePragma = lpragma;
								ReturnStmt rtrn = (ReturnStmt)retVal.GetGraph(graph.Statements);
								// Overwrites the trailing ExprStmt in place, so the statement
								// count is unchanged.
								graph.Statements[graph.Statements.Count - 1]=rtrn;
							}
						}
					}
				}
			}

			AddDefinition(graph,graph.Name, graph.ReturnType);
			AddMethodVars(graph);
			CloseScope();
			return graph;
		}

		/// <summary>
		/// A node counts as a comment by any of the three comment token types or by being a
		/// RubyCommentNode.
		/// </summary>
		private static bool isNotComment(RubyAST ntok)
		{
			return !( ntok.Type == RubyLexer.SL_COMMENT || ntok.Type == RubyLexer.ML_COMMENT 
				|| ntok.Type == RubyLexer.DOC_COMMENT 
				|| ntok is RubyCommentNode);
		}
	}

	public class RubyPropertyNode : RubyTypeMemberNode, ParserToDom.IPropertyNode 
	{
		public RubyPropertyNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			PropertyDecl newGraph = new PropertyDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// Unlike the method conversion, this opens no scope of its own, so the definition at the
		/// end goes into the enclosing scope.
		/// </summary>
		public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			RubyAST t;
			for (t = getFirstChild(); t != null; t = t.getNextSibling()) 
			{
				if (t.Type == RubyLexer.WRAPPING_PARENS) 
				{
					graph.Type = (TypeRef)((RubyTypeRef)t).GetGraph(graph);
				}
				else if (t is RubyQualIdent) 
				{
					graph.Name = RubyQualIdent.GetFullName((RubyQualIdent)t);
				}
				else if (t is RubyIdent) 
				{
					// Plain identifiers get an "@" prefix; qualified names are kept as built.
					graph.Name = "@" + t.getText();
				}
				else if (t.Type == RubyLexer.EQUALS) 
				{
					// Each EQUALS child sets the property type and, by its text ("get" or "set"),
					// fills one accessor.
					graph.Type = (TypeRef) new RubyTypeRef(t._tok).GetGraph(graph);
					RubyAccessorNode acc = new RubyAccessorNode(t._tok);
					if (t.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = (AccessorDecl)acc.GetGraph(graph.GetAccessor, graph);
					}
					else if (t.getText() == "set")
					{
						graph.HasSet = true;
						// A synthetic "value" reference is registered before the set accessor is
						// converted, and its resolved Definition is then attached to the accessor.
						UnknownReference sym = new UnknownReference();
						sym.VariableName = "value";
						sym._father = father;
						sym.LinePragma = new LinePragma( LinePragma);
						AddSymbol(sym, sym.VariableName);
						graph.SetAccessor = (AccessorDecl)acc.GetGraph(graph.SetAccessor, graph);
						graph.SetAccessor.ValueDefinition = sym.Definition;
					}
				}
			}
						
			// Parents any accessor that conversion did not already parent; both accessor objects
			// are dereferenced here even if no get or set child was seen.
			if (graph.GetAccessor._father == null)
				graph.GetAccessor._father = graph;
					
			if (graph.SetAccessor._father == null)
				graph.SetAccessor._father = graph;

			// The lookup strips the "@" prefix, so a property named "@size" is defined only if
			// "size" is not already in the current scope.
			if ( !RubyAST.CurrentScope.DefinitionTable.Contains( graph.Name.TrimStart(new char[] { '@' } )))
			{
				AddDefinition(graph, graph.Name, graph.Type);
			}
			return graph;
		}
	}

	public class RubyEventNode : RubyTypeMemberNode , ParserToDom.IEventNode
	{
		public RubyEventNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			EventDecl newGraph = new EventDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// Only the shared member processing runs; the node's children are not inspected.
		/// </summary>
		public EventDecl GetGraph(EventDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		}
	}

	public class RubyIndexerNode : RubyTypeMemberNode, ParserToDom.IIndexerNode
	{
		public RubyIndexerNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			IndexerDecl newGraph = new IndexerDecl();
			return GetGraph(newGraph, father);
		}

		public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
		{
			// This opens a scope that is closed before the method returns.
			OpenScope(graph);
			base.GetGraph(graph, father);
			CloseScope();
			return graph;
		}
	}

	public class RubyOperatorNode : RubyTypeMemberNode , ParserToDom.IOperatorNode
	{
		public RubyOperatorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			OperatorDecl newGraph = new OperatorDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// As with events, only the base processing is applied.
		/// </summary>
		public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		}
	}

	public class RubyDestructorNode : RubyTypeMemberNode, ParserToDom.IDestructorNode
	{
		public RubyDestructorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			DestructorDecl newGraph = new DestructorDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// Statements are converted inside the destructor's scope, and the definition is recorded
		/// with a null type.
		/// </summary>
		public DestructorDecl GetGraph(DestructorDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			for (RubyAST t = getFirstChild(); t != null; t = t.getNextSibling()) 
			{
				if (t.Type == RubyLexer.STATEMENTS) 
				{
					((RubyStatements)t).GetGraph(graph.Statements, graph);
					continue;
				}
				if (t is RubyIdent) 
				{
					graph.Name = t.getText();
				}
			}
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}

	public class RubyAccessorNode : RubyTypeMemberNode , ParserToDom.IAccessorNode
	{
		public RubyAccessorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			AccessorDecl newGraph = new AccessorDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// The try/finally pairs CloseScope with OpenScope even on the early return or an
		/// exception.
		/// </summary>
		public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			try
			{
				base.GetGraph(graph, father);
				string name = getText();
				// Empty text leaves AccessorModifier at its default value.
				if (name != "") 
				{
					if (name == "get") 
					{
						graph.AccessorModifier = AccessorModifiers.Get;
					}
					else if (name == "set") 
					{
						graph.AccessorModifier = AccessorModifiers.Set;
					}
					else if (name == "add") 
					{
						graph.AccessorModifier = AccessorModifiers.Add;
					}
					else if (name == "remove") 
					{
						graph.AccessorModifier = AccessorModifiers.Remove;
					}
					else
					{
						// Unrecognized accessor text returns the graph without setting a modifier;
						// the finally block still closes the scope.
						return graph;
					}
				}
			}
			finally
			{
				CloseScope();
			}

			return graph;
		}
	}

	public class RubyEnumMemberNode : RubyTypeMemberNode , ParserToDom.IEnumMemberNode
	{
		public RubyEnumMemberNode(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			EnumMemberDecl newGraph = new EnumMemberDecl();
			return GetGraph(newGraph, father);
		}

		/// <summary>
		/// Name comes from the identifier child and Value from the ASSIGN expression; the
		/// definition is typed with curType.
		/// </summary>
		public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (RubyAST t = getFirstChild(); t != null; t = t.getNextSibling()) 
			{
				if (t is RubyIdent) 
				{
					graph.Name = t.getText();
					continue;
				}
				if (t.Type == RubyLexer.ASSIGN) 
				{
					graph.Value = RubyExpression.Parse((RubyExpression)t, graph);
				}
			}
			AddDefinition(graph, graph.Name, curType);
			return graph;
		}
	}

	////////////////////////////
	// Ruby 同IECSharp里面的IBaseTypes
	///////////////////////////
	public class RubyBaseTypes : RubyAST, ParserToDom.IBaseTypes
	{
		public RubyBaseTypes(antlr.BaseAST tok) : base(tok)
		{
		}

		//IGraph
		public override IGraph GetGraph(CSharpGraph father) 
		{
			TypeRefCollection newGraph = new TypeRefCollection();
			return GetGraph(newGraph, father);
		}

		//IBaseTypes
		public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (RubyAST t = getFirstChild(); t != null; t = t.getNextSibling()) 
			{
				if (t.Type == RubyLexer.WRAPPING_PARENS) 
				{
					graph.Add((TypeRef)((RubyTypeRef)t).GetGraph(graph));
					continue;
				}
				// Children with empty text are skipped rather than producing an empty TypeRef.
				if (!(t.getText() != "")) 
				{
					continue;
				}
				// Names that resolve to "" are dropped; every kept name is parented to the
				// collection and registered as a symbol.
				TypeRef tr = new TypeRef();
				tr.TypeName = GetFullName(t);
				if (tr.TypeName != "") 
				{
					tr._father = graph;
					graph.Add(tr);
					AddSymbol(tr, tr.TypeName);
				}
			}
			return graph;
		}

		/// <summary>
		/// Joins "::" and "." nodes into a dotted name. A "::" node with children A and B yields
		/// "A.B"; a "::" with no children yields "". A result ending in "." or ":" gets "@"
		/// appended, so "::" with children A and a childless "." yields "A." and then "A.@".
		/// </summary>
		private String GetFullName(RubyAST tok) 
		{
			String retVal = "";
			if (tok != null) 
			{
				retVal = tok.getText();
				if (tok.getText() == "::" || tok.getText() == ".") 
				{
					RubyAST t = tok.getFirstChild();
					if (t != null) 
					{
						retVal = GetFullName(t);
						RubyAST temp = t.getNextSibling();
						if (temp != null)
						{
							retVal = retVal + "." + GetFullName(temp);
						}
						else
						{
							// With only one child, the result is that child's name alone, and the
							// case is logged.
							Log.Write( "tested tok full name 1 at " + tok.LinePragma);
						}
					}
					else
					{
						retVal = "";
					}
					if (retVal.EndsWith(".") || retVal.EndsWith(":")) 
					{
						retVal += "@";
						Log.Write( "tested tok full name 3 at " + tok.LinePragma);
					}
				}
			}
			else
			{
				Log.Write( "tested tok full name 4 at " + tok.LinePragma);
			}
			return retVal;
		}
	}
}

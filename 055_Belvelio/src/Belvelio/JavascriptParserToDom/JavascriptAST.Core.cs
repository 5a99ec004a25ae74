using System;
using System.Collections;
using System.Reflection;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using T = Belvelio.JavascriptParserToDom.JavascriptTokenTypes;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// The core of the JavaScript tree walker: the state every node shares, one node of the parse tree with its
	/// children handed out through Factory, and the scopes and symbols the node classes enter.
	/// </summary>
	public partial class JavascriptAST
	{
		public static int startDefId = 0;
		public static bool firstLoad = true;
		private static DefinitionCollection p_symtab = new DefinitionCollection();
		public static DefinitionCollection SymbolTable
		{
			get { return p_symtab; }
		}

		private bool AllMembers = false;
		public bool PROCESS_ASPX = false;
		private SortedList FullNames = new SortedList();
		private Hashtable FullNamesHashTable = new Hashtable();
		private SortedList FullNamesArray = new SortedList();
		private SortedList VisitedClassesInst = new SortedList();
		private SortedList VisitedClassesDefs = new SortedList();
		private int Go2ChildrenLevelCounter = 0;
		private SortedList cached = new SortedList();

		private int ttype = JavascriptParserTokenTypes.NULL_TREE_LOOKAHEAD;
		protected string p_text;
		protected bool isDirty = false;
		protected TypeDecl curType = null;
		public antlr.CommonAST _tok = null;
		public static string filename = null;
		private string p_filename = null;
		private LinePragma p_linePragma;
		private static int mno = 0;
		public static CompileUnit currentCompileUnit = null;
		private static Scope p_currentScope = new Scope(null);
		private SortedList namespaceList;
		internal static ExpressionRootCollection rootExprs;

		public JavascriptAST()
		{
			AllMembers = Configuration.ALL_MEMBERS;
			PROCESS_ASPX = Configuration.PROCESS_ASPX;
			isDirty = true;
			p_filename = "";
			p_linePragma = new LinePragma();
			namespaceList = new SortedList();
			if (rootExprs == null)
				rootExprs = new ExpressionRootCollection();
		}

		public JavascriptAST(antlr.BaseAST tok) : this()
		{
			if (tok == null)
				return;
			_tok = tok as antlr.CommonAST;
			p_text = tok.getText();
			ttype = tok.Type;
			p_filename = filename;
			p_linePragma.FileName = filename;
			GARVILIO.CSharp.Parse.LinePragmaCommonAST lp = tok as GARVILIO.CSharp.Parse.LinePragmaCommonAST;
			if (lp != null)
			{
				p_linePragma.Line = lp.Line;
				p_linePragma.Column = lp.Column;
				p_linePragma.Length = lp.Length;
			}
		}

		public string FileName
		{
			get { return p_filename; }
			set { p_filename = value; }
		}

		public int Type
		{
			get { return ttype; }
			set { ttype = value; }
		}

		public LinePragma LinePragma
		{
			get { return p_linePragma; }
			set { p_linePragma = value; }
		}

		public virtual IGraph GetGraph(CSharpGraph father)
		{
			return null;
		}

		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			try
			{
				graph._father = father;
				graph._no = ++mno;
				graph.LinePragma = LinePragma;
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}

		public override string ToString()
		{
			return p_text + " (" + GetType().Name + ")";
		}

		public string getText() { return p_text; }
		public int getType() { return ttype; }
		public void setText(string text_) { p_text = text_; if (_tok != null) _tok.setText(text_); }
		public void setType(int ttype_) { ttype = ttype_; if (_tok != null) _tok.setType(ttype_); }

		public JavascriptAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public JavascriptAST getNextSibling()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
		}

		/// <summary>
		/// Picks the node class for a parse-tree node by its token type; a type no class handles gets a plain
		/// JavascriptAST.
		/// </summary>
		public JavascriptAST Factory(antlr.BaseAST tok)
		{
			if (tok == null)
				return null;
			switch (tok.Type)
			{
				case T.CLASS_DEF: return new JavascriptClassNode(tok);
				case T.EXTENDS_CLAUSE:
				case T.IMPLEMENTS_CLAUSE: return new JavascriptBaseTypes(tok);
				case T.OBJBLOCK: return new JavascriptMembers(tok);
				case T.MODIFIERS: return new JavascriptModifierAttributes(tok);
				case T.METHOD_DEF: return new JavascriptMethodNode(tok);
				case T.CTOR_DEF: return new JavascriptConstructorNode(tok);
				case T.VARIABLE_DEF: return new JavascriptFieldNode(tok);
				case T.PARAMETERS: return new JavascriptDeclArgs(tok);
				case T.PARAMETER_DEF: return new JavascriptDeclArg(tok);
				case T.TYPE: return new JavascriptTypeRef(tok);

				case T.SLIST: return new JavascriptStatements(tok);
				case T.FOR_INIT: return new JavascriptInitStmt(tok);
				case T.FOR_ITERATOR: return new JavascriptIncStmt(tok);
				case T.VAR: return new JavascriptVariableDeclStmt(tok);
				case T.CONST: return new JavascriptConstantDeclStmt(tok);
				case T.LABELED_STATEMENT: return new JavascriptLabeledStmt(tok);
				case T.IF: return new JavascriptIfStmt(tok);
				case T.SWITCH: return new JavascriptSwitchStmt(tok);
				case T.FOR:
					{
						// for (x in y) carries an IN node among its children; a counting for does not.
						antlr.collections.AST c = tok.getFirstChild();
						while (c != null && c.Type != T.IN && c.Type != T.FOR_EACH_CLAUSE)
							c = c.getNextSibling();
						if (c != null)
							return new JavascriptForEachStmt(tok);
						return new JavascriptIterationForStmt(tok);
					}
				case T.WHILE: return new JavascriptIterationWhileStmt(tok);
				case T.DO: return new JavascriptIterationDoStmt(tok);
				case T.RETURN: return new JavascriptReturnStmt(tok);
				case T.BREAK: return new JavascriptBreakStmt(tok);
				case T.CONTINUE: return new JavascriptContinueStmt(tok);
				case T.TRY: return new JavascriptTryCatchFinallyStmt(tok);
				case T.CATCH: return new JavascriptCatchClause(tok);
				case T.FINALLY: return new JavascriptFinallyStmt(tok);
				case T.THROW: return new JavascriptThrowStmt(tok);
				case T.SL_COMMENT:
				case T.BLOCK_COMMENT: return new JavascriptCommentNode(tok);

				case T.EXPR:
				case T.FOR_CONDITION: return new JavascriptExpression(tok);
				case T.ELIST: return new JavascriptArgs(tok);
				case T.METHOD_CALL: return new JavascriptInvokeExpr(tok);
				case T.INDEX_OP: return new JavascriptIndexerExpr(tok);
				case T.MEMBER_ACCESS: return new JavascriptMemberAccessExpr(tok);
				case T.POST_INC:
				case T.POST_DEC: return new JavascriptPostfixExpr(tok);
				case T.DOT: return new JavascriptQualIdent(tok);
				case T.IDENT: return new JavascriptIdent(tok);
				case T.THIS: return new JavascriptThisRefExpr(tok);
				case T.NEW:
					{
						// new T[n] has an ARRAY_DECLARATOR after the type; anything else creates an object.
						antlr.collections.AST c = tok.getFirstChild();
						if (c != null && c.getNextSibling() != null && c.getNextSibling().Type == T.ARRAY_DECLARATOR)
							return new JavascriptArrayCreateExpr(tok);
						return new JavascriptObjectCreateExpr(tok);
					}
				case T.ARRAY_INIT: return new JavascriptArrayInitExpr(tok);
				case T.LITERAL_typeof: return new JavascriptTypeOfExpr(tok);
				case T.BOOLEAN:
				case T.TRUE:
				case T.FALSE: return new JavascriptBooleanLiteral(tok);
				case T.NUM_INT:
				case T.HEX_DIGIT: return new JavascriptIntegerLiteral(tok);
				case T.NUM_FLOAT:
				case T.NUM_LONG:
				case T.NUM_DOUBLE: return new JavascriptRealLiteral(tok);
				case T.STRING_LITERAL: return new JavaStringLiteral(tok);
				case T.NULL:
				case T.UNDEFINED: return new JavascriptNullLiteral(tok);
				case T.LPAREN: return new JavaSubExpr(tok);
				case T.QUESTION: return new JavascriptTernaryExpr(tok);
				case T.ASSIGN:
				case T.PLUS_ASSIGN:
				case T.MINUS_ASSIGN:
				case T.STAR_ASSIGN:
				case T.DIV_ASSIGN:
				case T.MOD_ASSIGN:
				case T.SL_ASSIGN:
				case T.SR_ASSIGN:
				case T.BSR_ASSIGN:
				case T.BAND_ASSIGN:
				case T.BXOR_ASSIGN:
				case T.BOR_ASSIGN: return new JavascriptAssignExpr(tok);
				case T.UNARY_MINUS:
				case T.UNARY_PLUS:
				case T.INC:
				case T.DEC:
				case T.NEG:
				case T.LNOT:
				case T.VOID:
				case T.LITERAL_delete: return new JavascriptUnaryExpr(tok);
				case T.EQUAL:
				case T.NOT_EQUAL:
				case T.LOR:
				case T.LAND:
				case T.BOR:
				case T.BXOR:
				case T.BAND:
				case T.LE:
				case T.GE:
				case T.LTT:
				case T.GT:
				case T.SL:
				case T.SR:
				case T.BSR:
				case T.PLUS:
				case T.MINUS:
				case T.STAR:
				case T.DIV:
				case T.MOD:
				case T.INSTANCEOF:
				case T.IN: return new JavascriptBinaryExpr(tok);
				default: return new JavascriptAST(tok);
			}
		}
		public static ScopeCollection ScopeTable
		{
			get { return currentCompileUnit.ScopeTable; }
		}

		public static Scope CurrentScope
		{
			get { return p_currentScope; }
			set { p_currentScope = value; }
		}

		public void AddRootExpression(Belvelio.Dom.Expression expr, Type t, string propName)
		{
			// A null expression is not queued for attribution.
			if (expr == null)
				return;
			ExpressionRoot rootExpr = new ExpressionRoot();
			rootExpr.Expression = expr;
			rootExpr.Instance = t;
			rootExpr.PropertyName = propName;
			rootExprs.Add(rootExpr);
		}

		public Scope OpenBlockScope()
		{
			Scope scope = new BlockScope();
			scope.EnclosingScope = CurrentScope;
			ScopeTable.Add(scope);
			CurrentScope = scope;
			return scope;
		}

		public Scope OpenScope(IScope graph)
		{
			try
			{
				switch (graph.GraphType)
				{
					case GraphTypes.CompileUnit:
						currentCompileUnit = (CompileUnit)graph;
						if (GeneralAST.GlobalScope == null)
						{
							GeneralAST.GlobalScope = new AssemblyScope();
						}
						graph.Scope = GeneralAST.GlobalScope;
						break;
					case GraphTypes.NamespaceDecl:
						graph.Scope = new NamespaceScope();
						break;
					case GraphTypes.StructDecl:
					case GraphTypes.InterfaceDecl:
					case GraphTypes.ClassDecl:
					case GraphTypes.EnumDecl:
						graph.Scope = new TypeScope();
						break;
					case GraphTypes.MethodDecl:
					case GraphTypes.IndexerDecl:
					case GraphTypes.OperatorDecl:
					case GraphTypes.ConstructorDecl:
					case GraphTypes.DestructorDecl:
					case GraphTypes.AccessorDecl:
						graph.Scope = new MemberScope();
						break;
					default:
						throw new Exception("uncaught scope type");
				}

				graph.Scope.EnclosingScope = CurrentScope;
				if (CurrentScope != null)
				{
					CurrentScope.ChildScopes.Add(graph.Scope);
				}

				if (graph is IDeclaration)
				{
					((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
				}

				ScopeTable.Add(graph.Scope);
				CurrentScope = graph.Scope;
			}
			catch (Exception ex)
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
				return null;
			}

			return graph == null ? null : graph.Scope;
		}

		public IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
		{
			try
			{
				dgraph.Definition.Scope = CurrentScope;
				dgraph.Definition.SourceGraph = dgraph;
				dgraph.Definition.Name = name;
				dgraph.Definition.Type = type;
				dgraph.Definition.Id = GeneralAST.defCount++;
				GeneralAST.AddSymbol(dgraph.Definition.Id, (GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition);
				((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
				((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);
				if (dgraph is IScope)
				{
					if (dgraph is IOverloadable)
					{
						GARVILIO.CSharp.SymbolTable.Definition d = CurrentScope.Lookup(name);
						if (d == null)
						{
							CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
							GARVILIO.CSharp.SymbolTable.Definition added = CurrentScope.Lookup(name);
							((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)added).Definitions.Add(dgraph.Definition);
						}
						else if (d is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
						{
							if (CurrentScope.DefinitionTable[name] != null ||
								CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable[name] != null)
								((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
						}
						else if (dgraph.Definition is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
						{
							if (CurrentScope.DefinitionTable[name] != null)
								CurrentScope.DefinitionTable.Remove(name);
							if (CurrentScope.EnclosingScope.DefinitionTable[name] != null)
								CurrentScope.EnclosingScope.DefinitionTable.Remove(name);
							CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
							GARVILIO.CSharp.SymbolTable.Definition od = CurrentScope.Lookup(name);
							if (od != null)
								((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)od).Definitions.Add(dgraph.Definition);
							CurrentScope.Add(d, name);
						}
					}
					else if (CurrentScope.EnclosingScope != null)
					{
						CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
					}
				}
				else
				{
					CurrentScope.Add(dgraph.Definition, name);
				}
			}
			catch (Exception ex)
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
				return null;
			}
			return dgraph == null ? null : dgraph.Definition;
		}

		public IDefinition AddDefinition(IDeclaration dgraph, string name)
		{
			return AddDefinition(dgraph, name, null);
		}

		public GARVILIO.CSharp.SymbolTable.IDefinition AddBuiltInDefinition(string name)
		{
			BuiltInDefinition bd = (BuiltInDefinition)GeneralAST.GlobalScope.DefinitionTable[name];
			if (bd == null)
			{
				bd = new BuiltInDefinition();
				bd.Name = name;
				bd.Scope = GeneralAST.GlobalScope;
				bd.Id = GeneralAST.defCount++;
				GeneralAST.AddSymbol(bd.Id, bd);
				bd.AddNewDefinitionID(bd.Id);
				bd.AddNewInstanceID(bd.Id);
				GeneralAST.GlobalScope.DefinitionTable.Add(name, bd);
			}
			return bd;
		}

		public void CloseScope()
		{
			CurrentScope = CurrentScope.EnclosingScope;
		}

		public void AddSymbol(ISymbolRef sgraph, String name)
		{
			try
			{
				IDefinition symbol = sgraph.Definition;
				// A definition is created only once per symbol reference; later calls reuse it.
				if (symbol == null)
				{
					symbol = new GARVILIO.CSharp.SymbolTable.Definition();
					sgraph.Definition = symbol;
					symbol.Id = GeneralAST.defCount++;
					symbol.Name = name;
					symbol.SourceGraph = sgraph;
					GeneralAST.AddSymbol(symbol.Id, (GARVILIO.CSharp.SymbolTable.Definition)symbol);
					((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewDefinitionID(symbol.Id);
					((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewInstanceID(symbol.Id);
				}
				if (symbol.Scope == null)
				{
					symbol.Scope = CurrentScope;
				}
				symbol.SourceGraph = sgraph;
				symbol.Name = name;
				SymbolTable.Add((GARVILIO.CSharp.SymbolTable.Definition)symbol);
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
		}
	}
}

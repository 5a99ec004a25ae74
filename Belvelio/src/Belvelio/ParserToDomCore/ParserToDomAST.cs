/*
 * Gives the language AST classes one base that wraps a parse-tree node, builds DOM graphs with
 * their scopes and definitions, and answers the lookups the resolve passes make. While a file is
 * walked, a node's GetGraph stamps its graph with parent, number and position, OpenScope and
 * CloseScope move the static CurrentScope in and back out, and AddDefinition registers each
 * declaration in GeneralAST's tables and in a scope, so each OpenScope must be matched by one
 * CloseScope in nesting order. Afterwards GetTargetDefinition finds the type a member access is
 * made on, GetNamespaceList gathers the imports visible at a definition, and Go2Fathers and
 * Go2Children add same-named members of base and derived classes to a definition's resolved ids.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ParserToDom
{
	/// <summary>
	/// The scope, symbol and resolve helpers shared by the language AST classes (PhpAST, PerlAST, PLSqlAST, ...),
	/// written once: wrapping a parse-tree node, the scope and definition bookkeeping the node classes use
	/// while they build the DOM, and the lookups the resolve passes share. TAst is the language's own
	/// class, so each language keeps its own statics (symbol table, compile unit, current scope, file name,
	/// node counter, root expressions), read as before, e.g. PerlAST.currentCompileUnit. A language whose
	/// helper differs overrides the virtual member. Deriving from GeneralAST, a language class reads the
	/// shared tables (AllSymbols, GlobalScope, ...) unqualified, as JavaAST and VBAST did before.
	/// </summary>
	public abstract class ParserToDomAST<TAst> : GeneralAST, IAST where TAst : ParserToDomAST<TAst>
	{
		/// <summary>
		/// The symbol table is static, so every node of the language and every parsed file share one
		/// table until it is reassigned.
		/// </summary>
		protected static DefinitionCollection p_symtab = new DefinitionCollection();
		/// <summary>
		/// First id that GetChildrenList scans in AllSymbols; ids below it are not looked at.
		/// </summary>
		public static int startDefId;
		protected SortedList FullNames;
		protected Hashtable FullNamesHashTable;
		protected SortedList FullNamesArray;
		/// <summary>
		/// Nesting depth of Go2Children calls on this node; once it reaches 10 the descent stops
		/// and false is returned.
		/// </summary>
		protected int Go2ChildrenLevelCounter;
		/// <summary>
		/// Base type name to the ArrayList of types that list it; GetChildrenList builds it only
		/// while it is null, so later calls reuse the first build.
		/// </summary>
		protected SortedList cached;
		protected int ttype;
		protected string p_text;
		/// <summary>
		/// The type being built; node classes such as PLSqlConstructorNode read it to name a
		/// constructor after its class.
		/// </summary>
		protected TypeDecl curType;
		public antlr.CommonAST _tok;
		/// <summary>
		/// File being parsed; WrapToken copies it into every node created afterwards, so it must be
		/// set before the file's nodes are made.
		/// </summary>
		public static string filename;
		protected string p_filename;
		protected LinePragma p_linePragma;
		/// <summary>
		/// Counter GetGraph raises before numbering each graph, shared by every node of the
		/// language, so graph numbers run 1, 2, 3, ... across files.
		/// </summary>
		protected static int mno;
		/// <summary>
		/// Set by OpenScope when a CompileUnit opens; ScopeTable reads its scope list, so a compile
		/// unit must be opened before any other scope.
		/// </summary>
		public static CompileUnit currentCompileUnit;
		protected static Scope p_currentScope;
		/// <summary>
		/// Cache of GetNamespaceList: class node id to the filtered import list made for it.
		/// </summary>
		protected SortedList namespaceList;
		/// <summary>
		/// Class node ids whose import list has been or is being made; a second visit while the
		/// list is still being built gets an empty list instead of recursing again.
		/// </summary>
		protected Hashtable nsIds = new Hashtable();
		/// <summary>
		/// Expressions that AddRootExpression records, each with the instance type and property
		/// name it came from.
		/// </summary>
		public static ExpressionRootCollection rootExprs = new ExpressionRootCollection();

		public static DefinitionCollection SymbolTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_symtab; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ParserToDomAST()
		{
			FullNames = new SortedList();
			FullNamesHashTable = new Hashtable();
			FullNamesArray = new SortedList();
			p_filename = "";
			p_linePragma = new LinePragma();
			namespaceList = new SortedList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ParserToDomAST(antlr.BaseAST tok)
			: this()
		{
			// Runs after this() so the LinePragma that WrapToken fills already exists.
			WrapToken(tok);
		}

		/// <summary>Takes the parse-tree node's type, text and position (file from the static filename).</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void WrapToken(antlr.BaseAST tok)
		{
			// A null node leaves text, type and position at their defaults: empty file name and a
			// fresh LinePragma.
			if (tok == null)
				return;
			// _tok stays null when tok is a BaseAST that is not a CommonAST.
			_tok = tok as antlr.CommonAST;
			p_text = tok.getText();
			ttype = tok.Type;
			// The file name comes from the static filename at the moment the node is wrapped, not
			// from the token.
			p_filename = filename;
			p_linePragma.FileName = filename;
			// Only a LinePragmaCommonAST carries a position; for any other token Line, Column and
			// Length stay as new LinePragma() left them.
			LinePragmaCommonAST lp = tok as LinePragmaCommonAST;
			if (lp != null)
			{
				p_linePragma.Line = lp.Line;
				p_linePragma.Column = lp.Column;
				p_linePragma.Length = lp.Length;
			}
		}

		public string FileName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_filename; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_filename = value; }
		}

		/// <summary>
		/// The token kind the walkers switch on; setType and setText change this node only, not the
		/// wrapped _tok.
		/// </summary>
		public int Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return ttype; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ttype = value; }
		}

		public LinePragma LinePragma
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_linePragma; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_linePragma = value; }
		}

		/// <summary>
		/// Node kinds that build no graph return null; node classes override this to create their
		/// graph and hand it to the two-argument form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IGraph GetGraph(CSharpGraph father)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
		{
			try
			{

				// Stamps the graph with its parent, the next number from mno and this node's
				// position; e.g. after 41 graphs the next one gets _no 42.
				graph._father = father;
				graph._no = ++mno;
				graph.LinePragma = LinePragma;

			}
			catch (System.Exception e)
			{
				// A failure is logged and the graph is still returned, possibly with only part of
				// the stamp applied.
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return graph;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return p_text + " (" + GetType().Name + ")";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string getText() { return p_text; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getType() { return ttype; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setText(string text_) { p_text = text_; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setType(int ttype_) { ttype = ttype_; }

		/// <summary>
		/// Scopes are listed in the compile unit last opened, so each file keeps its own scope
		/// list.
		/// </summary>
		public static ScopeCollection ScopeTable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return currentCompileUnit.ScopeTable; }
		}

		public static Scope CurrentScope
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_currentScope; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_currentScope = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Scope OpenScope(IScope graph)
		{
			try
			{
				// The scope kind depends only on GraphType: namespace, type or member scope; any
				// other kind throws, and the catch turns that into a logged null return.
				switch (graph.GraphType)
				{
					case GraphTypes.CompileUnit:
						currentCompileUnit = (CompileUnit)graph;
						// The global AssemblyScope is made once, by the first compile unit, and
						// every later compile unit takes that same scope.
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

				// Links the new scope both ways: EnclosingScope points up to the current scope and
				// the current scope's ChildScopes lists it.
				graph.Scope.EnclosingScope = CurrentScope;
				if (CurrentScope != null)
				{
					CurrentScope.ChildScopes.Add(graph.Scope);
				}

				// A declaring graph's scope points back to its own definition; GetTargetDefinition
				// reads TypeScope.Definition to find an enclosing type.
				if (graph is IDeclaration)
				{
					((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
				}

				// The scope becomes current only after it is listed, so CloseScope returns to the
				// scope that was current before this call.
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

		/// <summary>
		/// Fills the declaration's definition (scope, graph, name, type and a fresh id), registers
		/// it in GeneralAST, then names it in a scope. A declaration that opens its own scope is
		/// added after its OpenScope, so CurrentScope is its own scope and the name goes into the
		/// enclosing one; any other declaration goes into CurrentScope. Overloadable declarations
		/// of one name are gathered into one OverloadableDefinition.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
		{
			try
			{
				dgraph.Definition.Scope = CurrentScope;
				dgraph.Definition.SourceGraph = dgraph;
				dgraph.Definition.Name = name;
				dgraph.Definition.Type = type;
				// defCount lives in GeneralAST, so ids are unique across all languages of a run;
				// the definition then lists its own id as its first definition id and first
				// instance id.
				dgraph.Definition.Id = GeneralAST.defCount++;
				GeneralAST.AddSymbol(dgraph.Definition.Id, (GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition);
				((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
				((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);
				if (dgraph is IScope)
				{
					if (dgraph is IOverloadable)
					{
						// When Lookup already finds the name, the new declaration joins that entry
						// instead of adding another.
						GARVILIO.CSharp.SymbolTable.Definition d = CurrentScope.Lookup(name);
						if (d == null)
						{
							CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
							GARVILIO.CSharp.SymbolTable.Definition added = CurrentScope.Lookup(name);
							if (d == null)
							{
								((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)added).Definitions.Add(dgraph.Definition);
							}
						}
						else
						{
							// The name already holds overloads: the declaration joins them only if
							// the name is in this scope's or the enclosing scope's own table; if
							// that check throws, it joins anyway.
							if (d is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
							{
								try
								{
									if (CurrentScope.DefinitionTable != null && CurrentScope.DefinitionTable[name] != null ||
										CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable != null && CurrentScope.EnclosingScope.DefinitionTable[name] != null)
										((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
								}
								catch
								{
									((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
								}
							}
							else if (!(d is GARVILIO.CSharp.SymbolTable.OverloadableDefinition) && dgraph.Definition is GARVILIO.CSharp.SymbolTable.OverloadableDefinition)
							{
								// The name holds a single definition that is not overloadable but
								// the new one is: the old entry is removed from both tables, the
								// new definition takes the name in the enclosing scope, and the
								// old definition stays under the name in the current scope.
								if (CurrentScope.DefinitionTable[name] != null)
								{
									CurrentScope.DefinitionTable.Remove(name);
								}
								if (CurrentScope.EnclosingScope.DefinitionTable[name] != null)
								{
									CurrentScope.EnclosingScope.DefinitionTable.Remove(name);
								}
								CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
								GARVILIO.CSharp.SymbolTable.Definition od = CurrentScope.Lookup(name);
								if (od != null)
								{
									((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)(od)).Definitions.Add(dgraph.Definition);
								}
								CurrentScope.Add(d, name);
							}
						}
					}
					else if (CurrentScope.EnclosingScope != null)
					{
						// A declaration with its own scope that is not overloadable is named in
						// the enclosing scope; with no enclosing scope it is named nowhere.
						CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
					}
				}
				else
				{
					// A declaration with no scope of its own is named in the scope that is current
					// when it is added.
					CurrentScope.Add(dgraph.Definition, name);
				}
			}
			catch (Exception ex)
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
				// After a failure the definition may already hold an id and be registered; only
				// the logged null tells the caller.
				return null;
			}
			return dgraph == null ? null : dgraph.Definition;
		}

		public IDefinition AddDefinition(IDeclaration dgraph, string name)
		{
			return AddDefinition(dgraph, name, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IDefinition AddBuiltInDefinition(string name)
		{
			// Built-ins are kept by name in the global scope's table, so a second call with the
			// same name returns the first definition and takes no new id.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CloseScope()
		{
			// Steps back to the enclosing scope; it must pair with exactly one OpenScope or
			// OpenBlockScope, or later definitions land in the wrong scope.
			CurrentScope = CurrentScope.EnclosingScope;
		}

		/// <summary>
		/// Finds the definition of the type a member access is made on, so the member after the dot
		/// can be looked up in it: for a.b it works out what a is, case by case on the kind of
		/// expression a is. It returns null for a type name, an unknown reference, an assignment,
		/// typeof, or when any step throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GARVILIO.CSharp.SymbolTable.Definition GetTargetDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
		{
			try
			{
				Reference r2;
				if (d.SourceGraph is TypeRef || d.SourceGraph is UnknownReference)
				{
					return null;
				}
				else if (!((d.SourceGraph is ClassDecl) ||
						(d.SourceGraph is StructDecl) ||
						(d.SourceGraph is InterfaceDecl) ||
						(d.SourceGraph is PropertyDecl) ||
						(d.SourceGraph is Declarator)))
				{
					// Target is a call, as in a.m().b: the result is derived from the method m and
					// the type it belongs to.
					if((d.SourceGraph as MemberAccess).Target is MethodInvokeExpr)
					{
						MethodInvokeExpr mie = (d.SourceGraph as MemberAccess).Target as MethodInvokeExpr;

						MethodRef mr = mie.Target;

						// For a bare call m() the first definition m resolved to is returned.
						if (mr.Target is UnknownReference)
						{
							int defId = (int)((GARVILIO.CSharp.SymbolTable.Definition)(mr.Target as UnknownReference).Definition).Definition_Id[0];
							return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
						}

						MemberAccess ma = (MemberAccess)mr.Target;
						Reference r = ma;
						GARVILIO.CSharp.SymbolTable.Definition d2;
						GARVILIO.CSharp.SymbolTable.Definition t;
						GARVILIO.CSharp.SymbolTable.Definition y;
						// t is what a.m refers to; its first resolved id gives y, or, while none
						// is resolved, GetTargetDefinition runs again on t.
						t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
						if(t != null && t.Definition_Id != null && t.Definition_Id.Count  > 0)
						{
							y = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[t.Definition_Id[0]];
						} else {
							y = GetTargetDefinition(t);
						}
						if (y != null && y.Type != null)
						{
							// d2 is the definition of y's type; the member after the dot, d.Name,
							// is then looked up in d2's scope.
							d2 = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[y.Type.Definition.Id]);
							if(d2 != null)
							{
								GARVILIO.CSharp.SymbolTable.Definition d3 = d2.Scope.Lookup(d.Name);
								if ( (d3 == null) && (d2.SourceGraph != null) && (d2.SourceGraph is TypeDecl))
								{
									TypeDecl td1 = d2.SourceGraph as TypeDecl;
									// Not found in d2 itself: climbs the base classes by
									// BaseTypes[0] and BaseClass, at most 500 steps, so a cyclic
									// hierarchy cannot loop forever; a private method found on the
									// way is not taken.
									int lim = 500;
									while (td1 != null && td1.BaseTypes != null && td1.BaseTypes.Count > 0 && td1.BaseTypes[0].Definition != null && td1.BaseTypes[0].Definition.Scope != null && d3 == null)
									{
										lim -= 1;
										if (lim <=0)
										{
											break;
										}

										d3 = td1.BaseTypes[0].Definition.Scope.Lookup(d.Name);
										if(d3 != null && d3.SourceGraph != null ){
											MethodDecl ms1 = d3.SourceGraph as MethodDecl;
											if (ms1 != null && ms1.Attributes == Modifiers.Private){
												d3 = null;
											}
										}
										if(td1 != null && td1 is ClassDecl )
										{
											td1 = (td1 as ClassDecl).BaseClass;
										}
										else
										{
											td1 = null;
										}
									}
								}

								// The member found decides the result: a property gives its type,
								// a field declarator its FieldDecl's type, a method the type d2
								// itself, anything else null.
								if (d3!= null)
							{
								TypeRef tr = null;
								if (d3.SourceGraph is PropertyDecl)
								{
									tr = (d3.SourceGraph as PropertyDecl).Type;
								}
								else if (d3.SourceGraph is Declarator)
								{
									FieldDecl f = (FieldDecl)(d3.SourceGraph as CSharpGraph).GetAncOfType(typeof(FieldDecl));
									if (f != null)
									{
										tr = f.Type;
									}
									else
									{
										return null;
									}
								}
								else if (d3.SourceGraph is MethodDecl)
								{
									return d2;
								}
								else
								{
									return null;
								}

								return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[tr.Definition.Id];
							}
						}
						}
						return null;
					}
					else if ((d.SourceGraph as MemberAccess).Target is SubExpr)
					{
						// Target is a parenthesized expression: nested parentheses are unwrapped,
						// at most 500 levels, until a call is reached; a cast or object creation
						// inside resolves by running this method on its type's definition, and a
						// literal or any other expression gives null.
						SubExpr se = (d.SourceGraph as MemberAccess).Target as SubExpr;

						int lim = 500;
						while (se.Expression != null && !(se.Expression is MethodInvokeExpr))
						{
							lim -= 1;
							if (lim <= 0)
							{
								break;
							}
							if (se.Expression is CastExpr)
							{
								CastExpr ce = se.Expression as CastExpr;
								return GetTargetDefinition((GARVILIO.CSharp.SymbolTable.Definition)ce.TargetType.Definition);
							}
							else if (se.Expression is PrimitiveExpr)
							{
								se = null;
								return null;
							}
							else if (se.Expression is ObjectCreateExpr)
							{
								ObjectCreateExpr oce = se.Expression as ObjectCreateExpr;
								return GetTargetDefinition((GARVILIO.CSharp.SymbolTable.Definition)oce.CreateType.Definition);
							}
							else if (se.Expression != null && se.Expression is SubExpr)
							{
								se = se.Expression as SubExpr;
							}
							else{
								return null;
							}
						}

						// Reached the call: a bare m() gives m's first resolved definition, and
						// a.m() recurses on what a.m refers to.
						MethodInvokeExpr mie = (MethodInvokeExpr)se.Expression;

						MethodRef mr = mie.Target;

						if (mr.Target is UnknownReference)
						{
							int codRef = (int)((GARVILIO.CSharp.SymbolTable.Definition)(mr.Target as UnknownReference).Definition).Definition_Id[0];
							return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[codRef];
						}

						MemberAccess ma = (MemberAccess)mr.Target;

						Reference r = ma;

						GARVILIO.CSharp.SymbolTable.Definition t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
						return GetTargetDefinition(t);
					}
					else if ((d.SourceGraph as MemberAccess).Target is ObjectCreateExpr)
					{
						// new T().b and, below, ((T)x).b take the type the creation or cast names
						// as the target.
						ObjectCreateExpr o = (ObjectCreateExpr)(d.SourceGraph as MemberAccess).Target;
						int defId = o.CreateType.Definition.Id;
						return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
					}
					else if ((d.SourceGraph as MemberAccess).Target is CastExpr)
					{
						CastExpr c = (CastExpr)(d.SourceGraph as MemberAccess).Target;
						int defId = c.TargetType.Definition.Id;
						return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[defId];
					}
					else if ((d.SourceGraph as MemberAccess).Target is PrimitiveExpr)
					{
						// A literal's ResultType is returned as the target definition.
						PrimitiveExpr j = (PrimitiveExpr)(d.SourceGraph as MemberAccess).Target;
						return (GARVILIO.CSharp.SymbolTable.Definition)j.ResultType;
					}
					else if ((d.SourceGraph as MemberAccess).Target is AssignExpr)
					{
						// An assignment or typeof target gives no definition.
						return null;
					}
					else if ((d.SourceGraph as MemberAccess).Target is TypeOfExpr)
					{
						return null;
					}
					// Any other target is kept as a reference, r2, for the cases that follow.
					if ((d.SourceGraph as MemberAccess).Target is Reference)
					{
						r2 = (Reference)(d.SourceGraph as MemberAccess).Target;
					}
					else
					{
						r2 = null;
					}
					// x[i].b: the target is the definition of the indexed name, whether a plain
					// name or a member access.
					if (r2 is IndexerRef)
					{
						IndexerRef ir = (IndexerRef)(d.SourceGraph as MemberAccess).Target;
						if (ir.Target is UnknownReference)
						{
							UnknownReference ur = (UnknownReference)ir.Target;
							int definitionId = ur.Definition.Id;
							return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
						}
						else if (ir.Target is MemberAccess)
						{
							MemberAccess ma = (MemberAccess)ir.Target;
							int definitionId = ma.Definition.Id;
							return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
						}
					}
					// A built-in type name resolves to its built-in definition in the global
					// scope, created there the first time the name is met.
					if (r2 is BuiltInType)
					{
						if (r2.Definition != null && r2.Definition.Id > 0)
						{
							return (GARVILIO.CSharp.SymbolTable.Definition)r2.Definition;
						}
						else
						{
							if (GeneralAST.GlobalScope.Lookup(r2.Text) != null)
							{
								r2.Definition = GeneralAST.GlobalScope.Lookup(r2.Text);
								int definitionId = GeneralAST.GlobalScope.Lookup(r2.Definition.Name).Id;
								return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId];
							}

							AddBuiltInDefinition(r2.Text);
							r2.Definition = GeneralAST.GlobalScope.Lookup(r2.Text);
							int definitionId2 = GeneralAST.GlobalScope.Lookup(r2.Definition.Name).Id;
							return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[definitionId2];
						}
					}
				}
				else
				{
					r2 = null;
				}
				int id;
				// this.b, or d standing for a class: the target is the nearest enclosing type,
				// found by walking EnclosingScope outwards at most 500 steps.
				if (d.SourceGraph is ClassDecl || (r2 != null && r2 is ThisRef))
				{

					if (d.Scope is TypeScope)
					{
						id = ((TypeScope)d.Scope).Definition.Id;
					}
					else
					{
						Scope cScope = d.Scope.EnclosingScope;
						int lim = 500;
						while (cScope != null && !(cScope is TypeScope))
						{
							lim -= 1;
							if (lim <= 0)
							{
								break;
							}
							cScope = cScope.EnclosingScope;
						}
						id = ((TypeScope)cScope).Definition.Id;
					}
				}
				else if (r2 != null && r2 is BaseRef)
				{
					// base.b: the target is the enclosing class's first base type; a class with no
					// base types gives null.
					Scope cScope = d.Scope.EnclosingScope;
					int lim = 500;
					while (cScope != null && !(cScope is TypeScope))
					{
						lim -= 1;
						if (lim <= 0)
						{
							break;
						}
						cScope = cScope.EnclosingScope;
					}
					ClassDecl cDecl = ((TypeScope)cScope).Definition.SourceGraph as ClassDecl;
					if (cDecl != null && cDecl.BaseTypes.Count > 0)
					{
						id = cDecl.BaseTypes[0].Definition.Id;
					}
					else
					{
						return null;
					}

				}
				else if (r2 is IndexerRef)
				{
					// Up to three nested indexers, as in x[i][j][k], are unwrapped to reach the
					// indexed name; deeper nesting or a target that is not a plain name gives
					// null.
					IndexerRef ir = (IndexerRef)r2;
					if (ir.Target is IndexerRef){
						ir = (IndexerRef)ir.Target;
						if (ir.Target is IndexerRef){
							ir = (IndexerRef)ir.Target;
						}
					}
					if (ir.Target is UnknownReference)
					{
						id = ((UnknownReference)ir.Target).Definition.Id;
					}
					else
					{
						return null;
					}
				}
				else if (r2 is Reference && r2.Definition != null)
				{
					// Any other resolved reference: its first resolved definition id, or its own
					// id while nothing is resolved.
					if (((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id != null && ((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id.Count > 0)
					{
						id = (int)((GARVILIO.CSharp.SymbolTable.Definition)r2.Definition).Definition_Id[0];
					}
					else
					{
						id = r2.Definition.Id;
					}
				}
				else
				{
					return null;
				}
				return (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[id];
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return null;
		}

		/// <summary>
		/// The definition of the class that holds d's graph; null when d, its graph or its class is
		/// missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GARVILIO.CSharp.SymbolTable.Definition GetClassDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
		{

			GARVILIO.CSharp.SymbolTable.Definition classDef = null;
			try
			{
				if(d != null && d.SourceGraph != null)
				{
					CSharpGraph classGraph = ((CSharpGraph)d.SourceGraph).Class;
					if (classGraph != null)
					{
						return ((GARVILIO.CSharp.SymbolTable.Definition)((CSharpGraph)d.SourceGraph).Class.Definition);
					}
				}
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return classDef;
		}

		/// <summary>
		/// The definition of the first base type of the class holding d, when that base is a class;
		/// null when there is none, it is not a class, or it is d itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected GARVILIO.CSharp.SymbolTable.Definition GetBaseClassDefinition(GARVILIO.CSharp.SymbolTable.Definition d)
		{
			GARVILIO.CSharp.SymbolTable.Definition baseClassDef = null;
			try
			{
				baseClassDef = GetClassDefinition(d);
				if (baseClassDef != null)
				{
					if (baseClassDef.SourceGraph != null && baseClassDef.SourceGraph is ClassDecl)
					{
						ClassDecl cd = (ClassDecl)baseClassDef.SourceGraph;
						if (cd.BaseTypes.Count > 0 && cd.BaseTypes[0].Definition.SourceGraph is ClassDecl)
						{
							GARVILIO.CSharp.SymbolTable.Definition candidateDef = (GARVILIO.CSharp.SymbolTable.Definition)((ClassDecl)cd.BaseTypes[0].Definition.SourceGraph).Definition;
							if (candidateDef != d)
							{
								return candidateDef;
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
			}
			return null;
		}

		/// <summary>
		/// Gives a reference graph a definition when it has none (a fresh id, registered in
		/// GeneralAST), then adds it to the language's SymbolTable; an existing definition keeps
		/// its id but takes this graph and name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSymbol(ISymbolRef sgraph, String name)
		{
			try
			{
				IDefinition symbol = sgraph.Definition;
				if (symbol == null)
				{

					symbol = new GARVILIO.CSharp.SymbolTable.Definition();
					sgraph.Definition = symbol;
					symbol.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
					symbol.Name = name;
					symbol.SourceGraph = sgraph;


					Belvelio.ParserToDom.GeneralAST.AddSymbol(symbol.Id, (GARVILIO.CSharp.SymbolTable.Definition)symbol);

					((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewDefinitionID(symbol.Id);
					((GARVILIO.CSharp.SymbolTable.Definition)symbol).AddNewInstanceID(symbol.Id);
				}

				// The scope is set only once, to the scope current when the reference is first
				// added.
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

		/// <summary>
		/// The imports visible where d is declared: those of each enclosing namespace from the
		/// inside out, then the compile unit's, then d's own namespace, then the imports of classes
		/// these imports name. Only imports written in d's file, or with no file, are kept, and the
		/// result is cached by class node id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ArrayList GetNamespaceList(GARVILIO.CSharp.SymbolTable.Definition d)
		{
			// A definition with no class, or whose class has node id 0 or less, gets a new empty
			// list that is not cached.
			if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Class != null && ((CSharpGraph)d.SourceGraph).Class.NodeId > 0)
			{
				if (namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId] != null)
				{
					return (ArrayList)namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId];
				}
				else if (nsIds.ContainsKey(((CSharpGraph)d.SourceGraph).Class.NodeId))
				{
					return new ArrayList();
				}
			}
			else
			{
				return new ArrayList();
			}
			nsIds[((CSharpGraph)d.SourceGraph).Class.NodeId] = 1;
			ArrayList nsList = new ArrayList();
			CSharpGraph sg = (CSharpGraph)d.SourceGraph;
			CSharpGraph sg2 = sg.GetAncOfType(typeof(NamespaceDecl));
			if (sg2 == null)
				sg2 = sg.GetAncOfType(typeof(CompileUnit));
			// Collects each enclosing namespace's imports, moving outwards until the compile unit
			// is reached or a graph has no parent.
			while (sg2 is NamespaceDecl)
			{
				for (int ii = 0; ii < ((NamespaceDecl)sg2).Imports.Count; ii++)
				{
					Import imp2 = ((NamespaceDecl)sg2).Imports[ii];
					nsList.Add(imp2);
				}
				if (sg2._father == null)
				{
					break;
				}
				if (sg2.GetAncOfType(typeof(NamespaceDecl)) != null) { sg2 = sg2.GetAncOfType(typeof(NamespaceDecl)); }
				else
				{
					sg2 = sg2.GetAncOfType(typeof(CompileUnit));
					break;
				}
			}

			if (sg2 != null)
			{
				for (int ii = 0; ii < ((CompileUnit)sg2).Imports.Count; ii++)
				{
					Import imp2 = ((CompileUnit)sg2).Imports[ii];
					nsList.Add(imp2);
				}
			}

			// d's own namespace is added as if imported, with no alias.
			if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Namespace != null)
			{
				Import imp2 = new Import();
				imp2.Namespace = ((CSharpGraph)d.SourceGraph).Namespace.Name;
				nsList.Add(imp2);
			}

			// Imports reached through the classes these imports name are added when not already
			// present.
			ArrayList nsList2 = GetRecursiveNamespaceList(nsList);

			if (nsList2 != null && nsList2.Count > 0)
			{
				foreach (Import imp3 in nsList2)
				{
					if (!nsList.Contains(imp3))
					{
						nsList.Add(imp3);
					}
				}
			}

			Hashtable checker = new Hashtable();
			{
				ArrayList newnslist = new ArrayList();
				foreach (Import i in nsList)
				{
					// An import is kept only if written in d's own file or having no file; of two
					// with the same namespace and alias only the first stays, so System imported
					// twice with no alias gives one entry.
					if (((CSharpGraph)d.SourceGraph).LinePragma.FileName == i.LinePragma.FileName || string.IsNullOrEmpty(i.LinePragma.FileName))
					{
						if (!checker.ContainsKey(i.Namespace + i.Alias))
						{
							newnslist.Add(i);
							checker[i.Namespace + i.Alias] = 1;
						}
					}
				}
				if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Class != null)
				{
					namespaceList[((CSharpGraph)d.SourceGraph).Class.NodeId] = newnslist;
				}
				return newnslist;
			}
		}

		/// <summary>
		/// For each import takes the last dotted part of its namespace, finds every symbol
		/// registered under that name, and gathers the import lists of the classes those symbols
		/// sit in, each import once.
		/// </summary>
		protected ArrayList GetRecursiveNamespaceList(ArrayList imports)
		{
			ArrayList imports2 = new ArrayList();
			try
			{
				if (imports != null)
				{
					foreach (Import i in imports)
					{
						string namePart = i.Namespace;

						// A.B.C gives C; with no dot LastIndexOf returns -1, so the whole name is
						// kept.
						namePart = namePart.Substring(namePart.LastIndexOf('.') + 1);
						ArrayList found = (ArrayList)GeneralAST.AllSymbolsIDByFirstName[namePart];
						if (found != null)
						{
							for (int j = 0; j < found.Count; j++)
							{
								string symbolFullname = (string)this.FullNames[found[j]];

								GARVILIO.CSharp.SymbolTable.Definition def = GeneralAST.AllSymbols[(int)found[j]] as GARVILIO.CSharp.SymbolTable.Definition;
								if (def != null)
								{
									CSharpGraph graph = def.SourceGraph as CSharpGraph;
									if (graph != null && graph.Class != null)
									{
										// Calls back into GetNamespaceList; a class already in
										// nsIds returns an empty list, so the recursion ends.
										ArrayList tempList = GetNamespaceList((GARVILIO.CSharp.SymbolTable.Definition)graph.Class.Definition);
										if (tempList != null && tempList.Count > 0)
										{
											foreach (Import i2 in tempList)
											{
												if (!imports2.Contains(i2))
													imports2.Add(i2);

											}
										}

									}
								}
							}
						}
					}
				}

			}
			catch (Exception ex)
			{

			}
			return imports2;
		}

		/// <summary>
		/// Records expr in the shared rootExprs list with the type and property name it came from;
		/// a null expression is not recorded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRootExpression(Belvelio.Dom.Expression expr, Type t, string propName)
		{
			if (expr == null)
				return;
			ExpressionRoot rootExpr = new ExpressionRoot();
			rootExpr.Expression = expr;
			rootExpr.Instance = t;
			rootExpr.PropertyName = propName;
			rootExprs.Add(rootExpr);
		}

		/// <summary>
		/// The nesting depth of an array initializer: 1, plus one for each nested initializer or
		/// array creation met along the first values, so {{1,2},{3,4}} gives 2.
		/// </summary>
		protected static int InitializerDepth(ArrayInitializer init)
		{
			int depth = 1;
			while (init != null && init.InitialValues.Count > 0)
			{
				// Only the first value at each level is followed, so {{1},2} gives 2 and {1,{2}}
				// gives 1.
				if (init.InitialValues[0] is ArrayInitializer)
					init = (ArrayInitializer)init.InitialValues[0];
				else if (init.InitialValues[0] is ArrayCreateExpr)
					init = ((ArrayCreateExpr)init.InitialValues[0]).Initializer;
				else
					break;
				depth++;
			}
			return depth;
		}

		/// <summary>
		/// Opens an anonymous block scope under the current one; unlike OpenScope it is not added
		/// to the parent's ChildScopes and has no definition. Close it with CloseScope.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Scope OpenBlockScope()
		{
			Scope scope = new BlockScope();
			scope.EnclosingScope = CurrentScope;
			ScopeTable.Add(scope);
			CurrentScope = scope;
			return scope;
		}

		/// <summary>
		/// Adds to d's resolved ids the members of d's name found up leafClass's base chain, by
		/// BaseTypes[0] at each step. From an overload set every member without bit 16 in its
		/// Attributes is added; a single member is added when bit 2 or bit 4 is set. The climb
		/// stops at the first class that contributes, when no base type is left, or when a class
		/// repeats.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Go2Fathers(TypeDecl leafClass, Definition d)
		{
			try
			{
				long attribute = 0;
				bool doesntExists = true;
				bool alreadyInTheList = false;
				Hashtable fathers = new Hashtable();

				if (leafClass.BaseTypes.Count > 0)
				{
					// get base class id
					int bigFatherId = leafClass.BaseTypes[0].Definition.Id;

					// Starts only when the first base type resolves to a class or an interface.
					if (bigFatherId > 0 && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
					{
						// get base class node
						TypeDecl theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

						// go over all class hierarchy tree and updating all classes that their members where invoked with this class defintion as part of invocation
						while (theFather != null)
						{
							// fathers holds the node ids visited, so a class met twice ends the
							// climb.
							if (fathers.ContainsKey(theFather.NodeId))
								break;
							fathers[theFather.NodeId] = 1;

							int i;
							Definition fatherDefinition = theFather.Definition.Scope.Lookup(d.Name);
							if (fatherDefinition != null && fatherDefinition is OverloadableDefinition)
							{
								for (i = 0; i < ((OverloadableDefinition)fatherDefinition).Definitions.Count; i++)
								{
									attribute = (int)((MemberDecl)((OverloadableDefinition)fatherDefinition).Definitions[i].SourceGraph).Attributes;

									if ((attribute & 16) != 16)
									{
										alreadyInTheList = false;
										for (int y = 0; y < d.Definition_Id.Count; y++)
											if (((OverloadableDefinition)fatherDefinition).Definitions[i].Id == (int)d.Definition_Id[y])
											{
												alreadyInTheList = true;
												break;
											}

										// add the new answer to the definition id list
										if (!alreadyInTheList)
											d.AddNewDefinitionID(((OverloadableDefinition)fatherDefinition).Definitions[i].Id);
										doesntExists = false;
									}
								}
							}
							else if (fatherDefinition != null)
							{
								if (fatherDefinition.SourceGraph is MemberDecl)
								{
									MemberDecl md = (MemberDecl)fatherDefinition.SourceGraph;
									attribute = (int)md.Attributes;
								}
								else if (fatherDefinition.SourceGraph is Declarator)
								{
									Declarator td = (Declarator)fatherDefinition.SourceGraph;
									CSharpGraph cg = td.GetAncOfType(typeof(ClassDecl));
									if (cg == null)
										cg = td.GetAncOfType(typeof(InterfaceDecl));
									if (cg == null)
										attribute = 0;
									else
										attribute = (int)((MemberDecl)cg).Attributes;
								}

								if ((attribute & 2) == 2 || (attribute & 4) == 4)
								{
									alreadyInTheList = false;
									for (i = 0; i < d.Definition_Id.Count; i++)
										if (fatherDefinition.Id == (int)d.Definition_Id[i])
										{
											alreadyInTheList = true;
											break;
										}

									// add the new answer to the definition id list
									if (!alreadyInTheList)
										d.AddNewDefinitionID(fatherDefinition.Id);
									// Bug: if base class has the same property/method and accesses it via "base." the result is base property value, not derived value
									if (GetBaseClassDefinition(d) == GetClassDefinition(fatherDefinition))
									{
										// If we arrived here through an instance of base class, replace the instance (which is the base class reference)
										// When resolve member access to new definition it should look for method in derived class first
										d.Instance_Id.Clear();
										d.Instance_Id = (ArrayList)fatherDefinition.Instance_Id.Clone();
									}

									doesntExists = false;
								}
							}

							// Climbs further only while nothing has been added and the class has a
							// base type.
							if (!(doesntExists && theFather.BaseTypes.Count > 0))
								break;

							//get base class and go up hierarchy tree
							bigFatherId = theFather.BaseTypes[0].Definition.Id;
							if (bigFatherId > 0 && GeneralAST.AllSymbols[bigFatherId] != null && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
							{
								//deep copy of definition ids, if after classDecl found all definition ids are the same, then stop this invalid loop loop(found recursive class hieararchy)
								ArrayList depCollectionCopy = (ArrayList)theFather.Definition.Definition_Id.Clone();

								theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

								if (depCollectionCopy.Count == theFather.Definition.Definition_Id.Count && depCollectionCopy.Count > 0 && (int)depCollectionCopy[0] == (int)theFather.Definition.Definition_Id[0])
									break;
							}
							else
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
		}

		/// <summary>
		/// Adds to d the members of d's name in classes and interfaces derived from rootClass,
		/// descending through each child, then runs Go2Fathers on rootClass in the finally. A
		/// child's member is added when its Attributes lack bit 16 and have bit 256; the descent
		/// goes on into a child that has no such member or has one without bit 1. It returns false
		/// once the nesting counter reaches 10, and passes a false from below up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool Go2Children(ClassDecl rootClass, Definition d)
		{
			try
			{
				try
				{
					bool doesntExists = false;
					bool alreadyInTheList = false;
					long attribute = 0;
					ClassDecl theChild = rootClass;
					ArrayList children = GetChildrenList(theChild);
					for (int j = 0; j < children.Count; j++)
					{
						// d's own class is skipped among the children.
						if (GetClassDefinition(d).Id != ((TypeDecl)children[j]).Definition.Id)
						{
							doesntExists = false;
							// CLASSHIEARCHY: Try to implement multiple inheritance. Here we are using one base class and interface implementations as base classes
							ClassDecl retClass = null;
							if (children[j] is InterfaceDecl)
							{
								// An interface child is wrapped in a new ClassDecl carrying its
								// id, graph, name and scopes, so it is searched and descended into
								// like a class.
								retClass = new ClassDecl();
								retClass._father = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph)._father;
								retClass.Definition.Id = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Id;
								retClass.Definition.SourceGraph = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.SourceGraph;
								retClass.Name = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Name;
								retClass.Definition.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Definition.Scope;
								retClass.Scope = ((InterfaceDecl)((TypeDecl)children[j]).Definition.SourceGraph).Scope;
							}
							else
								retClass = (ClassDecl)children[j];

							Definition retClassDefinition = retClass.Definition.Scope.Lookup(d.Name);
							if (retClassDefinition != null)
							{
								if (retClassDefinition is OverloadableDefinition)
								{
									for (int f = 0; f < ((OverloadableDefinition)retClassDefinition).Definitions.Count; f++)
									{
										attribute = (int)((MemberDecl)((OverloadableDefinition)retClassDefinition).Definitions[f].SourceGraph).Attributes;
										if ((attribute & 1) != 1)
										{
											if ((attribute & 16) != 16
												&& (attribute & 256) == 256)
											{
												alreadyInTheList = false;
												for (int y = 0; y < d.Definition_Id.Count; y++)
													if (((OverloadableDefinition)retClassDefinition).Definitions[f].Id == (int)d.Definition_Id[y])
													{
														alreadyInTheList = true;
														break;
													}

												//add the new answer to the definition id list
												if (!alreadyInTheList)
													d.AddNewDefinitionID(((OverloadableDefinition)retClassDefinition).Definitions[f].Id);
												doesntExists = true;
											}

											if ((attribute & 1) != 1)
												doesntExists = true;
										}
									}
								}
								else if (retClassDefinition.SourceGraph is MemberDecl)
								{
									attribute = (int)((MemberDecl)retClassDefinition.SourceGraph).Attributes;
									if ((attribute & 1) != 1)
									{
										if ((attribute & 16) != 16
											&& (attribute & 256) == 256)
										{
											alreadyInTheList = false;
											for (int y = 0; y < d.Definition_Id.Count; y++)
												if (retClassDefinition.Id == (int)d.Definition_Id[y])
												{
													alreadyInTheList = true;
													break;
												}

											//add the new answer to the definition id list
											if (!alreadyInTheList)
												d.AddNewDefinitionID(retClassDefinition.Id);
											doesntExists = true;
										}

										if ((attribute & 1) != 1)
											doesntExists = true;
									}
								}
							}


							//search for possible new projections to base class that were not in the pool (not in the old variable's instances)
							if (doesntExists || retClassDefinition == null)
							{
								//CRASH PROTECTION
								Go2ChildrenLevelCounter++;
								if (Go2ChildrenLevelCounter < 10)
								{
									if (!Go2Children(retClass, d)) //if Go2Children returned reason-fail in the try
									{
										Go2ChildrenLevelCounter = 0;
										return false; // exit entire function and clear counter
									}
								}
								else            //if counter over 10 return in the middle by reason-exception
									return false;

								//CRASH PROTECTION
								Go2ChildrenLevelCounter--;
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}
			finally
			{
				// moved Go2Fathers here due to take care of the case when we have set(get) implemented in the child and try to call it from the main!
				// in this case we start from child and stop at first. we should start from the the most father!!!!
				try
				{
					Go2Fathers(rootClass, d);
				}
				catch (Exception ex)
				{
					Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				}
			}

			return true;
		}

		/// <summary>
		/// The types that list curClass as a base, from a map built once from AllSymbols ids
		/// startDefId up to Count; a class with none gets a new empty list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ArrayList GetChildrenList(ClassDecl curClass)
		{
			try
			{
				if (cached == null)
				{
					cached = new SortedList();

					for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
					{
						Definition curDefnition = (Definition)GeneralAST.AllSymbols[i];
						if (curDefnition.SourceGraph is ClassDecl || curDefnition.SourceGraph is InterfaceDecl)
						{
							TypeDecl curTypeDecl = (TypeDecl)curDefnition.SourceGraph;
							if (curTypeDecl.BaseTypes.Count > 0)
							{
								for (int j = 0; j < curTypeDecl.BaseTypes.Count; j++)
								{
									string baseTypeName = curTypeDecl.BaseTypes[j].FullName;
									// A base type name written with the deriving type's short name
									// as prefix loses it: type Node listing Node.Inner files it
									// under Inner.
									baseTypeName = baseTypeName.Replace(curTypeDecl.ShortName + ".", "");

									if (cached[baseTypeName] == null)
										cached[baseTypeName] = new ArrayList();

									((ArrayList)cached[baseTypeName]).Add(curTypeDecl);
								}
							}
						}
					}
				}

				// Looked up by curClass.FullName, so a child is found only when its base type
				// name, after that trimming, equals the full name.
				ArrayList childrenClasses = (ArrayList)cached[curClass.FullName];
				if (childrenClasses != null)
					return childrenClasses;
				else
					return new ArrayList();
			}
			catch (Exception ex)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
			}
			return new ArrayList();
		}
	}
}

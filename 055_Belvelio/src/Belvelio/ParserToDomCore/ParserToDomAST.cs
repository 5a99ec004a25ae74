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
		protected static DefinitionCollection p_symtab = new DefinitionCollection();
		public static int startDefId;
		protected SortedList FullNames;
		protected Hashtable FullNamesHashTable;
		protected SortedList FullNamesArray;
		protected int Go2ChildrenLevelCounter;
		protected SortedList cached;
		protected int ttype;
		protected string p_text;
		protected TypeDecl curType;
		public antlr.CommonAST _tok;
		public static string filename;
		protected string p_filename;
		protected LinePragma p_linePragma;
		protected static int mno;
		public static CompileUnit currentCompileUnit;
		protected static Scope p_currentScope;
		protected SortedList namespaceList;
		protected Hashtable nsIds = new Hashtable();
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
			WrapToken(tok);
		}

		/// <summary>Takes the parse-tree node's type, text and position (file from the static filename).</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void WrapToken(antlr.BaseAST tok)
		{
			if (tok == null)
				return;
			_tok = tok as antlr.CommonAST;
			p_text = tok.getText();
			ttype = tok.Type;
			p_filename = filename;
			p_linePragma.FileName = filename;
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
				graph._father = father;
				graph._no = ++mno;
				graph.LinePragma = LinePragma;
			}
			catch (Exception e)
			{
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
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
				return null;
			}

			return graph == null ? null : graph.Scope;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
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
							if (d == null)
							{
								((GARVILIO.CSharp.SymbolTable.OverloadableDefinition)added).Definitions.Add(dgraph.Definition);
							}
						}
						else
						{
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
				Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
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
			CurrentScope = CurrentScope.EnclosingScope;
		}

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
					if((d.SourceGraph as MemberAccess).Target is MethodInvokeExpr)
					{
						MethodInvokeExpr mie = (d.SourceGraph as MemberAccess).Target as MethodInvokeExpr;

						MethodRef mr = mie.Target;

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
						t = (GARVILIO.CSharp.SymbolTable.Definition)r.Definition;
						if(t != null && t.Definition_Id != null && t.Definition_Id.Count  > 0)
						{
							y = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[t.Definition_Id[0]];
						} else {
							y = GetTargetDefinition(t);
						}
						if (y != null && y.Type != null)
						{
							d2 = ((GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[y.Type.Definition.Id]);
							if(d2 != null)
							{
								GARVILIO.CSharp.SymbolTable.Definition d3 = d2.Scope.Lookup(d.Name);
								if ( (d3 == null) && (d2.SourceGraph != null) && (d2.SourceGraph is TypeDecl))
								{
									TypeDecl td1 = d2.SourceGraph as TypeDecl;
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
						PrimitiveExpr j = (PrimitiveExpr)(d.SourceGraph as MemberAccess).Target;
						return (GARVILIO.CSharp.SymbolTable.Definition)j.ResultType;
					}
					else if ((d.SourceGraph as MemberAccess).Target is AssignExpr)
					{
						return null;
					}
					else if ((d.SourceGraph as MemberAccess).Target is TypeOfExpr)
					{
						return null;
					}
					if ((d.SourceGraph as MemberAccess).Target is Reference)
					{
						r2 = (Reference)(d.SourceGraph as MemberAccess).Target;
					}
					else
					{
						r2 = null;
					}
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ArrayList GetNamespaceList(GARVILIO.CSharp.SymbolTable.Definition d)
		{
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
			while (sg2 != null)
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
				if (((CSharpGraph)sg2._father).GetAncOfType(typeof(NamespaceDecl)) != null) { sg2 = ((CSharpGraph)sg2._father).GetAncOfType(typeof(NamespaceDecl)); }
				else
				{
					sg2 = ((CSharpGraph)sg2._father).GetAncOfType(typeof(CompileUnit));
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

			if (d.SourceGraph != null && ((CSharpGraph)d.SourceGraph).Namespace != null)
			{
				Import imp2 = new Import();
				imp2.Namespace = ((CSharpGraph)d.SourceGraph).Namespace.Name;
				nsList.Add(imp2);
			}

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Scope OpenBlockScope()
		{
			Scope scope = new BlockScope();
			scope.EnclosingScope = CurrentScope;
			ScopeTable.Add(scope);
			CurrentScope = scope;
			return scope;
		}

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
					int bigFatherId = leafClass.BaseTypes[0].Definition.Id;

					if (bigFatherId > 0 && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
					{
						TypeDecl theFather = (TypeDecl)((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph;

						while (theFather != null)
						{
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

									if (!alreadyInTheList)
										d.AddNewDefinitionID(fatherDefinition.Id);
									if (GetBaseClassDefinition(d) == GetClassDefinition(fatherDefinition))
									{
										d.Instance_Id.Clear();
										d.Instance_Id = (ArrayList)fatherDefinition.Instance_Id.Clone();
									}

									doesntExists = false;
								}
							}

							if (!(doesntExists && theFather.BaseTypes.Count > 0))
								break;

							bigFatherId = theFather.BaseTypes[0].Definition.Id;
							if (bigFatherId > 0 && GeneralAST.AllSymbols[bigFatherId] != null && (((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is ClassDecl || ((Definition)GeneralAST.AllSymbols[bigFatherId]).SourceGraph is InterfaceDecl))
							{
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
						if (GetClassDefinition(d).Id != ((TypeDecl)children[j]).Definition.Id)
						{
							doesntExists = false;
							ClassDecl retClass = null;
							if (children[j] is InterfaceDecl)
							{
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

											if (!alreadyInTheList)
												d.AddNewDefinitionID(retClassDefinition.Id);
											doesntExists = true;
										}

										if ((attribute & 1) != 1)
											doesntExists = true;
									}
								}
							}

							if (doesntExists || retClassDefinition == null)
							{
								Go2ChildrenLevelCounter++;
								if (Go2ChildrenLevelCounter < 10)
								{
									if (!Go2Children(retClass, d))
									{
										Go2ChildrenLevelCounter = 0;
										return false;
									}
								}
								else
									return false;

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
									baseTypeName = baseTypeName.Replace(curTypeDecl.ShortName + ".", "");

									if (cached[baseTypeName] == null)
										cached[baseTypeName] = new ArrayList();

									((ArrayList)cached[baseTypeName]).Add(curTypeDecl);
								}
							}
						}
					}
				}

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

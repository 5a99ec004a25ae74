using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using antlr;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// The core of the VB tree walker: wraps one node of the VB parse tree, hands out its
	/// children through Factory, and keeps the scopes and symbols the node classes enter. It derives from
	/// GeneralAST, whose id counter and AddSymbol(id, definition) the member walkers call unqualified.
	/// </summary>
	public partial class VBAST : GeneralAST
	{
		private static DefinitionCollection p_symtab = new DefinitionCollection();
		public static int startDefId = 0;
		public static bool firstLoad = true; //this should be initialized when new program is loaded in GUI
		private SortedList FullNames;
		private SortedList FullNamesArray;
		private Hashtable FullNamesHashTable;
		private int Go2ChildrenLevelCounter = 0;
		private SortedList cached;  //cache storing compileunits and their details

		public static DefinitionCollection SymbolTable
		{
			// NoInlining keeps the getter a real call, so callers always read the current static
			// field.
			[MethodImpl(MethodImplOptions.NoInlining)] get { return p_symtab; }
		}

		private int ttype=0;
		
		protected string p_text; //added by us
		protected Belvelio.Dom.TypeDecl curType;
		public antlr.CommonAST _tok;
		public static String filename = "";
		private string p_filename;
		private LinePragma p_linePragma = null;
		private static int mno = 0;
		public static Belvelio.Dom.CompileUnit currentCompileUnit;
		private static GARVILIO.CSharp.SymbolTable.Scope p_currentScope;
		private SortedList namespaceList;
		internal static ExpressionRootCollection rootExprs = new ExpressionRootCollection();

		public VBAST()
		{
			FullNames = new SortedList();
			FullNamesHashTable = new Hashtable();
			FullNamesArray = new SortedList();
			cached = new SortedList();
			p_filename = "";
			p_linePragma = new LinePragma();
			namespaceList = new SortedList();
		}

		public VBAST(antlr.BaseAST tok) : this()
		{
			if (tok == null)
				return;
			_tok = tok as antlr.CommonAST;
			p_text = tok.getText();
			ttype = tok.Type;
			p_filename = filename;
			p_linePragma.FileName = filename;
			if (tok is GARVILIO.CSharp.Parse.LinePragmaCommonAST)
			{
				GARVILIO.CSharp.Parse.LinePragmaCommonAST lp = (GARVILIO.CSharp.Parse.LinePragmaCommonAST)tok;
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

		public VBAST getFirstChild()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getFirstChild());
		}

		public VBAST getNextSibling()
		{
			return _tok == null ? null : Factory((antlr.BaseAST)_tok.getNextSibling());
		}

		public int getNumberOfChildren()
		{
			return _tok == null ? 0 : _tok.getNumberOfChildren();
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

		public IDefinition AddDefinition(IDeclaration dgraph, string name)
		{
			return AddDefinition(dgraph, name, null);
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
            // Unlike OpenScope, this does not add the block to the enclosing scope's ChildScopes.
            // It is reachable only through ScopeTable and EnclosingScope.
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
                        // All compile units share one AssemblyScope, created on the first unit and
                        // reused afterwards.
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
                        // An unknown graph type ends up in the catch below. The call then returns
                        // null and leaves CurrentScope unchanged.
                        throw new Exception("uncaught scope type");
                }

                graph.Scope.EnclosingScope = CurrentScope;
                if (CurrentScope != null)
                {
                    CurrentScope.ChildScopes.Add(graph.Scope);
                }

                // Only declarations get their definition linked to the new scope. The cast assumes
                // each scope created above for a declaration is an INamedScope.
                if (graph is IDeclaration)
                {
                    ((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
                }

                ScopeTable.Add(graph.Scope);
                CurrentScope = graph.Scope;
            }
            catch (Exception ex)
            {
                // NoInlining keeps GetCurrentMethod reporting this method rather than its caller.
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
                // Every definition gets the next global id and starts with that id as its only
                // definition and instance id.
                dgraph.Definition.Id = GeneralAST.defCount++;
                GeneralAST.AddSymbol(dgraph.Definition.Id, (GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition);      
                ((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
                ((GARVILIO.CSharp.SymbolTable.Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);
                // A declaration that owns a scope is entered one level up, in
                // CurrentScope.EnclosingScope. This expects the declaration's own scope to be
                // current already, and the Scope set above is that inner scope.
                if (dgraph is IScope)
                {
                    if (dgraph is IOverloadable)
                    {
                        // An overloadable name is looked up through the whole scope chain. The new
                        // method either starts an overload set or joins an existing one.
                        GARVILIO.CSharp.SymbolTable.Definition d = CurrentScope.Lookup(name);
                        if (d == null)
                        {
                            // The set is added to the enclosing scope, and the Lookup then fetches
                            // it so the method can be placed into it as its first member.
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
                                    // The new overload joins the existing set only if the name
                                    // sits directly in the current or the enclosing table, not in
                                    // a scope further out. If the table indexer throws, it joins
                                    // the set anyway.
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
                                // A plain definition with this name blocks the overload set. It is
                                // removed from both tables and replaced by the set in the
                                // enclosing scope.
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
                                // The displaced plain definition is put back in the current scope,
                                // so it still hides the set there.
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
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex);
                // An exception after this point returns null. The id is still used up, and the
                // symbol may already be registered.
                return null;
            }
            return dgraph == null ? null : dgraph.Definition;
        }
        
        public GARVILIO.CSharp.SymbolTable.IDefinition AddBuiltInDefinition(string name)
        {
            // GlobalScope must already exist, which means a compile unit was opened first. There
            // is one built-in entry per name, and later calls return it. The cast throws if a
            // non-built-in definition holds the name.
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
            // Each open call must be matched by one close. If CurrentScope is null, this throws.
            CurrentScope = CurrentScope.EnclosingScope;
        }


        public void AddSymbol(ISymbolRef sgraph, String name)
        {
            try
            {
                IDefinition symbol = sgraph.Definition;
                // A definition is created only once per symbol reference. Later calls reuse it,
                // overwrite its name and source graph, and keep the first scope it was given.
                if (symbol == null)
                {

                    symbol = new GARVILIO.CSharp.SymbolTable.Definition();
                    sgraph.Definition = symbol;
                    // Ids come from a shared counter that only grows, so every new definition gets
                    // a distinct key in AllSymbols.
                    symbol.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
                    symbol.Name = name;
                    symbol.SourceGraph = sgraph;


                    // Registers the new definition globally and makes its own Id the first
                    // definition and instance id. Lookups via Definition_Id[0] elsewhere rely on
                    // this to map a fresh symbol to itself.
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

	}
}

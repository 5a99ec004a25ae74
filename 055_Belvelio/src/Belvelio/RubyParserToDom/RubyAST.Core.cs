using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// The core of the Ruby node wrapper, in the form of PHP's (PhpAst.7.cs, PhpAST.8.cs): construction
    /// from a parse-tree node, navigation through Factory, and the scope and symbol registration.
    /// </summary>
    public partial class RubyAST
    {
        static RubyAST()
        {
            p_symtab = new DefinitionCollection();
            rootExprs = new ExpressionRootCollection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST()
        {
            AllMembers = Configuration.ALL_MEMBERS;
            FullNames = new SortedList();
            FullNamesHashTable = new Hashtable();
            FullNamesArray = new SortedList();
            VisitedClassesInst = new SortedList();
            VisitedClassesDefs = new SortedList();
            cached = new SortedList();
            isDirty = true;
            p_filename = "";
            p_linePragma = new LinePragma();
            namespaceList = new SortedList();
        }

        /// <summary>Wraps a parse-tree node: its type, text and position (file from the static filename).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST(antlr.BaseAST tok)
            : this()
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IGraph GetGraph(CSharpGraph father)
        {
            return null;
        }

        /// <summary>Sets the parts every node shares: father, number and position.</summary>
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

        public override string ToString()
        {
            return p_text + " (" + GetType().Name + ")";
        }

        public string getText() { return p_text; }
        public int getType() { return ttype; }
        public void setText(string text_) { p_text = text_; }
        public void setType(int ttype_) { ttype = ttype_; }

        public static ScopeCollection ScopeTable
        {
            get { return currentCompileUnit.ScopeTable; }
        }

        public static Scope CurrentScope
        {
            get { return p_currentScope; }
            set { p_currentScope = value; }
        }

        /// <summary>Gives a reference its definition (once) under name, in the current scope, and lists it in the symbol table.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSymbol(ISymbolRef sgraph, string name)
        {
            try
            {
                IDefinition symbol = sgraph.Definition;
                if (symbol == null)
                {
                    symbol = new Definition();
                    sgraph.Definition = symbol;
                    symbol.Id = GeneralAST.defCount++;
                    symbol.Name = name;
                    symbol.SourceGraph = sgraph;
                    GeneralAST.AddSymbol(symbol.Id, (Definition)symbol);
                    symbol.AddNewDefinitionID(symbol.Id);
                    symbol.AddNewInstanceID(symbol.Id);
                }
                if (symbol.Scope == null)
                    symbol.Scope = CurrentScope;
                symbol.SourceGraph = sgraph;
                symbol.Name = name;
                SymbolTable.Add((Definition)symbol);
            }
            catch (Exception e)
            {
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRootExpression(Expression expr, Type t, string propName)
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

        /// <summary>Gives a declaration its own scope inside the current one and makes it current.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Scope OpenScope(IScope graph)
        {
            try
            {
                switch (graph.GraphType)
                {
                    case GraphTypes.CompileUnit:
                        currentCompileUnit = (CompileUnit)graph;
                        if (GeneralAST.GlobalScope == null)
                            GeneralAST.GlobalScope = new AssemblyScope();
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
                    CurrentScope.ChildScopes.Add(graph.Scope);
                if (graph is IDeclaration)
                    ((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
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

        /// <summary>
        /// Registers a declaration under name with a fresh id. A declaration owning a scope is entered one
        /// level up; overloadable ones gather in one overload set per name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
        {
            try
            {
                dgraph.Definition.Scope = CurrentScope;
                dgraph.Definition.SourceGraph = dgraph;
                dgraph.Definition.Name = name;
                dgraph.Definition.Type = type;
                dgraph.Definition.Id = GeneralAST.defCount++;
                GeneralAST.AddSymbol(dgraph.Definition.Id, (Definition)dgraph.Definition);
                dgraph.Definition.AddNewDefinitionID(dgraph.Definition.Id);
                dgraph.Definition.AddNewInstanceID(dgraph.Definition.Id);
                if (dgraph is IScope)
                {
                    if (dgraph is IOverloadable)
                    {
                        Definition d = CurrentScope.Lookup(name);
                        if (d is OverloadableDefinition && CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable[name] == d)
                        {
                            ((OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
                        }
                        else
                        {
                            CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
                            ((OverloadableDefinition)dgraph.Definition).Definitions.Add(dgraph.Definition);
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseScope()
        {
            CurrentScope = CurrentScope.EnclosingScope;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST getFirstChild()
        {
            return Factory((antlr.BaseAST)_tok.getFirstChild());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST getNextSibling()
        {
            return Factory((antlr.BaseAST)_tok.getNextSibling());
        }

        public int getNumberOfChildren()
        {
            return _tok.getNumberOfChildren();
        }

        /// <summary>Picks the node class a parse-tree node's type stands for; the walkers cast to these.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST Factory(antlr.BaseAST tok)
        {
            if (tok == null)
                return null;
            switch (tok.Type)
            {
                case RubyTokenTypes.CLASS: return new RubyClassNode(tok);
                case RubyTokenTypes.METHOD: return new RubyMethodNode(tok);
                case RubyTokenTypes.VARIABLE: return new RubyFieldNode(tok);
                case RubyTokenTypes.VARIABLE_PARAMETER: return new RubyPropertyNode(tok);
                case RubyTokenTypes.NDEX: return new RubyIndexerNode(tok);
                case RubyTokenTypes.STATEMENTS: return new RubyMembers(tok);
                case RubyTokenTypes.EXTENDS_CLAUSE:
                case RubyTokenTypes.INCLUDE_CLAUSE: return new RubyBaseTypes(tok);
                case RubyTokenTypes.SCOPE:
                case RubyTokenTypes.CONST:
                case RubyTokenTypes.QUAL_IDENT:
                case RubyLexer.DOT2:
                case RubyLexer.DOT3:
                case RubyLexer.METHOD_ARGS: return new RubyQualIdent(tok);
                case RubyTokenTypes.TYPE:
                case RubyTokenTypes.TYPEREF:
                case RubyLexer.WRAPPING_PARENS: return new RubyTypeRef(tok);
                case RubyTokenTypes.FOR: return new RubyForEachStmt(tok);
                case RubyTokenTypes.RESCUE: return new RubyCatchClause(tok);
                case RubyTokenTypes.ENSURE: return new RubyFinallyStmt(tok);
                case RubyTokenTypes.BLOCK:
                case RubyLexer.STATEMENTS:
                case RubyParser.STMT_LIST: return new RubyStatements(tok);
                case RubyParser.INIT: return new RubyInitStmt(tok);
                case RubyParser.ASSIGNMENT_LIST: return new RubyIncStmt(tok);
                case RubyTokenTypes.EXPR:
                case RubyParserTokenTypes.EXPRESSION:
                case RubyParser.COND_EXPR: return new RubyExpression(tok);
                case RubyLexer.PARAMS: return new RubyDeclArgs(tok);
                case RubyLexer.ASSIGN: return new RubyAssignExpr(tok);
                case RubyLexer.LITERAL_return: return new RubyReturnStmt(tok);
                case RubyLexer.SL_COMMENT:
                case RubyLexer.ML_COMMENT:
                case RubyLexer.DOC_COMMENT: return new RubyCommentNode(tok);
                case RubyParserTokenTypes.ARGS: return new RubyArgs(tok);
                case RubyParserTokenTypes.FUNCTION_CALL: return new RubyInvokeExpr(tok);
                case RubyParserTokenTypes.IDENTIFIER:
                case RubyParserTokenTypes.CLASS_VAR: return new RubyIdent(tok);
                case RubyParserTokenTypes.MemberAccess: return new RubyMemberAccessExpr(tok);
                default: return new RubyAST(tok);
            }
        }
    }
}

/*
 * Wraps ANTLR nodes for the Ruby-to-DOM conversion. Both constructors give each wrapper its own
 * empty caches. AddDefinition gives each declaration a fresh global id, puts it in the global
 * symbol table, and enters it into the current scope or the enclosing one. getFirstChild and
 * getNextSibling pass the raw tokens through Factory, which chooses the wrapper class from the
 * token type; the walkers then distinguish nodes by type tests on those classes.
 */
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
    /// The core of the Ruby node wrapper: construction from a parse-tree node and the scope and symbol
    /// registration come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs); here are navigation
    /// through Factory and Ruby's own AddDefinition.
    /// </summary>
    public partial class RubyAST : ParserToDomAST<RubyAST>
    {
        /// <summary>
        /// Ruby's node numbers start from 1 (the base's mno starts at 0). Runs before the first RubyAST is
        /// made, not when RubyAST.mno is only read.
        /// </summary>
        static RubyAST()
        {
            mno = 1;
        }

        /// <summary>
        /// Both constructors set the same five fields, so a new per-node field has to be
        /// initialised in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST()
        {
            // Every node gets its own new SortedList instances, so nothing cached on one wrapper
            // is seen by another.
            AllMembers = Configuration.ALL_MEMBERS;
            VisitedClassesInst = new SortedList();
            VisitedClassesDefs = new SortedList();
            cached = new SortedList();
            isDirty = true;
        }

        /// <summary>Wraps a parse-tree node: its type, text and position (file from the static filename).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST(antlr.BaseAST tok)
            : base(tok)
        {
            AllMembers = Configuration.ALL_MEMBERS;
            VisitedClassesInst = new SortedList();
            VisitedClassesDefs = new SortedList();
            cached = new SortedList();
            isDirty = true;
        }

        /// <summary>
        /// Registers a declaration under name with a fresh id. A declaration owning a scope is entered one
        /// level up; overloadable ones gather in one overload set per name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
        {
            try
            {
                // The definition keeps the scope that is current at the time of the call. A scope
                // owner must therefore be registered after OpenScope, as CreateFileClass does: its
                // Scope is then its own scope, and its name goes one level up.
                dgraph.Definition.Scope = CurrentScope;
                dgraph.Definition.SourceGraph = dgraph;
                dgraph.Definition.Name = name;
                dgraph.Definition.Type = type;
                // The id is taken before the increment: if defCount is 7, this definition gets 7
                // and the next one gets 8.
                dgraph.Definition.Id = GeneralAST.defCount++;
                GeneralAST.AddSymbol(dgraph.Definition.Id, (Definition)dgraph.Definition);
                // Each definition starts out pointing to itself as both definition and instance.
                // PostResolve1-style passes later replace this list.
                dgraph.Definition.AddNewDefinitionID(dgraph.Definition.Id);
                dgraph.Definition.AddNewInstanceID(dgraph.Definition.Id);
                if (dgraph is IScope)
                {
                    if (dgraph is IOverloadable)
                    {
                        // Example: for a second "foo" in a class, Lookup finds the first one's
                        // set, and the enclosing table holds that same entry, so the new
                        // definition joins it. For the first "foo" there is nothing to find, so a
                        // new set is created.
                        Definition d = CurrentScope.Lookup(name);
                        if (d is OverloadableDefinition && CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable[name] == d)
                        {
                            ((OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
                        }
                        else
                        {
                            // The enclosing scope is not checked for null here. With none, the
                            // call throws and ends in the catch below.
                            CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
                            ((OverloadableDefinition)dgraph.Definition).Definitions.Add(dgraph.Definition);
                        }
                    }
                    else if (CurrentScope.EnclosingScope != null)
                    {
                        // A non-overloadable scope owner at the outermost scope is still in
                        // GeneralAST but is entered in no scope.
                        CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
                    }
                }
                else
                {
                    // A declaration that owns no scope goes into the current scope itself.
                    CurrentScope.Add(dgraph.Definition, name);
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and null is returned. The definition may already have
                // been added to GeneralAST at that point.
                Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                return null;
            }
            return dgraph == null ? null : dgraph.Definition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RubyAST getFirstChild()
        {
            // A missing child or sibling gives null, which ends the walkers' loops. Each call
            // creates a new wrapper, so two wrappers of the same token are different objects with
            // separate caches.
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
            // The constants come from several token classes (RubyTokenTypes, RubyLexer,
            // RubyParser, RubyParserTokenTypes), and several types share one wrapper class.
            switch (tok.Type)
            {
                case RubyTokenTypes.CLASS: return new RubyClassNode(tok);
                case RubyTokenTypes.METHOD: return new RubyMethodNode(tok);
                case RubyTokenTypes.VARIABLE: return new RubyFieldNode(tok);
                case RubyTokenTypes.VARIABLE_PARAMETER: return new RubyPropertyNode(tok);
                case RubyTokenTypes.NDEX: return new RubyIndexerNode(tok);
                case RubyTokenTypes.STATEMENTS: return new RubyMembers(tok);
                // Both an extends clause and an include clause become RubyBaseTypes.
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
                // A token type not listed here gives a plain RubyAST. Walkers such as
                // GetOutOfClassNonMethods skip such nodes, because they are not statements,
                // expressions or statement lists.
                default: return new RubyAST(tok);
            }
        }
    }
}

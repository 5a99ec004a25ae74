/*
 * Builds the scope tree and symbol table while a parsed PL/SQL syntax tree is walked, and wraps
 * raw parser nodes in typed node classes. OpenScope creates a scope that matches the kind of
 * declaration graph, hangs it under CurrentScope, records it in ScopeTable and makes it current.
 * CloseScope steps back out, so the two calls must be paired. AddDefinition and
 * AddBuiltInDefinition fill in definitions, number them from the shared GeneralAST.defCount
 * counter, register them with GeneralAST and place them in a scope, merging overloads by name.
 * Factory picks a wrapper subclass from each node's token type, and getFirstChild and
 * getNextSibling route navigation through it so every step of a traversal yields a typed node.
 */
using System;
using System.Runtime.CompilerServices;
using antlr;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ParserToDom;
namespace Belvelio.PLSQLParserToDom
{
    public partial class PLSqlAST : IAST
    {

        /// <summary>
        /// Bundles four DOM references into one value; being a struct, it is copied on assignment,
        /// so setting a field on a copy leaves the original unchanged.
        /// </summary>
        public struct SingleVar
        {
            public Belvelio.Dom.TypeRef type;
            public Belvelio.Dom.Declarator decl;
            public Belvelio.Dom.TypeDecl cls;
            public Belvelio.Dom.MemberDecl method;
        }
        /// <summary>
        /// Holds a declared variable's type and member names as strings, together with its
        /// assignment graph and parent graph; like SingleVar it has value semantics.
        /// </summary>
        public struct VarToDeclare
        {
            public string type;
            public Belvelio.Dom.AssignExpr assGraph;
            public Belvelio.Dom.CSharpGraph father;
            public string memberName;
            public string typeName;
        }

       
        #region Override IAST

        #region OpenScope()

        /// <summary>
        /// Order matters: graph.Scope is set first, then linked to the still-current parent, and
        /// only at the end does it become CurrentScope, so the new scope's EnclosingScope is the
        /// scope that was open before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Scope OpenScope(Belvelio.Dom.IScope graph)
        {
            switch (graph.GraphType)
            {
                case Belvelio.Dom.GraphTypes.CompileUnit:
                    currentCompileUnit = (Belvelio.Dom.CompileUnit)graph;
                    // Only one assembly scope exists, created for the first compile unit; later
                    // compile units reuse it, so their top-level names share one table.
                    if (GeneralAST.GlobalScope == null)
                    {
                        GeneralAST.GlobalScope = new AssemblyScope();
                    }
                    graph.Scope = GeneralAST.GlobalScope;
                    break;
                case Belvelio.Dom.GraphTypes.NamespaceDecl:
                    graph.Scope = new NamespaceScope();
                    break;
                case Belvelio.Dom.GraphTypes.ClassDecl:
                case Belvelio.Dom.GraphTypes.InterfaceDecl:
                case Belvelio.Dom.GraphTypes.StructDecl:
                case Belvelio.Dom.GraphTypes.EnumDecl:
                    graph.Scope = new TypeScope();
                    break;
                case Belvelio.Dom.GraphTypes.MethodDecl:
                case Belvelio.Dom.GraphTypes.IndexerDecl:
                case Belvelio.Dom.GraphTypes.OperatorDecl:
                case Belvelio.Dom.GraphTypes.ConstructorDecl:
                case Belvelio.Dom.GraphTypes.DestructorDecl:
                case Belvelio.Dom.GraphTypes.AccessorDecl:
                    graph.Scope = new MemberScope();
                    break;
                // Any other graph kind throws here, before CurrentScope or ScopeTable are touched,
                // so a failed call leaves the scope state as it was.
                default:
                    throw new Exception("uncaught scope type");
            }
            // For the first compile unit CurrentScope is still null, so the global scope gets a
            // null parent and becomes the root.
            graph.Scope.EnclosingScope = CurrentScope;
            if (CurrentScope != null)
            {
                // A scope is added to a parent's ChildScopes only when a parent exists, so the
                // root is in ScopeTable but in no child list.
                CurrentScope.ChildScopes.Add(graph.Scope);
            }
            // Declaration graphs link their scope back to their definition; the cast assumes every
            // scope made for a declaration implements INamedScope.
            if (graph as Belvelio.Dom.IDeclaration != null)
            {
                ((INamedScope)graph.Scope).Definition = ((Belvelio.Dom.IDeclaration)graph).Definition;
            }
            // ScopeTable keeps every opened scope in opening order; CloseScope never removes
            // entries.
            ScopeTable.Add(graph.Scope);
            CurrentScope = graph.Scope;
            return graph.Scope;
        }

        #endregion OpenScope()

        #region AddDefinition()

        /// <summary>
        /// The definition records CurrentScope, but a scoped declaration's name is stored in
        /// CurrentScope.EnclosingScope, so the code expects OpenScope on that declaration to have
        /// run first; plain variables go into CurrentScope itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDefinition AddDefinition(Belvelio.Dom.IDeclaration dgraph, string name, Belvelio.Dom.IDeclaration type)
        {
            // set the definition elements
            dgraph.Definition.Scope = CurrentScope;
            dgraph.Definition.SourceGraph = dgraph;
            dgraph.Definition.Name = name;
            dgraph.Definition.Type = type;

            // add the definition to the symbol table, setting the new and instance def ids
            dgraph.Definition.Id = GeneralAST.defCount++;
            // The id is the counter value before the increment, e.g. defCount 7 gives id 7 and
            // leaves the counter at 8; that same id seeds both the definition-id and instance-id
            // lists.
            GeneralAST.AddSymbol(dgraph.Definition.Id, (Definition)dgraph.Definition);
            ((Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
            ((Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);

            // if this is a scope (thus not a VariableDef)..
            if (dgraph as Belvelio.Dom.IScope != null)
            {
                // check overloading
                if (dgraph as Belvelio.Dom.IOverloadable != null)
                {
                    // find if the overloadable definition already exists and has not been resolved
                    Definition d = (Definition)CurrentScope.Lookup(name);

                    // if the definition was not found
                    if (d == null)
                    {

                        // add it to the symbol table
                        CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
                        // The entry just stored under the name is read back and cast to
                        // OverloadableDefinition, so the first overload also appears in its own
                        // Definitions list.
                        Definition Added = (Definition)CurrentScope.Lookup(name);

                        // add this definition to list of overloaded definitions
                        if (d == null)
                        {
                            ((OverloadableDefinition)Added).Definitions.Add(dgraph.Definition);
                        }

                    }
                    // if the def was found and is overloaded, add it to the overloaded list
                    else if (d as OverloadableDefinition != null)
                    {
                        // if this is in the symboltable it means the function has already been declared
                        try
                        {
                            // The new overload is appended only when the name is present in the
                            // current or enclosing table; if reading either table throws, the
                            // catch appends it anyway.
                            if ((CurrentScope.DefinitionTable != null && CurrentScope.DefinitionTable[name] != null) ||
                                (CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable != null && CurrentScope.EnclosingScope.DefinitionTable[name] != null))
                            {
                                ((OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
                            }
                        }
                        catch
                        {
                            ((OverloadableDefinition)d).Definitions.Add(dgraph.Definition);
                        }
                    }
                    // if the found def is not overloadble, but this one is
                    // move this one to the overloadedDefinitions collection and make
                    // this new defintion the current definititon in the scope
                    else if (!(d as OverloadableDefinition != null) && dgraph.Definition as OverloadableDefinition != null)
                    {
                        // remove the non overloadable function definition from the symbol table
                        if (CurrentScope.DefinitionTable[name] != null) CurrentScope.DefinitionTable.Remove(name);
                        // Moving an overloadable definition over a non-overloadable one clears the
                        // name from both tables, stores the new one in the enclosing scope, and
                        // puts the old one back in the current scope, so each lookup level holds
                        // one of them.
                        if (CurrentScope.EnclosingScope.DefinitionTable[name] != null) CurrentScope.EnclosingScope.DefinitionTable.Remove(name);

                        // create an overloadable definition
                        CurrentScope.EnclosingScope.Add(dgraph.Definition, name);

                        // create a new definition and add the old definition to the definition list
                        //add definition to ssyTable
                        Definition addedDefinition = (Definition)CurrentScope.Lookup(name);
                        // The append happens only when the lookup finds an entry. When the found
                        // and new definitions are both non-overloadable, no branch matches and the
                        // name keeps pointing at the earlier definition.
                        if (addedDefinition != null) ((OverloadableDefinition)addedDefinition).Definitions.Add(dgraph.Definition);

                        // add the old definition back to the symboltable sidestepping the 'cannot redefine procedure' issue
                        CurrentScope.Add(d, name);
                    }
                }

                // if the current scope has an enscope, add the definition to the knclosing scope
                else if (CurrentScope.EnclosingScope as Scope != null)
                {
                    // A non-overloadable scoped declaration goes straight to the enclosing scope
                    // without any lookup; with no enclosing Scope it is stored in no table.
                    CurrentScope.EnclosingScope.Add(dgraph.Definition, name);
                }
            }

            // ..else if this is not a scope, just add it to the current scope
            else
            {
                // Non-scope declarations, such as variables, are visible only in the scope that is
                // open when they are declared.
                CurrentScope.Add(dgraph.Definition, name);
            }

            // The definition is returned and already registered with GeneralAST by id, even in the
            // cases above where no scope table received it.
            return dgraph.Definition;

        }
        #endregion AddDefinition()

        #region AddBuiltInDefinition

        /// <summary>
        /// Needs GeneralAST.GlobalScope to exist, so a compile unit scope must be opened first. An
        /// existing entry under the name must be a BuiltInDefinition because of the cast. Repeated
        /// calls with one name return the same object and use only one id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDefinition AddBuiltInDefinition(string name)
        {
            // check if a built in definitions exists
            BuiltInDefinition bd;
            bd = (BuiltInDefinition)GeneralAST.GlobalScope.DefinitionTable[name];

            // create a new definition if does not exist yet
            if (bd == null)
            {
                bd = new BuiltInDefinition();
                bd.Name = name;
                bd.Scope = GeneralAST.GlobalScope;

                // set the def id
                bd.Id = GeneralAST.defCount++;
                GeneralAST.AddSymbol(bd.Id, bd);

                // set the insatnce def id
                bd.AddNewDefinitionID(bd.Id);
                bd.AddNewInstanceID(bd.Id);

                // add the definition to the symbol table
                GeneralAST.GlobalScope.DefinitionTable.Add(name, bd);
            }

            return bd;
        }

        #endregion AddBuiltInDefinition()


        #region CloseScope()

        /// <summary>
        /// Pops to the parent scope. After the root is closed CurrentScope is null, and a further
        /// close would dereference null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CloseScope()
        {
            // update the current scope
            CurrentScope = CurrentScope.EnclosingScope;
        }

        #endregion CloseScope()

        #region Factory()

        /// <summary>
        /// Builds a new wrapper on every call, so wrapping the same node twice yields two distinct
        /// objects. A null node gives null, and token types not listed fall back to a plain
        /// PLSqlAST.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PLSqlAST Factory(BaseAST tok)
        {
            if (tok == null)
            {
                return null;
            }

            // return the correct C# graph type
            switch (tok.Type)
            {
                case PLSqlTokenTypes.DOT:
                    return new PLSqlQualIdent(tok);
                case PLSqlTokenTypes.MINUS:
                case PLSqlTokenTypes.STAR:
                case PLSqlTokenTypes.NOT_EQUAL:
                case PLSqlTokenTypes.LTT:
                case PLSqlTokenTypes.GT:
                case PLSqlTokenTypes.GE:
                case PLSqlTokenTypes.LE:
                case PLSqlTokenTypes.LOR:
                case PLSqlTokenTypes.PLUS:
                case PLSqlTokenTypes.DIV:
                case PLSqlTokenTypes.EQUALS_OP:
                    // All these operator tokens share one binary wrapper; the operator is still
                    // carried by the wrapped node's token type.
                    return new PLSqlBinaryExpr(tok);

                case PLSqlTokenTypes.ASSIGN_OP:
                    return new PLSqlAssignExpr(tok);

                case PLSqlTokenTypes.INCREMENT:
                case PLSqlTokenTypes.DECREMENT:
                    return new PLSqlUnaryExpr(tok);

                case PLSqlTokenTypes.METHOD_CALL:
                    return new PLSqlInvokeExpr(tok);

                case PLSqlTokenTypes.ELIST:
                    return new PLSqlArgs(tok);

                case PLSqlTokenTypes.TRUE:
                case PLSqlTokenTypes.FALSE:
                case PLSqlTokenTypes.LITERAL_boolean:
                    return new PLSqlBooleanLiteral(tok);

                case PLSqlTokenTypes.NULL:
                    return new PLSqlNullLiteral(tok);

                case PLSqlTokenTypes.NUM_FLOAT:
                case PLSqlTokenTypes.NUM_DOUBLE:
                case PLSqlTokenTypes.NUM_LONG:
                    return new PLSqlRealLiteral(tok);

                case PLSqlTokenTypes.LITERAL_char:
                case PLSqlTokenTypes.LITERAL_character:
                    return new PLSqlCharLiteral(tok);

                case PLSqlTokenTypes.LITERAL_varchar:
                case PLSqlTokenTypes.LITERAL_string:
                    return new PLSqlStringLiteral(tok);

                case PLSqlTokenTypes.EXPR:
                    return new PLSqlExpression(tok);

                case PLSqlTokenTypes.IF_:
                    return new PLSqlIfStmt(tok);

                case PLSqlTokenTypes.WHILE_:
                    return new PLSqlIterationWhileStmt(tok);

                case PLSqlTokenTypes.RETURN:
                    return new PLSqlReturnStmt(tok);

                case PLSqlTokenTypes.IDENT:
                    return new PLSqlIdent(tok);

                // Raw numeric token types are matched here directly; this one and the primitive
                // type tokens further down both produce PLSqlTypeRef.
                case    133:
                    return new PLSqlTypeRef(tok);


                case    266:
                    return new PLSqlThisRefExpr(tok);

                case PLSqlTokenTypes.BYTE:
                case PLSqlTokenTypes.LITERAL_int:
                case PLSqlTokenTypes.LITERAL_smallint:
                case PLSqlTokenTypes.LITERAL_double:
                case PLSqlTokenTypes.LITERAL_float:
                case PLSqlTokenTypes.LITERAL_long:
                    return new PLSqlTypeRef(tok);

                case PLSqlTokenTypes.METHOD_DEF:
                    return new PLSqlMethodNode(tok);

                // This token type covers two loop forms; a FOR_EACH_CLAUSE first child marks the
                // for-each form, anything else the counted form.
                case PLSqlTokenTypes.FOR:
                    {
                        BaseAST variables = (BaseAST)tok.getFirstChild();

                        // A FOR node with no children at all also takes the counted branch,
                        // because only a FOR_EACH_CLAUSE first child selects PLSqlForEachStmt.
                        if (variables != null && variables.Type == PLSqlTokenTypes.FOR_EACH_CLAUSE)
                        {
                            return new PLSqlForEachStmt(tok);
                        }
                        else
                        {
                            // standard for statement
                            return new PLSqlIterationForStmt(tok);
                        }

                    }
                // A for-each clause node reached on its own is wrapped the same way as its FOR
                // parent would be.
                case PLSqlTokenTypes.FOR_EACH_CLAUSE:
                    return new PLSqlForEachStmt(tok);

                // A declaration with a FINAL modifier becomes a constant, all others a
                // field.
                case PLSqlTokenTypes.VARIABLE_DEF:
                    if (IsFinal(tok))
                        return new PLSqlConstantDeclStmt(tok);

                    else
                        return new PLSqlFieldNode(tok);

                case PLSqlTokenTypes.PARAMETERS:
                    return new PLSqlDeclArgs(tok);

                case PLSqlTokenTypes.PARAMETER_DEF:
                    return new PLSqlDeclArg(tok);

                case PLSqlTokenTypes.CLASS_DEF:
                    return new PLSqlClassNode(tok);

                // Implements and extends clauses both become PLSqlBaseTypes, so consumers see one
                // base type list kind for either.
                case PLSqlTokenTypes.IMPLEMENTS_CLAUSE:
                    return new PLSqlBaseTypes(tok);

                case PLSqlTokenTypes.EXTENDS_CLAUSE:
                    return new PLSqlBaseTypes(tok);


                case PLSqlTokenTypes.MODIFIERS:
                    return new PLSqlModifierAttributes(tok);


                case PLSqlTokenTypes.OBJBLOCK:
                    return new PLSqlMembers(tok);



                // statements
                case PLSqlTokenTypes.LABELED_STAT:
                    return new PLSqlLabeledStmt(tok);

                case PLSqlTokenTypes.SLIST:
                    return new PLSqlStatements(tok);

                case PLSqlTokenTypes.TRY:
                    return new PLSqlTryCatchFinallyStmt(tok);

                case PLSqlTokenTypes.CATCH:
                    return new PLSqlCatchClause(tok);

                case PLSqlTokenTypes.THROW:
                    return new PLSqlThrowStmt(tok);

                case PLSqlTokenTypes.ARRAY_DECLARATOR:
                    return new PLSqlArrayCreateExpr(tok);

                case    378:
                    return new PLSqlArrayInitExpr(tok);

                // Unrecognised node types still get a generic wrapper rather than null, so
                // traversal can continue through them.
                default:
                    return new PLSqlAST(tok);
            }
        }

        #endregion Factory()

        #region Syntactic Predicates

        /// <summary>
        /// True only when the first child is a modifier list (MODIFIERS) containing a FINAL token; a
        /// missing or differently typed first child gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsFinal(BaseAST tok)
        {
            if (tok != null && tok.getFirstChild() != null && tok.getFirstChild().Type == PLSqlTokenTypes.MODIFIERS)
            {
                BaseAST mod;
                // Only the direct children of the modifier list are scanned; for modifiers public
                // then FINAL the loop returns true on the second sibling.
                for (mod = (BaseAST)tok.getFirstChild().getFirstChild(); mod != null; mod = (BaseAST)mod.getNextSibling())
                {
                    if (mod.Type == PLSqlTokenTypes.FINAL)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        #endregion Syntax Predicates

        #endregion Override IAST

        #region Public Methods

        /// <summary>
        /// Rewraps the raw first child through Factory on each call; returns null when the wrapped
        /// node _tok has no children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PLSqlAST getFirstChild()
        {
            return Factory((BaseAST)_tok.getFirstChild());
        }


        /// <summary>
        /// Iterating a node's children means calling getFirstChild once and then getNextSibling on
        /// each returned wrapper until null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PLSqlAST getNextSibling()
        {
            return Factory((BaseAST)_tok.getNextSibling());
        }

        /// <summary>
        /// Counts children on the raw node without creating any wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int getNumberOfChildren()
        {
            return _tok.getNumberOfChildren();
        }

        #endregion Public Methods


    }
}

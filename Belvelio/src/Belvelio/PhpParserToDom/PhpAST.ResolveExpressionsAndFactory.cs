/*
 * Wraps the PHP parser's ANTLR tokens in typed PhpAST nodes and refines symbol resolution once
 * attribution has run. Factory maps each token type to a PhpAST subclass, and getFirstChild and
 * getNextSibling call it, so walking the tree through them builds a new wrapper at every step. On
 * the way, GLOBAL_STATEMENT tokens register their names in the shared
 * s_MethodUnknownReferenceGlobalUseNames table. ResolveExpressions attributes rootExprs, then
 * revisits symbols in the shared GeneralAST.AllSymbols list, narrowing method-call candidates
 * against each call's arguments and binding constructor chain and base calls.
 * FixDoubleQuotedStringColumnIssue is a separate recursive pass that shifts node columns, carrying
 * its running offset in the static linePragmaOffsets field.
 */
using System.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using antlr;
using antlr.collections;
using QWhale.Common;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using CxCommon;
using Belvelio.PhpParser;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PhpParserToDom
{
    public partial class PhpAST : IAST
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResolveExpressions()
        {
            // Attributes the root expressions once, before any symbol below is revisited.
            Attribution.AttributeExpressions(rootExprs);
            GARVILIO.CSharp.SymbolTable.Definition def;
            GARVILIO.CSharp.SymbolTable.OverloadableDefinition odef;
            Attribution v = new Attribution();
            Belvelio.Dom.ParamCollection pc;
            IDefinition d;
            Belvelio.Dom.MethodInvokeExpr ie;
            // Collects the definition ids of the overloads resolved for the current symbol,
            // without duplicates; it is reused across symbols and cleared at the start of each.
            ArrayList newDefIds = new ArrayList();
            // Ends true only when the last candidate that touched it was an overloadable
            // definition reached from inside a method invocation; the three branches after the
            // inner loop all depend on it.
            bool contOverload = false;
            // The ids stored in each Definition_Id list are used directly as indexes into this
            // same AllSymbols list.
            for (int i = startDefId; i <= GeneralAST.AllSymbols.Count; i++)
            {
                newDefIds.Clear();
                contOverload = false;
                def = (GARVILIO.CSharp.SymbolTable.Definition)GeneralAST.AllSymbols[i];
                for (int j = 0; j < def.Definition_Id.Count; j++)
                {
                    // A plain candidate clears the flag, so ids [overloadable-in-call, plain] end
                    // with contOverload false, and none of the rewrites below happen for that
                    // symbol.
                    if (!(GeneralAST.AllSymbols[(int)def.Definition_Id[j]] is GARVILIO.CSharp.SymbolTable.OverloadableDefinition))
                    {

                        contOverload = false;
                        continue;
                    }
                    odef = (GARVILIO.CSharp.SymbolTable.OverloadableDefinition)GeneralAST.AllSymbols[(int)def.Definition_Id[j]];
                    // The call is found as the nearest MethodInvokeExpr ancestor of the symbol's
                    // source node. A reference outside any call resolves nothing and leaves the
                    // flag as it was.
                    ie = (MethodInvokeExpr)(((CSharpGraph)def.SourceGraph).GetAncOfType(typeof(MethodInvokeExpr)));
                    if (ie != null)
                    {
                        contOverload = true;
                        pc = ie.Parameters;
                        // Resolves against the call's arguments without requiring equal parameter
                        // counts; a null result adds nothing to newDefIds.
                        d = v.NewResolveOverloadWithoutParameterCountMatching(odef, pc);
                        if (d != null)
                        {
                            foreach (int id in ((GARVILIO.CSharp.SymbolTable.Definition)d).Definition_Id)
                            {
                                // An id shared by several resolved overloads is kept only once.
                                if (!newDefIds.Contains(id))
                                    newDefIds.Add(id);
                            }
                        }
                    }
                }



                // A successful resolution replaces all candidates with the resolved ids. Otherwise
                // a symbol with several candidates is pruned by parameter count, and one with a
                // single unresolved candidate gets a fresh id.
                if (contOverload && newDefIds.Count > 0)
                {
                    def.Definition_Id.Clear();
                    def.Definition_Id.AddRange(newDefIds);
                    newDefIds.Clear();
                }
                else if (contOverload && newDefIds.Count == 0 && def != null && def.Definition_Id.Count > 1)
                {

                    // Fallback pruning. For a call with 2 arguments and candidate methods taking 1
                    // and 2 parameters, the 1-parameter method's id is removed and the 2-parameter
                    // one stays.
                    for (int k = 0; k < def.Definition_Id.Count; k++)
                    {
                        odef = GeneralAST.AllSymbols[(int)def.Definition_Id[k]] as GARVILIO.CSharp.SymbolTable.OverloadableDefinition;
                        if (odef != null)
                        {
                            foreach (GARVILIO.CSharp.SymbolTable.IDefinition item in odef.Definitions)
                            {
                                GARVILIO.CSharp.SymbolTable.Definition itemdef = (GARVILIO.CSharp.SymbolTable.Definition)item;
                                if (itemdef.SourceGraph is Belvelio.Dom.MethodDecl)
                                {

                                    Belvelio.Dom.MethodDecl methodDeclaration = (Belvelio.Dom.MethodDecl)itemdef.SourceGraph;

                                    int cntParams1 = methodDeclaration.Parameters.Count;
                                    int cntParams2 = cntParams1;
                                    // When no enclosing call is found, cntParams2 keeps the
                                    // declaration's own count, so the comparison below never
                                    // removes that method.
                                    ie = (MethodInvokeExpr)(((CSharpGraph)def.SourceGraph).GetAncOfType(typeof(MethodInvokeExpr)));
                                    if (ie != null)
                                    {
                                        cntParams2 = ie.Parameters.Count;
                                    }

                                    if (cntParams1 != cntParams2)
                                    {
                                        // Removes the method declaration's first definition id
                                        // from this symbol's candidates, dropping that overload as
                                        // a target of the call.
                                        def.Definition_Id.Remove(((GARVILIO.CSharp.SymbolTable.Definition)methodDeclaration.Definition).Definition_Id[0]);
                                    }
                                }
                            }


                            // If pruning removed every candidate, the symbol gets a fresh id from
                            // GeneralAST.defCount, used as both its definition and its instance
                            // id. The counter then advances, so the call links to no existing
                            // declaration.
                            if (def.Definition_Id.Count == 0)
                            {
                                def.AddNewDefinitionID(GeneralAST.defCount);
                                def.Instance_Id.Clear();
                                def.AddNewInstanceID(GeneralAST.defCount++);
                            }
                        }
                    }
                }
                else if (contOverload && def.Definition_Id.Count == 1)
                {
                    // A single candidate that resolution rejected is detached the same way. With
                    // defCount 40, both lists become [40] and defCount becomes 41.
                    def.Definition_Id.Clear();
                    def.Instance_Id.Clear();
                    def.Definition_Id.Add(GeneralAST.defCount);
                    def.Instance_Id.Add(GeneralAST.defCount++);
                }


                if (def.SourceGraph is ConstructorDecl)
                {
                    ConstructorDecl cDecl = (ConstructorDecl)def.SourceGraph;
                    if (cDecl != null)
                    {
                        // A parameterless constructor in a class that has a base class is marked
                        // as invoking the base constructor even without an explicit call, so the
                        // branch below binds it.
                        if (!cDecl.InvokeBase && cDecl.Parameters.Count == 0 && cDecl.Class is ClassDecl && ((ClassDecl)cDecl.Class).BaseClass != null)
                        {
                            cDecl.InvokeBase = true;
                        }

                        ClassDecl cld = cDecl.Class as ClassDecl;
                        // A chained call to another constructor of the same class takes precedence
                        // over the base call. A null resolution leaves ChainDefinition or
                        // BaseDefinition unchanged.
                        if (cld != null && cDecl.InvokeChain)
                        {

                            odef = cld.Constructors;
                            pc = cDecl.ChainParameters;
                            d = v.ResolveOverload(odef, pc);
                            if (d != null)
                                cDecl.ChainDefinition = (GARVILIO.CSharp.SymbolTable.Definition)d;


                        }
                        else if (cld != null && cld.BaseClass != null && cDecl.InvokeBase)
                        {

                            // Base constructors are resolved with the arguments given in the
                            // constructor's base call.
                            odef = cld.BaseClass.Constructors;
                            pc = cDecl.BaseParameters;
                            d = v.ResolveOverload(odef, pc);
                            if (d != null)
                                cDecl.BaseDefinition = (GARVILIO.CSharp.SymbolTable.Definition)d;
                        }
                    }
                }




            }
        }


        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public PhpAST Factory(antlr.BaseAST tok)
        {
            // A null token yields null, which is how getFirstChild and getNextSibling report the
            // end of a level.
            if (tok != null)
            {
                switch (tok.Type)
                {
                    case PhpParser.CLASS_DEFINITION:
                        return new PhpClassNode(tok);
                    case PhpParser.GLOBAL_STATEMENT:
                        {
                            // Each child of a global statement names one variable. The statement
                            // itself is still wrapped as a plain PhpAST after the names are
                            // recorded.
                            AST sib = (AST)tok.getFirstChild();
                            while (sib != null)
                            {
                                string id = "";
                                // A "$" token carries the name in its first child; without a child
                                // the name recorded is the empty string.
                                if (sib.getText() == "$")
                                {
                                    id = sib.getFirstChild() != null ? sib.getFirstChild().getText() : "";
                                }
                                else
                                {
                                    id = sib.getText();
                                }
                                // The first registration of a name wins: a repeated global keeps
                                // its existing entry, which starts as (_BaseObjectType, false).
                                if (!s_MethodUnknownReferenceGlobalUseNames.ContainsKey(id))
                                {
                                    s_MethodUnknownReferenceGlobalUseNames.Add(id, new KeyValuePair<string, bool>(_BaseObjectType, false));
                                }
                                sib = (AST)sib.getNextSibling();
                            }

                            return new PhpAST(tok);
                        }
                    case PhpParser.COMPILATION_UNIT:
                        return new PhpAST(tok);
                    case PhpParser.CONSTANT_DECL:
                        return new PhpConstantNode(tok);
                    case PhpParser.VAR_DECL:
                        return new PhpVariableDeclStmt(tok);
                    case PhpParser.METHOD_DECL:
                        return new PhpMethodNode(tok);
                    case PhpParser.SUPER_CLASS_CLAUSE:
                    case PhpParser.TYPE:
                        return new PhpAST(tok);
                    case PhpParser.MODIFIERS:
                    case PhpParser.PUBLIC:
                    case PhpParser.PROTECTED:
                    case PhpParser.PRIVATE:
                        return new PhpModifierAttributes(tok);
                    case PhpParser.INTERFACE_DEFINITION:
                        return new PhpInterfaceNode(tok);
                    case PhpParser.INTERFACE_BODY:
                        return new PhpFieldNode(tok);
                    case PhpParser.FORMAL_PARAMETERS:
                        return new PhpAST(tok);
                    case PhpParser.STATEMENTS:
                        return new PhpStatements(tok);
                    case PhpParser.STATEMENT:
                        return new PhpStatement(tok);
                    case PhpParser.INVOKE:
                    case PhpParser.ECHO:
                    case PhpParser.INCLUDE:
                    case PhpParser.INCLUDE_ONCE:
                    case PhpParser.REQUIRE:
                    case PhpParser.REQUIRE_ONCE:
                    case PhpParser.EXIT:
                    case PhpParser.INVOKE_EXPR_LIST:
                    case PhpParser.PRINT:
                        return new PhpInvokeExpr(tok);
                    case PhpParser.ASSIGN_EXPR:
                        // An assignment expression whose first child has no sibling has no
                        // right-hand side and is wrapped as an invocation instead.
                        if (tok.getFirstChild().getNextSibling() != null)
                            return new PhpAssignExpr(tok);
                        else
                            return new PhpInvokeExpr(tok);
                    case PhpParser.ASSIGN:
                    case PhpParser.ASSIGN_AND:
                    case PhpParser.ASSIGN_XOR:
                    case PhpParser.ASSIGN_BITWISE_OR:
                    case PhpParser.ASSIGN_BITWISE_AND:
                    case PhpParser.ASSIGN_PLUS:
                    case PhpParser.ASSIGN_MINUS:
                    case PhpParser.ASSIGN_MUL:
                    case PhpParser.ASSIGN_DIV:
                    case PhpParser.ASSIGN_MOD:
                    case PhpParser.ASSIGN_CONCAT:
                        return new PhpAssignExpr(tok);
                    case PhpParser.VARIABLE:
                        return new PhpVariable(tok);
                    case PhpParser.VARIABLE_METHODCALL:
                        // A method call whose first child is a VARIABLE token is wrapped as a
                        // variable; any other method call becomes an invocation.
                        if (tok.getFirstChild() != null && tok.getFirstChild().Type == PhpParser.VARIABLE)
                            return new PhpVariable(tok);
                        else
                            return new PhpInvokeExpr(tok);

                    case PhpParser.CONSTANT_ENCAPSED_STRING:
                    case PhpParser.HEREDOC_BODY:
                    case PhpParser.NOWDOC_BODY:
                    case PhpParser.BACKQUOTED_EXPR:
                        return new PhpStringLiteral(tok);
                    case PhpParser.DOUBLE_QUOTED_STRING:
                    case PhpParser.HERE_DOC:
                        // A double-quoted string or heredoc with two or more child parts becomes
                        // an invocation; with one or no child it becomes a plain string literal.
                        if (tok.getFirstChild() != null && tok.getFirstChild().getNextSibling() != null)
                        {
                            return new PhpInvokeExpr(tok);
                        }
                        else
                        {
                            return new PhpStringLiteral(tok);
                        }

                    // Nowdoc tokens always become invocations, unlike nowdoc bodies, which become
                    // string literals above.
                    case PhpParser.NOW_DOC:
                        return new PhpInvokeExpr(tok);
                    case PhpParser.EXPR_LIST:
                    case PhpParser.SLIST:
                        return new PhpStatements(tok);
                    case PhpParser.LITERAL_INT:
                        return new PhpIntegerLiteral(tok);
                    case PhpParser.SUB_EXPR:
                        return new PhpSubExpr(tok);
                    case PhpParser.CONCAT:
                    case PhpParser.PLUS:
                    case PhpParser.MINUS:
                    case PhpParser.MUL:
                    case PhpParser.LOR:
                    case PhpParser.LAND:
                    case PhpParser.LXOR:
                    case PhpParser.BIT_OR:
                    case PhpParser.BIT_XOR:
                    case PhpParser.BIT_AND:
                    case PhpParser.EQUAL:
                    case PhpParser.NOT_EQUAL:
                    case PhpParser.IDENTICAL:
                    case PhpParser.NOT_IDENTICAL:
                    case PhpParser.LT:
                    case PhpParser.GT:
                    case PhpParser.LE:
                    case PhpParser.GE:
                    case PhpParser.DIV:
                        return new PhpBinaryExpr(tok);
                    case PhpParser.TYPE_REF:
                        return new PhpTypeRef(tok);
                    case PhpParser.IF_THEN_STATEMENT:
                    case PhpParser.IF_THEN_ELSE_STATEMENT:
                        return new PhpIfStmt(tok);
                    case PhpParser.WHILE_STATEMENT:
                        return new PhpIterationWhileStmt(tok);
                    case PhpParser.DO_WHILE_STATEMENT:
                        return new PhpIterationDoStmt(tok);
                    case PhpParser.FOR_STATEMENT:
                        return new PhpIterationForStmt(tok);
                    case PhpParser.FOREACH_STATEMENT:
                        return new PhpForEachStmt(tok);
                    case PhpParser.SWITCH_STATEMENT:
                        return new PhpSwitchStmt(tok);
                    case PhpParser.SWITCH_CASE:
                    case PhpParser.SWITCH_DEFAULT:
                        return new PhpSwitchSections(tok);
                    case PhpParser.BREAK_STATEMENT:
                        return new PhpBreakStmt(tok);
                    case PhpParser.TRY_CATCH_FINALLY_STATEMENT:
                        return new PhpTryCatchFinallyStmt(tok);
                    case PhpParser.CATCH_CLAUSE:
                        return new PhpCatchClause(tok);
                    case PhpParser.THROW:
                        return new PhpThrowStmt(tok);
                    case PhpParser.CONTINUE_STATEMENT:
                        return new PhpContinueStmt(tok);
                    case PhpParser.STAT_RETURN:
                        return new PhpReturnStmt(tok);
                    case PhpParser.OBJ_CREATE:
                        return new PhpObjectCreateExpr(tok);
                    case PhpParser.LITERAL_NULL:
                        return new PhpNullLiteral(tok);
                    case PhpParser.LITERAL_TRUE:
                    case PhpParser.LITERAL_FALSE:
                        return new PhpBooleanLiteral(tok);
                    case PhpParser.CAST:
                        return new PhpCastExpr(tok);
                    case PhpParser.EXPR:
                        return new PhpExpression(tok);
                    case PhpParser.INSTANCE_OF:
                        return new PhpInvokeExpr(tok);
                    case PhpParser.SUBSTRING:
                    case PhpParser.ARRAY_ELEMENT_VAR:
                        return new PhpIndexerExpr(tok);
                    case PhpParser.LLIST:
                    case PhpParser.ARRAY_INIT:
                        return new PhpInvokeExpr(tok);
                    case PhpParser.POST_INC:
                        return new PhpPostfixExpr(tok);
                    case PhpParser.INC:
                    case PhpParser.DEC:
                    case PhpParser.LNOT:
                    case PhpParser.BIT_NOT:
                    case PhpParser.UNARY_MINUS:
                        return new PhpUnaryExpr(tok);
                    case PhpParser.MAGIC_CONSTANT:
                        return new PhpStringLiteral(tok);
                    case PhpParser.FUNC_DEF:
                        return new PhpMethodNode(tok);
                    case PhpParser.EXPR_STATIC_ARRAY_REF:
                        return new PhpMemberAccessExpr(tok);
                    case PhpParser.EXPR_STATIC_FIELD_REF:
                        return new PhpMemberAccessExpr(tok);
                    case PhpParser.TERNARY_IF:
                        return new PhpTernaryExpr(tok);
                    // Any token type not listed falls back to a generic PhpAST wrapper, so Factory
                    // never returns null for a non-null token.
                    default:
                        return new PhpAST(tok);
                }
            }
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PhpAST getFirstChild()
        {
            // A new wrapper is built on every call, so two calls for the same child return
            // distinct objects around the same token.
            return Factory((antlr.BaseAST)_tok.getFirstChild());
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PhpAST getNextSibling()
        {
            return Factory((antlr.BaseAST)_tok.getNextSibling());
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int getNumberOfChildren()
        {
            // Counts come straight from the underlying token, with no wrappers built.
            return _tok.getNumberOfChildren();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsFinal(BaseAST tok)
        {
            if (tok != null && tok.getFirstChild() != null && tok.getFirstChild().Type == PhpParser.MODIFIERS)
            {
                for (BaseAST child = (BaseAST)tok.getFirstChild().getFirstChild(); child != null; child = (BaseAST)child.getNextSibling())
                {

                }
            }
            return false;
        }
        /// <summary>
        /// Walks a subtree child-first and then along siblings. Each node on the line recorded in
        /// linePragmaOffsets has its Column shifted by the recorded offset, and each double-quoted
        /// string adds its own inner length to that offset for the nodes after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected static void FixDoubleQuotedStringColumnIssue(AST commonAST, int cntDepth)
        {
            if (commonAST == null)
                return;
            // The counter rises along both child and sibling links: a node's child gets depth+1
            // and its sibling depth+2. A long sibling chain therefore also reaches the 1000 limit.
            if (cntDepth > 1000)
                return;
            try
            {
                // A node on the recorded line is shifted before its children are visited. Any node
                // that is not a LinePragmaCommonAST throws here and is handled by the catch below.
                if (((LinePragmaCommonAST)commonAST).Line == linePragmaOffsets.Key)
                {
                    ((LinePragmaCommonAST)commonAST).Column += linePragmaOffsets.Value;
                }
                else
                {
                    // Leaving the recorded line drops the offset, so shifts never carry over to a
                    // later line.
                    linePragmaOffsets = new KeyValuePair<int, int>(-1, -1);
                }
                if (commonAST.getFirstChild() != null)
                {
                    // Children are visited before this node's own offset is recorded, so the
                    // string's own parts are shifted only by offsets from earlier strings.
                    FixDoubleQuotedStringColumnIssue(commonAST.getFirstChild(), ++cntDepth);
                }
                if (commonAST.Type == PhpParser.DOUBLE_QUOTED_STRING)
                {

                    // The length is the first child's text plus its two quotes. For child text
                    // "abc", Length is 5 and 3 is added to the offset; a string with no child
                    // throws and is logged.
                    int previousLength = commonAST.getFirstChild().getText().Length + 2; //+2 for quotes
                    ((LinePragmaCommonAST)commonAST).Length = previousLength;
                    if (((LinePragmaCommonAST)commonAST).Line == linePragmaOffsets.Key)
                    {
                        linePragmaOffsets = new KeyValuePair<int, int>(((LinePragmaCommonAST)commonAST).Line, ((LinePragmaCommonAST)commonAST).Length - 2 + linePragmaOffsets.Value);
                    }
                    else
                    {
                        linePragmaOffsets = new KeyValuePair<int, int>(((LinePragmaCommonAST)commonAST).Line, ((LinePragmaCommonAST)commonAST).Length - 2);
                    }
                }
                // The sibling is visited after this node's offset is updated, so later nodes on
                // the same line are shifted by it.
                if (commonAST.getNextSibling() != null)
                {
                    FixDoubleQuotedStringColumnIssue(commonAST.getNextSibling(), ++cntDepth);
                }
            }
            catch (Exception ex)
            {
                // Each recursive frame catches its own failure, so a bad node skips only its own
                // remaining work and its sibling chain. The caller's frame carries on.
                Log.Write(ex.ToString());
            }
        }
    }
}

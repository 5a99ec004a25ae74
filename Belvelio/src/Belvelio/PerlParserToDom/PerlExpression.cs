using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
    /// <summary>
    /// Generic Perl expression AST.
    /// </summary>
    public class PerlExpression : PerlAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// The parent graph node, recorded by the two-argument GetGraph.
        /// </summary>
        public CSharpGraph _father;

        public PerlExpression(antlr.BaseAST tok) :
            base(tok)
        {
        }

        /// <summary>
        /// Expressions have no stand-alone graph. Callers must go through Parse or a subclass
        /// overload that receives the target graph.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Expression");
        }

        /// <summary>
        /// This always returns null. Subclasses call it only for the shared attributes and the
        /// parent link, and then return their own graph.
        /// </summary>
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            this._father = father;
            return null;
        }

        /// <summary>
        /// Returns null for a null node or an empty LIST, and when no case yields a value. Several
        /// cases rewrite the ANTLR tree in place, so parsing the same node twice can take a
        /// different path.
        /// </summary>
        public static Expression Parse(PerlExpression tok, CSharpGraph father)
        {
            if (tok == null)
                return null;
            Expression e = null;

            // This loop body runs once. break leaves it to reach the trailing sibling handling,
            // while the early returns skip that handling.
            for (; ; )
            {
                if (tok.Type == PerlTreeParserTokenTypes.LIST
                    && tok.getFirstChild() == null)
                    return null;

                // A LIST wrapping a % or $ operator is transparent, and the operator node itself
                // is parsed.
                if (tok.Type == PerlTreeParserTokenTypes.LIST
                    && (tok.getFirstChild().Type == PerlTreeParserTokenTypes.PERCENTOP
                    || tok.getFirstChild().Type == PerlTreeParserTokenTypes.SCALAROP))
                {
                    e = Parse((PerlExpression)tok.getFirstChild(), father);
                }
                else
                    if (tok is PerlUncheckedExpr)
                    {
                        // Checked and unchecked wrappers add nothing; their first child is parsed
                        // in their place.
                        e = Parse((PerlExpression)tok.getFirstChild(), father);
                    }
                    else if (tok is PerlCheckedExpr)
                    {
                        e = Parse((PerlExpression)tok.getFirstChild(), father);
                    }
                    else if (tok is PerlAssignExpr)
                    {
                        // Composite expressions delegate to their own GetGraph, which parses their
                        // children with the new node as parent.
                        e = (Expression)((PerlAssignExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlUnaryExpr)
                    {
                        e = (UnaryExpr)((PerlUnaryExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlBinaryExpr)
                    {
                        e = (BinaryExpr)((PerlBinaryExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlTernaryExpr)
                    {
                        e = (TernaryExpr)((PerlTernaryExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlCastExpr)
                    {
                        e = (CastExpr)((PerlCastExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlSubExpr)
                    {
                        e = (SubExpr)((PerlSubExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlPostfixExpr)
                    {
                        e = (PostfixExpr)((PerlPostfixExpr)tok).GetGraph(father);
                    }
                    else if (tok is PerlPrimaryExpression)
                    {
                        // Primary expressions are converted by
                        // PerlPrimaryExpression.ParsePrimaryExpr with the same parent.
                        e = PerlPrimaryExpression.ParsePrimaryExpr(tok, father);
                    }
                    else if (tok is PerlInvokeExpr)
                    {
                        // For an invocation, the first child names the callee. A callee that is
                        // not a PerlExpression yields null.
                        PerlExpression perlexpr;
                        perlexpr = tok.getFirstChild() as PerlExpression;
                        if (perlexpr != null)
                        {
                            if (perlexpr.Type == PerlTreeParserTokenTypes.LIST
                                && perlexpr.getText() == "&")
                            {
                                // For an "&" list whose first child is APERSAND, the list is
                                // retyped in place to an unqualified identifier, on both the
                                // wrapper and its underlying token. The ampersand's own first
                                // child is re-attached under the next sibling's token, and the
                                // list's children are then removed.
                                if (perlexpr.getFirstChild().Type == PerlTreeParserTokenTypes.APERSAND)
                                {
                                    perlexpr._tok.setType(PerlTreeParserTokenTypes.UNQUALIFIED_IDENT);
                                    perlexpr.setType(PerlTreeParserTokenTypes.UNQUALIFIED_IDENT);
                                    perlexpr.getNextSibling()._tok.addChild(perlexpr.getFirstChild().getFirstChild()._tok);
                                    perlexpr._tok.removeChildren();
                                }
                                else
                                {
                                    // Any other "&" list is unwrapped to its first child, which
                                    // becomes the callee.
                                    perlexpr = (PerlExpression)perlexpr.getFirstChild();
                                }
                            }
                            // A callee that is a % or $ operator list is parsed as that operator
                            // alone. break skips ParseInvoke, so no invocation node is built.
                            if (perlexpr.Type == PerlTreeParserTokenTypes.LIST
                                && perlexpr.getNumberOfChildren() > 0)
                            {
                                if (perlexpr.getFirstChild().Type == PerlTreeParserTokenTypes.PERCENTOP
                                    || perlexpr.getFirstChild().Type == PerlTreeParserTokenTypes.SCALAROP)
                                {
                                    e = Parse((PerlExpression)perlexpr.getFirstChild(), father);
                                    break;
                                }
                            }
                            if (perlexpr.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT 
                                || perlexpr.Type == PerlTreeParserTokenTypes.LITERAL_do)
                            {
                                // The callee name is parsed first. ParseInvoke then builds the
                                // invocation around that result.
                                e = Parse(perlexpr, father);

                                e = ((PerlInvokeExpr)tok).ParseInvoke(e);

                                // A call used as a statement is assigned to the default variable $_.
                                if ((father is Statement) && (e is MethodInvokeExpr) 
                                    && ((MethodInvokeExpr)e).ShortName != "return")
                                {
                                    AssignExpr assignExpr = new AssignExpr();
                                    assignExpr.LinePragma = e.LinePragma;
                                    assignExpr.Right = e;

                                    UnknownReference leftReference = new UnknownReference();
                                    leftReference.VariableName = "$_";
                                    leftReference.LinePragma = e.LinePragma;
                                    perlexpr.AddSymbol(leftReference, leftReference.VariableName);

                                    assignExpr.Left = leftReference;
                                    leftReference._father = assignExpr;
                                    e._father = assignExpr;
                                    e = assignExpr;
                                }
                            }
                            else if (perlexpr.Type == PerlTreeParserTokenTypes.QUALIFIED_IDENT)
                            {
                                // Qualified callees go through the same two steps but are never
                                // wrapped in a $_ assignment.
                                e = Parse(perlexpr, father);

                                e = ((PerlInvokeExpr)tok).ParseInvoke(e);
                            }
                        }
                    }
                    else if (tok is PerlQualIdent ||
                        (tok.Type == PerlTreeParserTokenTypes.SCALAROP 
                        && tok.getFirstChild().Type == PerlTreeParserTokenTypes.QUALIFIED_IDENT))
                    {
                        // If it's a scalar with a qualified identifier child, then continue
                        // with that identifier to avoid nesting.
                        PerlAST firstTok = tok.getFirstChild();
                        // The second part is read before tok may be replaced below. For a scalar
                        // over a qualified identifier, it is the scalar's second child.
                        PerlAST nextTok = firstTok.getNextSibling();
                        if (tok.Type == PerlTreeParserTokenTypes.SCALAROP 
                            && firstTok.Type == PerlTreeParserTokenTypes.QUALIFIED_IDENT)
                        {
                            tok = (PerlQualIdent)firstTok;
                            firstTok = firstTok.getFirstChild();
                        }
                        // Only the first part of the name is parsed here. The second part is then
                        // applied on top of it.
                        e = Parse((PerlExpression)firstTok, father);

                        if (nextTok != null)
                        {
                            if (nextTok.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT 
                                || nextTok.Type == PerlTreeParserTokenTypes.LIST)
                            {
                                // A following identifier or list whose owner is a name, a
                                // qualified identifier, this, base or an invocation is
                                // reinterpreted as member access. This is done by wrapping its
                                // token in a new PerlMemberAccessExpr.
                                if (tok.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT
                                    || tok is PerlQualIdent
                                    || tok is PerlThisRefExpr
                                    || tok is PerlBaseRefExpr
                                    || tok is PerlInvokeExpr)
                                {
                                    nextTok = new PerlMemberAccessExpr(nextTok._tok);
                                }
                            }
                            // this and base references are parsed with the first part as their
                            // parent.
                            if (nextTok is PerlThisRefExpr)
                            {
                                e = Parse((PerlThisRefExpr)nextTok, e);
                            }
                            else if (nextTok is PerlBaseRefExpr)
                            {
                                e = Parse((PerlBaseRefExpr)nextTok, e);
                            }
                            else if (nextTok is PerlObjectCreateExpr)
                            {
                                // An object creation replaces the first part entirely and is
                                // parented to the original father.
                                e = (ObjectCreateExpr)((PerlObjectCreateExpr)nextTok).GetGraph(father);
                            }
                            else
                            {
                                try
                                {
                                    // If the second part is not a PerlPrimaryFollowExpression, or
                                    // ParseFollow throws, the error is logged and e stays as the
                                    // first part.
                                    e = PerlPrimaryFollowExpression.ParseFollow((PerlPrimaryFollowExpression)nextTok, e);
                                }
                                catch (Exception ex)
                                {
                                    Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Testing expression on (" + nextTok.ToString() + ", at " + nextTok.LinePragma + "). Error: " + ex);
                                }
                            }
                        }
                    }
                    else if (tok is PerlIndexerExpr)
                    {
                        // An indexer is built without an owner and gets its parent set at once.
                        e = ((PerlIndexerExpr)tok).ParseIndexerExpr(null);
                        e._father = father;
                        break;
                    }
                    else if (!(tok is PerlPrimaryFollowExpression))
                    {
                        // Any other node that is not itself a follow expression is treated as a
                        // wrapper. Its first child's result is returned directly, skipping the
                        // trailing sibling step. If that child is not a PerlExpression or parsing
                        // throws, the exception is dropped and e stays null.
                        PerlAST tok2 = tok.getFirstChild();

                        if (tok2 != null)
                        {
                            try
                            {
                                PerlExpression expression;
                                expression = (PerlExpression)tok2;
                                return Parse(expression, father);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                break;
            }

            // A following sibling that is a follow expression, such as member access in
            // $option->{output}, is applied to the result. Invocations and indexers are excluded
            // here. When tok was replaced by an inner qualified identifier, this is that
            // identifier's sibling.
            PerlAST tok3 = tok.getNextSibling();
            if (tok3 != null && tok3 is PerlPrimaryFollowExpression
                && !(tok3 is PerlInvokeExpr) && !(tok3 is PerlIndexerExpr))
            {
                e = PerlPrimaryFollowExpression.ParseFollow((PerlPrimaryFollowExpression)tok3, e);
                // The line pragma is copied from tok onto the result when one was produced.
                if (e != null)
                {
                    e._father = father;
                    e.LinePragma = tok.LinePragma;
                }

                // ++ or --, such as $option->{output}{len}++
                PerlAST tok4 = tok3.getNextSibling();
                if (tok4 != null)
                {
                    if (tok4.Type == PerlTreeParserTokenTypes.INC
                        || tok4.Type == PerlTreeParserTokenTypes.DEC)
                    {
                        // INC or DEC is applied here only to a member access result. Otherwise
                        // execution falls through with the operator left unhandled at this point.
                        if (e is MemberAccess)
                        {
                            MemberAccess memberAccessExpr = (MemberAccess)e;

                            PerlPostfixExpr perlPostfixExpr =
                                new PerlPostfixExpr(tok4._tok);

                            // The postfix operator wraps the member access, e.g. $o->{len}++
                            // becomes a postfix ++ over $o->{len}. The result returns early with
                            // the caller's father as its parent.
                            e = perlPostfixExpr.ParsePostfixExpr(e);
                            e._father = father;
                            e.LinePragma = tok4.LinePragma;

                            return e;
                        }
                    }
                }
            }

            if (e != null)
            {
                e._father = father;
                e.LinePragma = tok.LinePragma;
            }

            return e;
        }
    }
}

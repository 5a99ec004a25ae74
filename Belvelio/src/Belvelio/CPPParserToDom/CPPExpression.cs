/*
 * Base class for C++ expression nodes and the central dispatcher that turns them into Dom
 * expressions. Parse checks the node's runtime type and hands it to the matching subclass's
 * GetGraph or parse helper, which in turn call Parse on their own children, so the whole
 * expression tree is built by mutual recursion. After the node itself, Parse looks at the
 * following sibling for a follow expression, then sets father and LinePragma on the result.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    public class CPPExpression : CPPAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// The Dom node passed to the shared setup below; subclasses' GetGraph calls record it
        /// here.
        /// </summary>
        public CSharpGraph _father;

        public CPPExpression(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Expressions are built through Parse or a subclass overload; this one always throws a
            // MethodAccessException.
            throw new System.MethodAccessException(
                "Code should never call GetGraph() on Expression");
        }

        public virtual IGraph GetGraph(Belvelio.Dom.IGraph graph, CSharpGraph father)
        {
            // Runs the CPPAST setup on graph, then records father; returns null, so subclasses
            // return their own graph object instead.
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

        public static Belvelio.Dom.Expression Parse(CPPExpression tok, CSharpGraph father)
        {
            // A null node gives a null expression, which lets callers pass an optional child
            // straight in.
            if (tok == null)
            {
                return null;
            }
            Expression exp = null;
            // The first matching type test wins, so reordering these branches changes which
            // handler a node gets.
            if (tok is CPPUncheckedExpr)
            {
                // Checked and unchecked wrappers yield no node of their own; only their first
                // child is parsed.
                exp = Parse((CPPExpression)tok.getFirstChild(), father);
            }
            else if (tok is CPPCheckedExpr)
            {
                exp = Parse((CPPExpression)tok.getFirstChild(), father);
            }
            else if (tok is CPPAssignExpr)
            {
                exp = (Expression)((CPPAssignExpr)tok).GetGraph(father);
            }
            else if (tok is CPPUnaryExpr)
            {
                exp = (UnaryExpr)((CPPUnaryExpr)tok).GetGraph(father);
            }
            else if (tok is CPPBinaryExpr)
            {
                exp = (BinaryExpr)((CPPBinaryExpr)tok).GetGraph(father);
            }
            else if (tok is CPPTernaryExpr)
            {
                exp = (TernaryExpr)((CPPTernaryExpr)tok).GetGraph(father);
            }
            else if (tok is CPPCastExpr)
            {
                exp = (CastExpr)((CPPCastExpr)tok).GetGraph(father);
            }
            else if (tok is CPPSubExpr)
            {
                exp = (SubExpr)((CPPSubExpr)tok).GetGraph(father);
            }
            else if (tok is CPPPostfixExpr)
            {
                exp = (PostfixExpr)((CPPPostfixExpr)tok).GetGraph(father);
            }
            else if (tok is CPPPrimaryExpression)
            {
                exp = CPPPrimaryExpression.ParsePrimaryExpr(tok, father);
            }
            else if (tok is CPPInvokeExpr)
            {
                // jtok walks the children to the first identifier (IDENT), qualified identifier or
                // group (ELIST); ptok keeps the invoke token that ParseInvoke is called on.
                CPPAST jtok = tok.getFirstChild();
                CPPAST ptok = tok;
                // If the first child is not an expression, exp stays null and only the sibling
                // handling below can set it.
                if (jtok is CPPExpression)
                {
                    for (; jtok != null && (jtok.Type != CppTokenTypes.IDENT && !(jtok is CPPQualIdent) && jtok.Type != CppTokenTypes.ELIST); jtok = jtok.getNextSibling()) { }
                    // A type reference found here is rebuilt as a plain identifier so it is parsed
                    // as the called name.
                    if (jtok is CPPTypeRef)
                    {
                        jtok = new CPPIdent(jtok._tok);
                        jtok.Type = CppTokenTypes.IDENT;
                    }
                    if (jtok != null && jtok.Type == CppTokenTypes.IDENT)
                    {
                        exp = InvokeMethod(father, exp, jtok, ptok);
                    }
                    else if (jtok is CPPQualIdent)
                    {
                        exp = InvokeMethod(father, exp, jtok, ptok);
                    }
                    else if (jtok is not null && jtok.Type == CppTokenTypes.ELIST)
                    {
                        // In a group every EXPR child is invoked in turn, and only the last
                        // result is kept.
                        for (CPPAST cur = jtok.getFirstChild(); cur is not null; cur = cur.getNextSibling())
                        {
                            if (cur.Type == CppTokenTypes.EXPR)
                            {
                                exp = InvokeMethod(father, exp, cur, ptok);
                            }
                        }
                    }
                }
            }
            else if (tok is CPPQualIdent)
            {
                CPPAST jtok = tok.getFirstChild();
                CPPAST ptok = null;

                // A CPPArgs first child means the qualifier is that argument's first child.
                if (jtok is CPPArgs)
                {
                    CPPAST k = jtok.getFirstChild();
                    exp = Parse((CPPExpression) k, father);
                }
                else if (jtok.getNextSibling() == null)
                {
                    // A lone child has no qualifier: a copy of its token named DefaultNamespace is
                    // parsed as one, and the child itself becomes the follow token below.
                    ptok = new CPPIdent(jtok._tok);
                    ptok.setText("DefaultNamespace");
                    exp = Parse((CPPExpression) ptok, father);
                }
                else
                    exp = Parse((CPPExpression) jtok, father);

                if (ptok == null)
                {
                    // Pointer and reference markers are skipped, and so is one BNOT token,
                    // before the follow token is chosen.
                    ptok = jtok.getNextSibling();
                    while (ptok != null &&
                           (ptok.getText().Equals("*") || ptok.getText().Equals("&")))
                        ptok = ptok.getNextSibling();

                    if (ptok != null && ptok.Type == CppTokenTypes.BNOT)
                        ptok = ptok.getNextSibling();
                }
                else
                {
                    ptok = jtok;
                }

                if (ptok != null && ptok.Type == CppTokenTypes.IDENT)
                {
                    // tok is always a CPPQualIdent in this branch, so an IDENT follow token is
                    // always rebuilt as a member access.
                    if (tok.Type == CppTokenTypes.IDENT ||
                        tok is CPPQualIdent ||
                        tok is CPPThisRefExpr ||
                        tok is CPPBaseRefExpr ||
                        tok is CPPInvokeExpr)
                    {
                        ptok = new CPPMemberAccessExpr(ptok._tok);
                    }
                }

                if (ptok is CPPThisRefExpr)
                {
                    // This and base references get the qualifier expression as their second
                    // argument; an object creation or unary follow replaces it with its own graph.
                    exp = Parse((CPPThisRefExpr)ptok, exp);
                }
                else if (ptok is CPPBaseRefExpr)
                {
                    exp = Parse((CPPBaseRefExpr)ptok, exp);
                }
                else if (ptok is CPPObjectCreateExpr)
                {
                    exp = (ObjectCreateExpr)((CPPObjectCreateExpr)ptok).GetGraph(father);
                }
                else if (ptok is CPPUnaryExpr)
                {
                    exp = (UnaryExpr)((CPPUnaryExpr)ptok).GetGraph(father);
                }
                else
                {
                    // Everything else is treated as a follow expression built on the qualifier.
                    exp = CPPPrimaryFollowExpression.ParseFollow((CPPPrimaryFollowExpression)ptok, exp);
                }
            }
            else if (tok is CPPIndexerExpr)
            {
                // Indexers start from no target here and get their father afterwards.
                exp = ((CPPIndexerExpr)tok).ParseIndexerExpr(null);
                exp._father = father;
            }
            else if (tok is not CPPPrimaryFollowExpression)
            {
                // Other expression kinds are parsed through their first child; any exception is
                // swallowed and leaves exp null, so control falls to the sibling handling below.
                try
                {
                    CPPAST child = tok.getFirstChild();
                    if (child is not null)
                    {
                        // For a group each expression child is parsed and the last result
                        // returned, e.g. ELIST(a, b) gives b; both returns skip the sibling
                        // handling below.
                        if (child.Type == CppTokenTypes.ELIST)
                        {
                            Expression fexp = null;
                            for (CPPAST cur = child.getFirstChild(); cur is not null; cur = cur.getNextSibling())
                            {
                                if (cur is CPPExpression)
                                {
                                    fexp = SingleExpression(father, ref cur);
                                }
                            }
                            return fexp;
                        }
                        return SingleExpression(father, ref child);
                    }
                }
                catch (System.Exception) { }
            }

            CPPAST nextSiblingOfTok = tok.getNextSibling();
            // One BNOT token between the node and its follow is skipped.
            if (nextSiblingOfTok is not null && nextSiblingOfTok.Type == CppTokenTypes.BNOT)
            {
                nextSiblingOfTok = nextSiblingOfTok.getNextSibling();
            }
            // Invoke and indexer siblings are excluded here; any other follow is built on exp by
            // ParseFollow.
            if (nextSiblingOfTok is not null && 
                nextSiblingOfTok is CPPPrimaryFollowExpression && 
                nextSiblingOfTok is not CPPInvokeExpr && 
                nextSiblingOfTok is not CPPIndexerExpr)
            {
                exp = CPPPrimaryFollowExpression.ParseFollow((CPPPrimaryFollowExpression)nextSiblingOfTok, exp);
                if (exp is not null)
                {
                    exp._father = father;
                    exp.LinePragma = tok.LinePragma;
                }
                CPPAST lastAst = nextSiblingOfTok.getNextSibling();
                // A trailing INC or DEC token after a member access becomes a postfix
                // expression whose father is that member access.
                if (lastAst is not null && (lastAst.Type == CppTokenTypes.INC || lastAst.Type == CppTokenTypes.DEC))
                {
                    // Only a member access gets the postfix; the return skips the father and
                    // LinePragma step below, keeping the member access as father.
                    if (exp is MemberAccess)
                    {
                        MemberAccess ma = (MemberAccess) exp;
                        CPPPostfixExpr pfe = new CPPPostfixExpr(lastAst._tok);
                        exp = pfe.ParsePostfixExpr(exp);
                        exp._father = ma;
                        exp.LinePragma = lastAst.LinePragma;
                        return exp;
                    }
                }
            }
        
            if (exp is not null)
            {
                // Father and source position are set last, overwriting any values set above.
                exp._father = father;
                exp.LinePragma = tok.LinePragma;
            }
            return exp;

        }
        private static Expression InvokeMethod(CSharpGraph father, Expression de, CPPAST jtok, CPPAST ptok)
        {
            // The incoming expression is not used: the callee is parsed from jtok and ptok's
            // ParseInvoke builds the call on it, so repeated calls in a group keep only the last.
            de = Parse((CPPExpression)jtok, father);
            de = ((CPPInvokeExpr)ptok).ParseInvoke(de);
            return de;
        }
        private static Expression SingleExpression(CSharpGraph father, ref CPPAST tok)
        {
            CPPExpression exptok = null;
            Expression exp = null;
            // The text sizeof becomes a string literal carrying the father's LinePragma instead of
            // a parsed expression.
            if (tok.getText() == "sizeof")
            {
                exp = new StringLiteral() { Value = "sizeof", _father = father, LinePragma = father.LinePragma };
                return exp;
            }
            // Any other token is cast to CPPExpression and goes back through Parse.
            exptok = (CPPExpression) tok;
            exp = Parse(exptok, father);
            return exp;
        }
    }
}

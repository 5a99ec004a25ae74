/*
 * Provides the base class for expression nodes and the central dispatcher that turns any
 * expression node into a Dom Expression. Subclasses fill their graphs through GetGraph(graph,
 * father), which first records the father on the node. They call the static Parse on their
 * children, which routes each node by its runtime class to the matching builder. After the main
 * node is built, Parse also applies a following sibling such as a member access, plus a trailing
 * increment or decrement, then sets father and LinePragma on the result.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptExpression : JavascriptAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// Public, and set on this AST node by the two-argument GetGraph; it is separate from the
        /// _father links that Parse sets on the Dom objects it returns.
        /// </summary>
        public Belvelio.Dom.CSharpGraph _father = null;
        public JavascriptExpression(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // This base version always throws MethodAccessException; Parse reaches nodes such as
            // JavascriptQualIdent through its own branches instead.
            throw new MethodAccessException("Code should never call GetGraph() on Expression");
        }

        public virtual Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.IGraph graph, Belvelio.Dom.CSharpGraph father)
        {
            //always the first method to be called, used to resolve the father
            base.GetGraph(graph, father);
            this._father = father;

            return null;
        }

        public static Belvelio.Dom.Expression Parse(JavascriptExpression tok, Belvelio.Dom.CSharpGraph father)
        {

            // Null input yields null, so callers can pass getFirstChild() or getNextSibling()
            // results without checking them first.
            if (tok == null) return null;

            Belvelio.Dom.Expression retVal = null;

            // The first matching class test wins. A node that fits none of these tests falls
            // through to the first-child fallback below.
            if (tok is JavaUncheckedExpr)
                retVal = Parse((JavascriptExpression)tok.getFirstChild(), father);

            else if (tok is JavascriptCheckedExpr)
                retVal = Parse((JavascriptExpression)tok.getFirstChild(), father);

            else if (tok is JavascriptAssignExpr)
                retVal = (Belvelio.Dom.AssignExpr)((JavascriptAssignExpr)tok).GetGraph(father);

            else if (tok is JavascriptUnaryExpr)
                retVal = (Belvelio.Dom.UnaryExpr)((JavascriptUnaryExpr)tok).GetGraph(father);

            else if (tok is JavascriptBinaryExpr)
                retVal = (Belvelio.Dom.BinaryExpr)((JavascriptBinaryExpr)tok).GetGraph(father);

            else if (tok is JavascriptTernaryExpr)
                retVal = (Belvelio.Dom.TernaryExpr)((JavascriptTernaryExpr)tok).GetGraph(father);

            else if (tok is JavascriptCastExpr)
                retVal = (Belvelio.Dom.CastExpr)((JavascriptCastExpr)tok).GetGraph(father);

            else if (tok is JavaSubExpr)
                retVal = (Belvelio.Dom.SubExpr)((JavaSubExpr)tok).GetGraph(father);

            else if (tok is JavascriptPostfixExpr)
                retVal = (Belvelio.Dom.PostfixExpr)((JavascriptPostfixExpr)tok).GetGraph(father);

            else if (tok is JavascriptPrimaryExpression)
                retVal = JavascriptPrimaryExpression.ParsePrimaryExpr(tok, father);

            else if (tok is JavascriptInvokeExpr)
            {
                // Only an IDENT or QUALIFIED_IDENT first child is handled: the target is parsed,
                // then ParseInvoke wraps it in the call. Any other first child leaves retVal null.
                JavascriptExpression e = tok.getFirstChild() as JavascriptExpression;
                if (e != null)
                {
                    if (e.Type == JavascriptParserTokenTypes.IDENT)
                    {
                        retVal = Parse(e, father);
                        retVal = ((JavascriptInvokeExpr)tok).ParseInvoke(retVal);
                    }
                    else if (e.Type == JavascriptParserTokenTypes.QUALIFIED_IDENT)
                    {
                        retVal = Parse(e, father);
                        retVal = ((JavascriptInvokeExpr)tok).ParseInvoke(retVal);
                    }
                }
            }
            else if (tok is JavascriptQualIdent)
            {
                JavascriptAST firstChild = tok.getFirstChild();
                retVal = Parse((JavascriptExpression)firstChild, father);

                JavascriptAST followChild = firstChild.getNextSibling();

                //**This fixes the member accesses
                if (followChild != null && followChild.Type == JavascriptParserTokenTypes.IDENT &&
                    (tok.Type == JavascriptParserTokenTypes.IDENT ||
                     tok is JavascriptQualIdent ||
                     tok is JavascriptThisRefExpr ||
                     tok is JavascriptBaseRefExpr ||
                     tok is JavascriptInvokeExpr))
                {
                    // Because tok is a JavascriptQualIdent inside this branch, the type test
                    // always passes. Any IDENT follow child is therefore rewrapped as a
                    // JavascriptMemberAccessExpr over the same token and goes through ParseFollow.
                    followChild = new JavascriptMemberAccessExpr(followChild._tok);
                }

                // This and base references are parsed with the qualifier result as their father.
                // An object creation is instead built under the caller's father and replaces the
                // qualifier result.
                if (followChild is JavascriptThisRefExpr)
                    retVal = Parse((JavascriptThisRefExpr)followChild, retVal);

                else if (followChild is JavascriptBaseRefExpr)
                    retVal = Parse((JavascriptBaseRefExpr)followChild, retVal);

                else if (followChild is JavascriptObjectCreateExpr)
                    retVal = (Belvelio.Dom.ObjectCreateExpr)((JavascriptObjectCreateExpr)followChild).GetGraph(father);

                else
                    retVal = JavascriptPrimaryFollowExpression.ParseFollow((JavascriptPrimaryFollowExpression)followChild, retVal);
            }
            else if (tok is JavascriptIndexerExpr)
            {
                // The indexer is parsed with a null target, so its father is attached here
                // afterwards.
                retVal = ((JavascriptIndexerExpr)tok).ParseIndexerExpr(null);
                retVal._father = father;
            }
            else if (!(tok is JavascriptPrimaryFollowExpression))
            {
                // Fallback for any other node: the first child is parsed in place of tok and
                // returned at once, which skips the follow handling below for tok itself.
                // Exceptions from that parse are swallowed, leaving retVal null.
                JavascriptAST t = tok.getFirstChild();

                if (t != null)
                {
                    try
                    {
                        return Parse((JavascriptExpression)t, father);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //this is commmon for all the expressions that support Primary Expression Follow:
            JavascriptAST nextJastExpr = tok.getNextSibling();
            // Invocation and indexer siblings are excluded from this step, so a follower of either
            // kind is not applied to retVal here.
            if (nextJastExpr != null &&
                nextJastExpr is JavascriptPrimaryFollowExpression &&
                !(nextJastExpr is JavascriptInvokeExpr) &&
                !(nextJastExpr is JavascriptIndexerExpr))
            {
                retVal = JavascriptPrimaryFollowExpression.ParseFollow((JavascriptPrimaryFollowExpression)nextJastExpr, retVal);

                if (retVal != null)
                {
                    retVal._father = father;
                    retVal.LinePragma = tok.LinePragma;
                }

                // Process postfix
                JavascriptAST nextJastForPostfix = nextJastExpr.getNextSibling();

                // A ++ or -- after a member access is folded in as a postfix over it. The member
                // access's father is the postfix, the postfix's father is the caller's, and the
                // method returns early.
                if ((nextJastForPostfix != null) 
                    && (nextJastForPostfix.Type == JavascriptParserTokenTypes.INC || nextJastForPostfix.Type == JavascriptParserTokenTypes.DEC) 
                    && (retVal is Belvelio.Dom.MemberAccess))
                {
                    Belvelio.Dom.MemberAccess memberAccessExpr = (Belvelio.Dom.MemberAccess)retVal;
                    JavascriptPostfixExpr jastPostfixExpr = new JavascriptPostfixExpr(nextJastForPostfix._tok);
                    retVal = jastPostfixExpr.ParsePostfixExpr(retVal);
                    memberAccessExpr._father = retVal;
                    retVal._father = father;
                    retVal.LinePragma = nextJastForPostfix.LinePragma;

                    return retVal;
                }
            }

            if (retVal != null)
            {
                retVal._father = father;
                retVal.LinePragma = tok.LinePragma;
            }

            return retVal;
        }
    }
}

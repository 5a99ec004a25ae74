using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.RubyParserToDom
{
    public class RubyExpression : RubyAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// Holds the father graph recorded by GetGraph(IGraph, CSharpGraph). It stays null until
        /// that method runs.
        /// </summary>
        public CSharpGraph _father;

        #region Constructors
        public RubyExpression(antlr.BaseAST tok)
            : base(tok)
        {
        }
        #endregion

        #region IParsable members

        /// <summary>
        /// Concrete expression nodes override this method. Only a node kind with no graph of its
        /// own reaches this version, and it throws.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException(@"Code should never call GetGraph() on Expression");
        }

        /// <summary>
        /// Fills the common node data of 'graph' and remembers the father
        /// </summary>
        /// <param name="graph">Graph to fill</param>
        /// <param name="father">Graph father</param>
        /// <returns>Always null</returns>
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            // Subclasses ignore the null returned here and return their own graph.
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

        #endregion

        /// <summary>
        /// Parse method will be recieving the expression level tokens,
        /// and will then will switch between the different type of expressions 
        /// that are parsed 
        /// </summary>
        /// <param name="tok">AST</param>
        /// <param name="father">Expression Father</param>
        /// <returns>Expression</returns>

        public static Expression Parse(RubyExpression tok, CSharpGraph father)
        {
            // A null token yields null, so callers can pass getFirstChild() without checking it.
            if (tok == null)
                return null;

            Expression returnExpr = null;
            try
            {
                // Checked and unchecked wrappers are transparent. Only their first child is
                // parsed, so the DOM keeps no trace of the wrapper.
                if (tok is RubyUncheckedExpr)
                {
                    returnExpr = Parse((RubyExpression)tok.getFirstChild(), father);
                }
                else if (tok is RubyCheckedExpr)
                {
                    returnExpr = Parse((RubyExpression)tok.getFirstChild(), father);
                }
                else if (tok is RubyAssignExpr)
                {
                    returnExpr = ((RubyAssignExpr)tok).GetGraph(father) as Expression;
                }
                else if (tok is RubyUnaryExpr)
                {
                    returnExpr = ((RubyUnaryExpr)tok).GetGraph(father) as UnaryExpr;
                }
                else if (tok is RubyBinaryExpr)
                {
                    returnExpr = ((RubyBinaryExpr)tok).GetGraph(father) as BinaryExpr;
                }
                else if (tok is RubyTernaryExpr)
                {
                    returnExpr = ((RubyTernaryExpr)tok).GetGraph(father) as TernaryExpr;
                }
                else if (tok is RubyCastExpr)
                {
                    returnExpr = ((RubyCastExpr)tok).GetGraph(father) as CastExpr;
                }
                else if (tok is RubySubExpr)
                {
                    returnExpr = ((RubySubExpr)tok).GetGraph(father) as SubExpr;
                }
                else if (tok is RubyPostfixExpr)
                {
                    returnExpr = ((RubyPostfixExpr)tok).GetGraph(father) as PostfixExpr;
                }
                else if (tok is RubyPrimaryExpression)
                {
                    returnExpr = RubyPrimaryExpression.ParsePrimaryExpr(tok, father);
                }
                else if (tok is RubyInvokeExpr)
                {
                    // The callee is the invocation's first child. Identifiers and type-60 nodes
                    // are parsed directly. Other callees are first descended through first
                    // children to the first expression node, falling back to the callee itself.
                    // ParseInvoke then wraps the callee.
                    RubyExpression inv = tok.getFirstChild() as RubyExpression;
                    if (inv != null)
                    {
                        if (inv is RubyIdent)
                        {
                            returnExpr = Parse(inv, father);
                            returnExpr = ((RubyInvokeExpr)tok).ParseInvoke(returnExpr);
                        }
                        else if (inv.Type == 60)
                        {
                            returnExpr = Parse(inv, father);
                            returnExpr = ((RubyInvokeExpr)tok).ParseInvoke(returnExpr);
                        }

                        else if (inv != null)
                        {
                            RubyAST te = inv.getFirstChild();
                            while (te != null && !(te is RubyExpression))
                                te = te.getFirstChild();
                            if (te != null)
                                inv = (RubyExpression)te;

                            returnExpr = Parse(inv, father);
                            returnExpr = ((RubyInvokeExpr)tok).ParseInvoke(returnExpr);
                        }
                    }
                }
                else if (tok is RubyQualIdent)
                {
                    // Skips comment nodes and "::" tokens that are not themselves qualified
                    // identifiers, to reach the first real part. The sibling after that part is
                    // the follow. For example, children (comment, "::", Foo, Args, X) give ret1 =
                    // Foo and ret = Args.
                    RubyAST ret1 = tok.getFirstChild();
                    while (ret1 is RubyCommentNode || (ret1.getText() == "::" && !(ret1 is RubyQualIdent)))
                        ret1 = ret1.getNextSibling();
                    RubyAST ret = ret1.getNextSibling();
                    // When the follow is an argument list, the qualified identifier is treated as
                    // a call. ret1 becomes a new RubyInvokeExpr over the same token, and the
                    // follow moves past the arguments.
                    if (ret is RubyArgs)
                    {
                        if (ret != null)
                            ret = ret.getNextSibling();
                        ret1 = new RubyInvokeExpr(tok._tok);
                    }
                    if (ret1 is RubyExpression)
                    {
                        returnExpr = Parse((RubyExpression)ret1, father);
                    }
                    else
                    {
                        // A part that is not an expression yields an empty ArrayCreateExpr whose
                        // father is set. The part's text and position are logged.
                        returnExpr = new ArrayCreateExpr();
                        returnExpr._father = father;
                        Log.Write("tested Ruby Expression ('" + ret1.getText() + "') - " + ret1.LinePragma);
                    }
                    if (ret != null)
                    {
                        // A follow of type 9 or 98 is rewrapped as a RubyMemberAccessExpr over the
                        // same token before the checks below.
                        if (ret.Type == 9 || ret.Type == 98)
                        {
                            if (tok is RubyIdent || tok is RubyQualIdent || tok is RubyThisRefExpr || tok is RubyBaseRefExpr || tok is RubyInvokeExpr)
                            {
                                ret = new RubyMemberAccessExpr(ret._tok);
                            }
                        }
                    }
                    // This and base references are parsed with the current result as their father.
                    // An object creation replaces the result entirely. A primary follow is applied
                    // on top of the result.
                    if (ret is RubyThisRefExpr)
                    {
                        returnExpr = Parse((RubyThisRefExpr)ret, returnExpr);
                    }
                    else if (ret is RubyBaseRefExpr)
                    {
                        returnExpr = Parse((RubyBaseRefExpr)ret, returnExpr);
                    }
                    else if (ret is RubyObjectCreateExpr)
                    {
                        returnExpr = ((RubyObjectCreateExpr)ret).GetGraph(father) as ObjectCreateExpr;
                    }
                    else if (ret is RubyPrimaryFollowExpression)
                    {
                        returnExpr = RubyPrimaryFollowExpression.ParseFollow((RubyPrimaryFollowExpression)ret, returnExpr);
                    }
                }
                else if (tok is RubyIndexerExpr)
                {
                    // The indexer is parsed with no prefix expression, so its father must be
                    // assigned afterwards.
                    returnExpr = ((RubyIndexerExpr)tok).ParseIndexerExpr(null);
                    returnExpr._father = father;
                }
                else if (!(tok is RubyPrimaryFollowExpression))
                {
                    // For any other non-follow node, descends through first children to the first
                    // expression and returns its parse immediately. That skips the sibling-follow
                    // step below. A failure is logged and the method falls through with a null
                    // result.
                    RubyAST te = tok.getFirstChild();
                    while (te != null && !(te is RubyExpression))
                        te = te.getFirstChild();
                    if (te != null)
                    {
                        try
                        {
                            RubyExpression re = (RubyExpression)te;
                            return Parse(re, father);
                        }
                        catch (Exception e)
                        {
                            Log.Write("" + System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
                        }
                    }
                }
                // A following sibling that is a primary follow, other than an invocation or
                // indexer, is applied to the result built so far. Follow nodes themselves are
                // consumed here rather than as standalone tokens.
                RubyAST next = tok.getNextSibling();
                if (next != null && next is RubyPrimaryFollowExpression && !(next is RubyInvokeExpr) && !(next is RubyIndexerExpr))
                {
                    returnExpr = RubyPrimaryFollowExpression.ParseFollow((RubyPrimaryFollowExpression)next, returnExpr);
                    if (returnExpr != null)
                    {
                        returnExpr._father = father;
                        returnExpr.LinePragma = new LinePragma(tok.LinePragma);
                    }
                }
                if (returnExpr != null)
                {
                    returnExpr._father = father;
                    returnExpr.LinePragma = new LinePragma(tok.LinePragma);
                }
            }
            catch (Exception e)
            {
                // Any exception in the dispatch is logged, and the result built so far is
                // returned.
                Log.Write("" + System.Reflection.MethodBase.GetCurrentMethod().Module + "->" + System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }

            return returnExpr;
        }
    }
}

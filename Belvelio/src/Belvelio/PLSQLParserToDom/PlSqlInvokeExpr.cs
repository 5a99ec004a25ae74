/*
 * Wraps a target expression in a method call. The chain is MethodInvokeExpr, then MethodRef, then
 * the target, and arguments are taken from this node's PLSqlArgs children.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlInvokeExpr : PLSqlPrimaryFollowExpression, IInvokeExpr
    {
        public PLSqlInvokeExpr(BaseAST tok) : base(tok)
        {
        }

        public MethodInvokeExpr ParseInvoke(Expression targ)
        {
            MethodInvokeExpr miGraph = new MethodInvokeExpr();
            MethodRef miMethodGraph = new MethodRef();
            // Both parent links are reassigned, so the target loses any parent it had before, and
            // a null target throws here.
            targ._father = miMethodGraph;
            miMethodGraph._father = miGraph;
            miMethodGraph.Target = targ;
            miGraph.Target = miMethodGraph;

            for (PLSqlAST c = getFirstChild(); c != null; c = c.getNextSibling())
            {
                // Each PLSqlArgs child appends to the same Parameters collection, so several
                // argument lists are joined in order.
                if (c is PLSqlArgs)
                {
                    (c as PLSqlArgs).GetGraph(miGraph.Parameters, miGraph);
                }
            }
            miGraph.LinePragma = LinePragma;
            return miGraph;
        }
    }
}

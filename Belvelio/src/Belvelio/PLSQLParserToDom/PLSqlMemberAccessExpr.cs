/*
 * Turns a member-access token into a MemberAccess node on a given target. The member name is this
 * token's text, which is also registered as a symbol.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlMemberAccessExpr : PLSqlPrimaryFollowExpression, IMemberAccessExpr
    {
        public PLSqlMemberAccessExpr(BaseAST tok) : base(tok)
        {
        }

        public MemberAccess ParseMemberAccess(Expression targ)
        {
            MemberAccess maGraph = new MemberAccess();
            maGraph.Target = targ;
            maGraph.MemberName = getText();
            AddSymbol(maGraph, maGraph.MemberName);
            // Only Target is assigned here; the target's own parent link is left as it was.
            maGraph.LinePragma = LinePragma;
            return maGraph;
        }
    }
}

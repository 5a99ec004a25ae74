/*
 * Expression node that wraps its token and inherits all behaviour from PLSqlExpression unchanged.
 */
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlArrayRankExpr : PLSqlExpression, IArrayRankExpr
    {
        public PLSqlArrayRankExpr(BaseAST tok) : base(tok)
        {
        }
    }
}

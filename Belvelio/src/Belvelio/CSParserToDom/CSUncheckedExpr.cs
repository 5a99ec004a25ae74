/*
 * Parse node for an unchecked expression; it adds no behaviour and inherits everything from
 * CSPrimaryExpression.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSUncheckedExpr : CSPrimaryExpression,IUncheckedExpr
	{
		public CSUncheckedExpr(antlr.BaseAST tok) : base(tok)
		{
		}
    }
}

/*
 * Parse node for a checked expression; it adds no behaviour and inherits everything from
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
	public class CSCheckedExpr : CSPrimaryExpression,ICheckedExpr
	{
		public CSCheckedExpr(antlr.BaseAST tok) : base(tok)
		{
		}
    }
}

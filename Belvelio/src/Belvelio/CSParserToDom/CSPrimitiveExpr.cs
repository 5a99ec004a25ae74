/*
 * Common base for the literal parse nodes; it adds nothing beyond CSPrimaryExpression.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSPrimitiveExpr : CSPrimaryExpression,IPrimitiveExpr
	{
		public CSPrimitiveExpr(antlr.BaseAST tok) : base(tok)
		{
		}
    }
}

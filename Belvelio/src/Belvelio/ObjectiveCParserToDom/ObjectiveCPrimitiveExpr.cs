/*
 * Shared base of the boolean, char, integer, real and string literal classes. It only passes the
 * token on to its base.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCPrimitiveExpr : ObjectiveCPrimaryExpression, IPrimitiveExpr
	{
		public ObjectiveCPrimitiveExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
}

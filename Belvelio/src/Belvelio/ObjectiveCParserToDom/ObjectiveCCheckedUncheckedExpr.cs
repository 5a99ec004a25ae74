/*
 * Declares checked and unchecked expression node types that only pass their token to the
 * primary-expression base and add no graph-building logic of their own.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCCheckedExpr : ObjectiveCPrimaryExpression, ICheckedExpr
	{
		public ObjectiveCCheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
	public class ObjectiveCUncheckedExpr : ObjectiveCPrimaryExpression, IUncheckedExpr
	{
		public ObjectiveCUncheckedExpr(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
}

/*
 * Array rank expression node that adds nothing beyond the base expression class.
 */
using Belvelio.Dom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCArrayRankExpr: ObjectiveCExpression, Belvelio.ParserToDom.IArrayRankExpr
	{
		public ObjectiveCArrayRankExpr(antlr.BaseAST tok): base(tok)
		{
		}
	}
}

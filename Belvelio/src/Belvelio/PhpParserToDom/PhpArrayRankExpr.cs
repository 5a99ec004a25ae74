/*
 * Declares the array-rank parse node type, with no behavior beyond its base expression.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom{
	public class PhpArrayRankExpr: PhpExpression, IArrayRankExpr{
		public PhpArrayRankExpr(antlr.BaseAST tok): base(tok)
		{}
	}
}

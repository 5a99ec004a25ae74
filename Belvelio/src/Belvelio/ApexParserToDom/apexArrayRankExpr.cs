using System.Security.Permissions;
using Belvelio.ParserToDom;
using antlr;

namespace Belvelio.ApexParserToDom
{
	/// <summary>
	/// The implementation of an array rank.
	/// </summary>
	public class ApexArrayRankExpr : ApexExpression, IArrayRankExpr
	{
        /// <summary>
        /// Adds no behaviour of its own beyond ApexExpression.
        /// </summary>
        public ApexArrayRankExpr(BaseAST tok) : base(tok) { }
	}
}

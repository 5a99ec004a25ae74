namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSPrimaryFollowExpression.
	/// </summary>
	public class CSPrimaryFollowExpression : CSExpression, IPrimaryFollowExpression, IAST
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tok"></param>

        public CSPrimaryFollowExpression(BaseAST tok)
            : base(tok)
		{
		}


		/// <summary>
		/// Parses follow which includes Member access, indexer expr, method invokation and post fix operator
		/// </summary>
		/// <param name="tok">Expression to be parsed</param>
		/// <param name="target">The target of the expression</param>
		/// <returns>Expression that has been parsed</returns>
		public static Expression ParseFollow(CSExpression tok, Expression target)
		{
			Expression followExp = null;

			// assertion: we're looking for postfixing
			if (tok.Type == CSharpTokenTypes.CSharpLexer_DOT)
				followExp = ((CSMemberAccessExpr) tok).ParseMemberAccess(target);
			else if (tok.Type == CSharpTokenTypes.CSharpLexer_LBRACK)
				followExp = ((CSIndexerExpr) tok).ParseIndexerExpr(target);
			else if (tok.Type == CSharpTokenTypes.CSharpLexer_LPAREN)
				followExp = ((CSInvokeExpr) tok).ParseInvoke(target);
			else if (tok.Type == CSharpTokenTypes.POSTFIX_EXPR)
				followExp = ((CSPostfixExpr) (tok)).ParsePostfixExpr(target);
			CSAST sibling = tok.getNextSibling();
            if (sibling != null && sibling is CSPrimaryFollowExpression)
			{
                followExp = ParseFollow((CSPrimaryFollowExpression)sibling, followExp);
			}
			return followExp;
		}
	}
}

namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;

	/// <summary>
	/// Summary description for CSArrayRankExpr.
	/// </summary>
	public class CSArrayRankExpr : CSExpression, IArrayRankExpr, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSArrayRankExpr(BaseAST tok)
            : base(tok)
		{

		}
	}
}

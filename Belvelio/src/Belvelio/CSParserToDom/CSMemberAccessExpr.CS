namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using System;
    using antlr;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSMemberAccessExpr.
	/// </summary>
	public class CSMemberAccessExpr : CSPrimaryFollowExpression, IMemberAccessExpr, IAST
	{
        /// <summary>
        /// 
        /// </summary>
        /// <param name="tok"></param>
        public CSMemberAccessExpr(BaseAST tok)
            : base(tok)
		{

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="targ"></param>
		/// <returns></returns>
		public MemberAccess ParseMemberAccess(Expression targ)
		{
			MemberAccess expr = new MemberAccess();
			expr.Target = targ;
			try
			{
				targ._father = expr;
			}
			catch(Exception)
			{
			}
			expr.MemberName = this.getText();
			this.AddSymbol(expr,expr.MemberName);
			expr.LinePragma = LinePragma;

			if(expr != null && expr.LinePragma != null && expr.MemberName != null && expr.MemberName.Length > 0)
			{
				expr.LinePragma.Column += 1;
				expr.LinePragma.Length = expr.MemberName.Length;
			}
			return expr;
		}
	}
}

namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSPostfixExpr.
	/// </summary>
	public class CSPostfixExpr : CSPrimaryFollowExpression, IPostfixExpr, IAST
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tok"></param>
        public CSPostfixExpr(BaseAST tok)
            : base(tok)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			PostfixExpr obj = new PostfixExpr();
			return this.GetGraph(obj,father);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
		{
			CSAST cur = this.getFirstChild();
			for (int index=1; cur != null && index <= 2; cur = cur.getNextSibling(), index++)
			{
				if (cur is CSExpression)
					graph.Left = (Belvelio.Dom.Expression)(((CSExpression) (cur)).GetGraph(graph));
				else if (cur.Type == CSharpTokenTypes.SYMBOL_INCREMENT)
					graph.Operator = PostfixOperator.Increment;
				else if (cur.Type == CSharpTokenTypes.SYMBOL_DECREMENT)
					graph.Operator = PostfixOperator.Decrement;
			}
			graph._father = father;
			return graph;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="targ"></param>
		/// <returns></returns>
		public PostfixExpr ParsePostfixExpr(Expression targ)
		{
			PostfixExpr exp = new PostfixExpr();
			exp.Left = targ;
			string opType = this.getText();
			if (opType == "++")
				exp.Operator = PostfixOperator.Increment;
			else if (opType == "--")
				exp.Operator = PostfixOperator.Decrement;
			exp.LinePragma = LinePragma;
			return exp;
		}
	}
}

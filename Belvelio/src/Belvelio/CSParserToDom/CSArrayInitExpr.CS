namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSArrayInitExpr.
	/// </summary>
	public class CSArrayInitExpr : CSPrimaryExpression, IArrayInitExpr, IAST
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tok"></param>
        public CSArrayInitExpr(BaseAST tok)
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
			ArrayInitializer obj = new ArrayInitializer();
			return this.GetGraph(obj,father);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			CSAST cur = getFirstChild();
			while(cur!=null)
			{
				if(cur.Type == CSharpTokenTypes.TYPE)
					graph.InitialValues.Add(CSExpression.Parse((CSArrayCreateExpr)cur, graph));
				else
					if((cur.Type == CSharpTokenTypes.EXPR_LIST) || (cur.Type == CSharpTokenTypes.ARRAY_INIT))
				{
					if(cur.Type == CSharpTokenTypes.ARRAY_INIT)
						graph.InitialValues.Add((ArrayInitializer)((CSArrayInitExpr)cur).GetGraph(graph));
					else
					{
						CSAST tempCur = cur.getFirstChild();
						if(tempCur != null && tempCur.getFirstChild() is CSExpression)
						{
							ArrayInitializer temp = new ArrayInitializer();
							graph.InitialValues.Add(temp);
						}
						while(tempCur != null)
						{
							if(tempCur is CSExpression)
							{
								graph.InitialValues.Add(CSExpression.Parse((CSExpression)tempCur,graph));
								break;
							}
							else
								tempCur = tempCur.getNextSibling();
						}
					}
				}
				cur = cur.getNextSibling();
			}
			return graph;
		}
	}
}

namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSDeclArgs.
	/// </summary>
	public class CSDeclArgs : CSAST, IDeclArgs, IAST
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tok"></param>
		public CSDeclArgs(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// This method can not be used in this class
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST cur = getFirstChild();
			while (cur != null)
			{
				if (cur.Type == CSharpTokenTypes.TYPE_DECL)
					graph.Add((ParamDecl)((CSDeclArg)cur).GetGraph(graph));
				else if (cur.Type == CSharpTokenTypes.ELLIPSIS)
				{
					CSDeclArg decl = new CSDeclArg(cur._tok);
					ParamDecl pd = (ParamDecl)decl.GetGraph(graph);					
					pd.IsParams = true; 
					graph.Add(pd);
				}
				cur = cur.getNextSibling();
			}
			return graph;
		}
	}
}

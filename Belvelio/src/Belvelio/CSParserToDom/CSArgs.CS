namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
	using Belvelio.Utils;
	using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSArgs.
	/// </summary>
	public class CSArgs : CSAST, IArgs, IAST
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tok"></param>
		public CSArgs(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// This method can not be used in this class
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on Args");
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST cur = getFirstChild();
			while (cur != null)
			{
				if (cur.Type == CSharpTokenTypes.ARG)
					graph.Add((Param)((CSArg)cur).GetGraph(graph));
				cur = cur.getNextSibling();
			}
			return graph;
		}
	}
}

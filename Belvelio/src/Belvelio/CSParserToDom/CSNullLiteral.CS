namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSPrimitiveExpression.
	/// </summary>
	public class CSNullLiteral : CSPrimitiveExpr, INullLiteral, IAST
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tok"></param>
        public CSNullLiteral(BaseAST tok)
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
			NullLiteral obj = new NullLiteral();
			return this.GetGraph(obj,father);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="father"></param>
		/// <returns></returns>
		public NullLiteral GetGraph(NullLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			graph.Value = null;
			graph.ResultType = this.AddBuiltInDefinition("null");
			return graph;
		}
	}
}

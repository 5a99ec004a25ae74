//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyBaseRefExpr.
	/// </summary>
	public class RubyBaseRefExpr : RubyPrimaryExpression, IBaseRefExpr
	{
		/// <summary>
		/// Yields a BaseRef node with only the base fields filled in, since the super token carries
		/// nothing else to read.
		/// </summary>
		public RubyBaseRefExpr(antlr.BaseAST tok) : base(tok)
		{}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new BaseRef(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public BaseRef GetGraph(BaseRef graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			return graph;
		}
	}
}

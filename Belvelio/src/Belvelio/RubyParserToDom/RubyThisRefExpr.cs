//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyThisRefExpr.
	/// </summary>
	public class RubyThisRefExpr : RubyPrimaryExpression, IThisRefExpr
	{
		/// <summary>
		/// Yields a ThisRef node with only the base fields filled in, since the self token carries
		/// nothing else to read.
		/// </summary>
		public RubyThisRefExpr(antlr.BaseAST tok) : base(tok)
		{}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new ThisRef(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public ThisRef GetGraph(ThisRef graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			return graph;
		}
	}
}

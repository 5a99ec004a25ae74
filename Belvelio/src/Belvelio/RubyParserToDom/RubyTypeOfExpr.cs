//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyTypeOfExpr.
	/// </summary>
	public class RubyTypeOfExpr : RubyPrimaryExpression, ITypeOfExpr
	{
		/// <summary>
		/// Fills only the base fields; the operand is not read here.
		/// </summary>
		public RubyTypeOfExpr(antlr.BaseAST tok) : base(tok)
		{}

		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new TypeOfExpr(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public TypeOfExpr GetGraph(TypeOfExpr graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);
			
			return graph;
		}
	}
}

//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyBuiltInType.
	/// </summary>
	public class RubyBuiltInType : RubyPrimaryExpression, IBuiltInType
	{
		/// <summary>
		/// Takes the token text as the type name and always links it to a built-in definition, so
		/// the type needs no symbol lookup.
		/// </summary>
		public RubyBuiltInType(antlr.BaseAST tok) : base(tok)
		{}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new BuiltInType(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			// Fill The Graph
			graph.TypeName = this.getText();
			
			graph.Definition = this.AddBuiltInDefinition(graph.TypeName);
			
			return graph;
		}
	}
}

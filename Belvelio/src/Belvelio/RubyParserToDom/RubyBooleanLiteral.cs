using System;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyBooleanLiteral.
	/// </summary>
	public class RubyBooleanLiteral : RubyPrimitiveExpr, IBooleanLiteral
	{
		/// <summary>
		/// Turns a boolean literal token into a BooleanLiteral node with its value and a built-in
		/// bool result type.
		/// </summary>
		public RubyBooleanLiteral(antlr.BaseAST tok) : base(tok)
		{}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new Belvelio.Dom.BooleanLiteral(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public Belvelio.Dom.BooleanLiteral GetGraph(Belvelio.Dom.BooleanLiteral graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);
			
			string bolValue = this.getText();
			
			// Compared without case, so "True" and "TRUE" read as true. Any other text, "nil"
			// included, reads as false.
			if (bolValue.ToUpper() == "TRUE")
			{
				graph.Value = true;
			}
			else
			{
				graph.Value = false;
			}


			// The result type is always the built-in "bool", whatever the text.
			graph.ResultType = this.AddBuiltInDefinition("bool");

			return graph;
		}
	}
}

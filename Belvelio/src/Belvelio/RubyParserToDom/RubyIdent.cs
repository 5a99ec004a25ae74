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
	/// Summary description for RubyIdent.
	/// </summary>
	public class RubyIdent : RubyPrimaryExpression, IIdent
	{
		/// <summary>
		/// The Contructor
		/// </summary>
		/// <param name="tok">The Parser Token</param>
		public RubyIdent(antlr.BaseAST tok) : base(tok)
		{}

		#region GetGraph
		/// <summary>
		/// Gets the graph that represents this Object
		/// </summary>
		/// <param name="father">The father of this object</param>
		/// <returns>The Graph of this Node</returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Turns an identifier into an UnknownReference that carries its text and source line,
			// and records it as a symbol so references can be resolved later.
			UnknownReference vRef = new UnknownReference();
			vRef.VariableName = this.getText();
			vRef._father = father;
			vRef.LinePragma = new LinePragma(LinePragma);

			// Add Symbol
			this.AddSymbol(vRef, vRef.VariableName);

			return vRef;
		}

		#endregion

		#region Utilities
		/// <summary>
		/// Gets the name of attribute
		/// </summary>
		/// <param name="qiTok">the attribute tok</param>
		/// <returns>The name of the id</returns>
		public static string GetName(RubyIdent qiTok)
		{
			return qiTok.getText();
		}
		#endregion
	}
}

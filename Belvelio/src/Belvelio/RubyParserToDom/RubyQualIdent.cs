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
	/// Summary description for RubyQualIdent.
	/// </summary>
	public class RubyQualIdent : RubyExpression, IQualIdent
	{
		/// <summary>
		/// Wraps a dotted name token and builds its text from the RubyIdent parts below it.
		/// </summary>
		public RubyQualIdent(antlr.BaseAST tok) : base(tok)
		{}

		/// <summary>
		/// Gets the entire name
		/// </summary>
		/// <param name="qiTok">The ast of the qual ident</param>
		/// <returns>A string with the entire value of the expression</returns>
		public static string GetFullName(RubyQualIdent qiTok)
		{
			string result = ConcatName(qiTok.getFirstChild(),"");
			
			// A leading "self." is dropped, matched without regard to case, so "self.Foo.Bar"
			// gives "Foo.Bar".
			if(result.ToLower().StartsWith("self."))
			{
				result = result.Substring(5);
			}
			
			return result;
		}
		/// <summary>
		/// Concat all the names of the attribute
		/// </summary>
		/// <param name="token"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string ConcatName(RubyAST token, string name)
		{
			string dot = ".";
			if (token == null)
				return name;

			// Walks depth-first through children then siblings. Only RubyIdent or type 148 tokens
			// add text, joined by dots, so "a", "b" gives "a.b". A null token ends that branch and
			// returns the name as it is.
			if (token is RubyIdent || token.Type == 148)  
			{
				if(name != string.Empty)
				{
					name += dot;
				}
				name += token.getText();
			} 
			
			name = ConcatName(token.getFirstChild(), name);
			name = ConcatName(token.getNextSibling(), name);
						
			return name;
		}
	}
}

using System;

namespace Belvelio.ApexParserToDom
{
	/// <summary>
	/// Builds dotted names from a qualified-identifier subtree.
	/// </summary>
	public class ApexQualIdent : ApexExpression,Belvelio.ParserToDom.IQualIdent
	{		
		
		public ApexQualIdent(antlr.BaseAST tok)
			: base(tok)
		{

		}
	
		//used to get the full name of ApexQualIdent.
		//in the procesure i need to handle it to seperate a name when we come accross
		//"."
		public static string GetFullName(ApexQualIdent qiTok)
		{
			return ConcatName(qiTok.getFirstChild(), "");
		}

		/// <summary>
		/// Walks depth-first, child before sibling, joining IDENT texts with "."; other
		/// token types add nothing of their own, but their children and siblings are still visited.
		/// </summary>
		private static string ConcatName(ApexAST token, string name)
		{
			string seperator = ".";
			//we can not really have an expression that you conatenate
			//the Orgn.Manager.Name
			//so we only parse the qiTok.

			if(token == null)
				return name;
			if(token.Type == Belvelio.Parser.Apex.ApexParserTokenTypes.IDENT)
			{
				if(name != string.Empty)
					name += seperator;
				name += token.getText();
			}

			name = ConcatName(token.getFirstChild(), name);
			name = ConcatName(token.getNextSibling(), name);
			return name;
		}

	}
}

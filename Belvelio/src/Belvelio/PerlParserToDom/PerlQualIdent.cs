/*
 * Joins the identifier parts of a qualified name into one string. It walks the node's subtree
 * depth-first with the default separator "." or one the caller chooses.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// QualIdent class
	/// </summary>
	public class PerlQualIdent : PerlExpression, IQualIdent
	{
		public PerlQualIdent(antlr.BaseAST tok) : base(tok)
		{
		}

		public static string GetFullName(PerlQualIdent qiTok)
		{
			// With children Foo and Bar this returns "Foo.Bar".
			return ConcatName(qiTok.getFirstChild(), string.Empty, ".");
		}

		public static string GetFullName(PerlQualIdent qiTok, string separator)
		{
			return ConcatName(qiTok.getFirstChild(), string.Empty, separator);
		}

		/// <summary>
		/// Walks depth-first: the current node, then its children, then its following siblings.
		/// Only UNQUALIFIED_IDENT and COLON nodes add text, with a separator between parts.
		/// Separator "::" on Foo and Bar gives "Foo::Bar".
		/// </summary>
		private static string ConcatName(PerlAST token, string name, string separator)
		{
			if (token == null)
				return name;

			if (token.Type == PerlTreeParserTokenTypes.UNQUALIFIED_IDENT 
				|| token.Type == PerlTreeParserTokenTypes.COLON)
			{
				if (name != string.Empty)
					name += separator;
				name += token.getText();
			}

			name = ConcatName(token.getFirstChild(), name, separator);

			name = ConcatName(token.getNextSibling(), name, separator);

			return name;
		}
	}
}

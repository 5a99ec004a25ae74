/*
 * Converts a character-literal parse node into a CharLiteral graph typed as the built-in char.
 * GetGraph(father) creates the node, and the typed overload fills the base fields and then decodes
 * the token text with string2Escape.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.PhpParserToDom
{
	public class PhpCharLiteral: PhpPrimitiveExpr, ICharLiteral
	{
		
		public PhpCharLiteral(antlr.BaseAST tok): base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			CharLiteral graph = new CharLiteral();
			return GetGraph(graph, father);
		}
		
		/// <summary>
		/// Maps a two-character backslash escape to its character, e.g. the text \n gives a
		/// newline. An unknown escape letter, two characters without a leading backslash, or text
		/// of any other length all yield '\0'.
		/// </summary>
		private char string2Escape(string s)
		{
			int n;
			char wch;

			n = s.Length;
			if((n == 2)&&(s.ToCharArray()[0].ToString() == @"\"))
			{
				switch(s.ToCharArray()[1].ToString())
				{
				case @"b":
					wch = '\b';
					break;
				case @"f":
					wch = '\f';
					break;
				case @"n":
					wch = '\n';
					break;
				case @"r":
					wch = '\r';
					break;
				case @"t":
					wch = '\t';
					break;
				case @"v":
					wch = '\v';
					break;
				case @"0":
					wch = '\0';
					break;
				case @"'":
					wch = '\'';
					break;
				case "\"":
					wch = '\"';
					break;
				case @"\":
					wch = '\\';
					break;
				case @"a":
					wch = '\a';
					break;
				default:
					wch = '\0';
					break; 
				}
			} 
			else if (n == 1) // This is the option with no backslash, representing a single character alone.
			{
				// Single character with no escape, e.g. x, is returned as itself.
				wch = System.Char.Parse(s);
			}
			else // Any longer strings should theoretically not get parsed as character literals so this situation should not occur.
			{
				wch = '\0';
			}
			
			return wch;
		}
		
		public CharLiteral GetGraph(CharLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = string2Escape(getText());
			graph.ResultType = this.AddBuiltInDefinition("char");

			return graph;
		}
	}
}

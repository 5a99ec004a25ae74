/*
 * Produces a CharLiteral from a character token by turning the token text into a single char value
 * and giving it the built-in char type.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCCharLiteral : ObjectiveCPrimitiveExpr, ICharLiteral
	{
		public ObjectiveCCharLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			CharLiteral graph = new CharLiteral();
			return GetGraph(graph,father);
		}
		
		/// <summary>
		/// A two-character backslash escape such as \n maps to its control character, and a
		/// one-character text maps to itself. An escape not listed below, or text of any other
		/// length, gives '\0'.
		/// </summary>
		private char string2Escape(string s)
		{
			char c = '\0';
			if (s.Length == 2 && s.ToCharArray()[0].ToString() == "\\")
			{
				switch (s.ToCharArray()[1].ToString())
				{
					case "b":
						c = '\b';
						break;
					case "f":
						c = '\f';
						break;
					case "n":
						c = '\n';
						break;
					case "r":
						c = '\r';
						break;
					case "t":
						c = '\t';
						break;
					case "v":
						c = '\v';
						break;
					case "0":
						c = '\0';
						break;
					case "\'":
						c = '\'';
						break;
					case "\"":
						c = '\"';
						break;
					case "\\":
						c = '\\';
						break;
					case "a":
						c = '\a';
						break;
				}
			}
			else if (s.Length == 1)
				c = char.Parse(s);
			return c;
		}
		
		public CharLiteral GetGraph(CharLiteral graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);

			graph.Value = string2Escape(getText());
				
			graph.ResultType = AddBuiltInDefinition("char") ;
			return graph;
		}
	}
}

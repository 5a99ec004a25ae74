/*
 * Turns a char literal node into a CharLiteral: string2Escape maps the node text to one character,
 * and ResultType is the built-in char definition.
 */
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSCharLiteral : CSPrimitiveExpr,ICharLiteral
	{
		public CSCharLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			CharLiteral graph = new CharLiteral();
			return GetGraph(graph,father);
		}

		private char  string2Escape(string s)
		{
			char ch = '\0';
			if (s.Length == 2 && s.ToCharArray()[0].ToString() == @"\")
			{
				switch (s.ToCharArray()[1].ToString())
				{
					case "b":
						ch = '\b';
						break;
					case "f":
						ch = '\f';
						break;
					case "n":
						ch = '\n';
						break;
					case "r":
						ch = '\r';
						break;
					case "t":
						ch = '\t';
						break;
					case "v":
						ch = '\v';
						break;
					case "a":
						ch = '\a';
						break;
					case "0":
						ch = '\u0000';
						break;
					case "'":
						ch = '\'';
						break;
					case "\"":
						ch = '"';
						break;
					case "\\":
						ch = '\\';
						break;
				}
			}
			else
			{
				if (s.Length == 1)
				{
					ch = char.Parse(s);
				}
			}
			return ch;
		}


		public CharLiteral GetGraph(CharLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.Value = string2Escape(this.getText());
			graph.ResultType = AddBuiltInDefinition("char"); // Due to output of graph in CxPluginLibrary
			return graph;
		}
    }
}

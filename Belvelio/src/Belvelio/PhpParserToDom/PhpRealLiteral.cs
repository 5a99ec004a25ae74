/*
 * Strips C-style type suffixes from the token text and parses what remains, reading hexadecimal
 * text as a long and everything else as a double.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Converts a PHP numeric literal token into a RealLiteral, typed double.
	/// </summary>
	public class PhpRealLiteral: PhpPrimitiveExpr, IRealLiteral
	{
		public PhpRealLiteral(antlr.BaseAST tok): base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			RealLiteral graph = new RealLiteral();
			return GetGraph(graph, father);
		}
		
		public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
		{
			
			base.GetGraph(graph, father);

			string s = getText();

			bool isHex = s.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
			// One trailing suffix is dropped, but f, d, F and D are dropped only from non-hex
			// text, because they are hex digits there. For example, 2.5f becomes 2.5, while 0x1F
			// keeps its F.
			if((!isHex && (s[s.Length-1]=='f' || s[s.Length-1]=='d'
				                   || s[s.Length-1]=='D' || s[s.Length-1]=='F'))
				                   || s[s.Length-1]=='l'
				                   || s[s.Length-1]=='m' || s[s.Length-1]=='u'
				                   || s[s.Length-1]=='L' || s[s.Length-1]=='M'
				                   || s[s.Length-1]=='U')
			{
				s = s.Substring(0, s.Length-1);
			}

			// Up to two more l, L, u or U characters are removed, so 10UL and 10LLu both reach the
			// parser as 10.
			if (s[s.Length-1]=='l' || s[s.Length-1]=='L' || s[s.Length-1]=='u' || s[s.Length-1]=='U')
			{
				s = s.Substring(0, s.Length-1);
			}
			if (s[s.Length-1]=='l' || s[s.Length-1]=='L' || s[s.Length-1]=='u' || s[s.Length-1]=='U')
			{
				s = s.Substring(0, s.Length-1);
			}

			if(s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				s = s.Substring(2);
				// The hex digits after the 0x prefix are parsed as a long, e.g. 0xFF gives 255.
				graph.Value = long.Parse(s, System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				try
				{
					// Text that double.Parse rejects leaves Value as it was.
					graph.Value = double.Parse(s, System.Globalization.NumberStyles.Float);
				}
				catch (Exception e)
				{
					e.ToString();
				}
			}

			// PHP has no float suffix, so every real literal is typed double, e.g. 1.5.
			graph.ResultType = this.AddBuiltInDefinition("double");
			return graph;
		}
	}
}

using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Parses an integer literal while stripping the u suffix and handling 0x and L forms. If
	/// parsing fails, the value stays unset.
	/// </summary>
	public class CSIntegerLiteral : CSPrimitiveExpr,IIntegerLiteral
	{
		public CSIntegerLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			IntegerLiteral graph = new IntegerLiteral();
			return GetGraph(graph,father);
		}

		public IntegerLiteral GetGraph(IntegerLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			string hex = getText();
			if (hex.EndsWith("u", StringComparison.OrdinalIgnoreCase))
			{
				hex = hex.Substring(0, hex.Length - 1);
			}
			else if (hex.EndsWith("ul", StringComparison.OrdinalIgnoreCase))
			{
				hex = hex.Remove(hex.Length - 2, 1);
			}

			//handling hexdecimal number
			if (hex.StartsWith("0x"))
			{
				string sval = hex.Substring(2, hex.Length - 2);

				try
				{
					// Hex is parsed as long, so 0xFFFFFFFF stays positive.
					graph.Value = long.Parse(sval, System.Globalization.NumberStyles.HexNumber);
				}
				catch
				{
				}
			}
				//handling long
			else if (hex.EndsWith("L"))
			{
				string sval = hex.Substring(0, hex.Length - 1);
				try
				{
					graph.Value = long.Parse(sval, System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
			}
				//handling general scenario
			else
			{
				try
				{
					graph.Value = long.Parse(hex, System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
			}

			// An "L" suffix or a value outside the int range gives "long".
			if (hex.EndsWith("L") || graph.Value > int.MaxValue || graph.Value < int.MinValue)
				graph.ResultType = AddBuiltInDefinition("long"); // Due to output of graph in CxPluginLibrary
			else
				graph.ResultType = AddBuiltInDefinition("int"); // Due to output of graph in CxPluginLibrary
			return graph;
		}
    }
}

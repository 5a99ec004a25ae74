/*
 * Turns a real literal node into a RealLiteral. Type suffix letters are stripped, the rest is
 * parsed as a double, and ResultType becomes float for an f suffix and double otherwise.
 */
using System;
using Belvelio.ParserToDom;
using antlr;
using Log = Belvelio.Log;
using antlr.collections;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSRealLiteral : CSPrimitiveExpr,IRealLiteral
	{
		public CSRealLiteral(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			RealLiteral graph = new RealLiteral();
			return GetGraph(graph,father);
		}

		public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			string doubleVal  = this.getText();
			// One trailing suffix letter is removed, so "1.5f" becomes "1.5".
			if(doubleVal[doubleVal.Length-1] == 'f' || doubleVal[doubleVal.Length-1] == 'd' || doubleVal[doubleVal.Length-1] == 'l' || doubleVal[doubleVal.Length-1] == 'm' || doubleVal[doubleVal.Length-1] == 'u' || doubleVal[doubleVal.Length-1] == 'D' || doubleVal[doubleVal.Length-1] == 'F' || doubleVal[doubleVal.Length-1] == 'L' || doubleVal[doubleVal.Length-1] == 'M' || doubleVal[doubleVal.Length-1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length-1);
			}

			// This check and the next remove up to two more l or u letters, so "1UL" loses L, then
			// U, leaving "1".
			if(doubleVal[doubleVal.Length-1] == 'l' || doubleVal[doubleVal.Length-1] == 'L' || doubleVal[doubleVal.Length-1] == 'u' || doubleVal[doubleVal.Length-1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length-1);
			}

			// need to check for 'UL' as wel..
			if(doubleVal[doubleVal.Length-1] == 'l' || doubleVal[doubleVal.Length-1] == 'L' || doubleVal[doubleVal.Length-1] == 'u' || doubleVal[doubleVal.Length-1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length-1);
			}

			// On a parse failure, Value keeps whatever it held before and only a log line is
			// written.
			try
			{
				// NumberStyles.Float accepts a leading sign, a decimal point and an exponent such
				// as 1e10.
				graph.Value = double.Parse(doubleVal, System.Globalization.NumberStyles.Float);
			}
			catch(Exception)
			{
				Log.Write("Double.Parse tested in "+graph.LinePragma.ToString());
			}
			// An "f" or "F" suffix gives float; any other real literal is double.
			if(this.getText().EndsWith("f", StringComparison.OrdinalIgnoreCase))
			{
				graph.ResultType = AddBuiltInDefinition("float"); // Due to output of graph in CxPluginLibrary
			}
			else
			{
				graph.ResultType = AddBuiltInDefinition("double"); // Due to output of graph in CxPluginLibrary
			}
			return graph;
		}
    }
}

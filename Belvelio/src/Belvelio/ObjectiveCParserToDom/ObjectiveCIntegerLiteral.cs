/*
 * Converts an integer literal token into an IntegerLiteral with the built-in int type. Unsigned
 * suffixes are trimmed first, and the shape of the text then decides between hex, L-suffixed and
 * plain decimal parsing.
 */
using System;
using System.Globalization;
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCIntegerLiteral : ObjectiveCPrimitiveExpr, IIntegerLiteral
	{
		public ObjectiveCIntegerLiteral(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			IntegerLiteral graph = new IntegerLiteral();
			
			return GetGraph(graph,father);
		}
		
		public IntegerLiteral GetGraph(IntegerLiteral graph,CSharpGraph father)
		{
			base.GetGraph(graph,father);
            string text = getText();
            // A trailing U is stripped; in a text such as 10UL the U is removed and the L kept
            // for the branch below.
            if (text.EndsWith("U", System.StringComparison.OrdinalIgnoreCase))
            {
            	text = text.Substring(0, text.Length - 1);
            }
            else if (text.EndsWith("UL", System.StringComparison.OrdinalIgnoreCase))
            {
            	text = text.Remove(text.Length - 2, 1);
            }
			
			// Hex text is parsed as an int after the 0x prefix is dropped, so 0x1F gives 31. A
			// suffix still on the text, as in 0x1FL, makes the parse fail, and Value is then not
			// assigned.
			if (text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
            {
                string hexDigits = text.Substring(2, (text.Length - 2));
                try{
                    graph.Value = int.Parse(hexDigits, System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                }
            }
            else if (text.EndsWith("L"))
            {
                // Only an uppercase L is stripped here. A lowercase l goes to the plain branch,
                // where long.Parse fails and the exception is caught.
                string longDigits = text.Substring(0, text.Length - 1);
                try{
                    graph.Value = long.Parse(longDigits, System.Globalization.NumberStyles.Integer);
                }
                catch
                {
                }
            }
            else
            {
                // Every parse failure is caught here, which leaves Value unassigned without
                // stopping the conversion.
                try
                {
                    graph.Value = long.Parse(text, NumberStyles.Integer);
                }
                catch
                {
                }
            }
            // The result type is int in every branch, including values with an L suffix.
            graph.ResultType = AddBuiltInDefinition("int");
			return graph;
		}
	}
}

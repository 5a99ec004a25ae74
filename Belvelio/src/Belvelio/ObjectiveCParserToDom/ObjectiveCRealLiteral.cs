/*
 * Converts a floating-point literal token into a RealLiteral. Up to three trailing suffix letters
 * are removed, the rest is parsed as hex or as an invariant-culture double, and the result type is
 * set to float or double.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCRealLiteral : ObjectiveCPrimitiveExpr, IRealLiteral
    {
        public ObjectiveCRealLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            RealLiteral graph = new RealLiteral();

            return GetGraph(graph, father);
        }

        public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            string text = getText();
            // This is recorded before the suffixes are stripped, because the f is removed below.
            bool isFloat = text.EndsWith("f", StringComparison.OrdinalIgnoreCase);
            // The first pass drops one suffix letter of any accepted kind, and the next two passes
            // drop only l or u. For example, 1.5lu becomes 1.5l and then 1.5.
            if (text[text.Length - 1] == 'f' || text[text.Length - 1] == 'd' ||
                text[text.Length - 1] == 'l' || text[text.Length - 1] == 'm' ||
                text[text.Length - 1] == 'u' || text[text.Length - 1] == 'D' ||
                text[text.Length - 1] == 'F' || text[text.Length - 1] == 'L' ||
                text[text.Length - 1] == 'M' || text[text.Length - 1] == 'U')
            {
                text = text.Substring(0, (text.Length - 1));
            }
            if (text[text.Length - 1] == 'l' || text[text.Length - 1] == 'L' ||
                text[text.Length - 1] == 'u' || text[text.Length - 1] == 'U')
            {
                text = text.Substring(0, (text.Length - 1));
            }
            if (text[text.Length - 1] == 'l' || text[text.Length - 1] == 'L' ||
                text[text.Length - 1] == 'u' || text[text.Length - 1] == 'U')
            {
                text = text.Substring(0, (text.Length - 1));
            }
            // Unlike the decimal branch, a failed hex parse is not caught here and reaches the
            // caller.
            if (text.StartsWith("0x", System.StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(2);
                graph.Value = long.Parse(text, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                try
                {
                    // InvariantCulture makes '.' the decimal point, so 1.5 parses the same under
                    // any machine locale. A malformed text is caught below and leaves Value
                    // unassigned.
                    graph.Value = double.Parse(text, System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    string s = e.ToString();
                }
            }
            // Values with an f suffix up to Single.MaxValue are typed float and all others double,
            // e.g. 1.5 and 1e39f become double.
            if (isFloat && graph.Value <= Single.MaxValue)
            {
                graph.ResultType = AddBuiltInDefinition("float");
            }
            else
            {
                graph.ResultType = AddBuiltInDefinition("double");
            }

            return graph;
        }
    }
}

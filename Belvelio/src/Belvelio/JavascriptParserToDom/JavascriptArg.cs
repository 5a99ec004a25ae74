/*
 * Converts an argument node into a Dom Param whose Value is the parsed form of the node's first
 * expression child; the one-argument GetGraph allocates the Param and delegates to the overload
 * that fills it.
 */
namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptArg : JavascriptExpression, Belvelio.ParserToDom.IArg
    {
        public JavascriptArg(antlr.BaseAST tok)
            : base(tok)
		{
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.Param();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.Param GetGraph(Belvelio.Dom.Param graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (Belvelio.JavascriptParserToDom.JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                // The Value null check makes the first expression child win; later expression
                // children are skipped, though the loop still walks over them.
                if (graph.Value == null && node is Belvelio.JavascriptParserToDom.JavascriptExpression)
                    graph.Value = Belvelio.JavascriptParserToDom.JavascriptExpression.Parse((Belvelio.JavascriptParserToDom.JavascriptExpression)node, graph);
            }

            return graph;
        }
    }
}

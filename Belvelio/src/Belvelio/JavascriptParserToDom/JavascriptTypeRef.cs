/*
 * Fills a Dom TypeRef from either a TYPE node, whose children are scanned, or a bare name node,
 * which is scanned from itself along its siblings. It sets the type name, links string types to a
 * built-in definition, and adds one array rank per ARRAY_DECLARATOR. Finally it registers the
 * resulting name through AddSymbol.
 */
using System;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptTypeRef : JavascriptExpression, Belvelio.ParserToDom.ITypeRef
    {
        public JavascriptTypeRef(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            var graph = new Belvelio.Dom.TypeRef();
            return GetGraph(graph, father);

        }

        public Belvelio.Dom.TypeRef GetGraph(Belvelio.Dom.TypeRef graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavascriptAST node;
            if (Type == JavascriptParserTokenTypes.TYPE)
                node = getFirstChild();
            else
                node = this;

            while (node != null)
            {
                if (node.Type == JavascriptParserTokenTypes.IDENT)
                    graph.TypeName = node.getText();
                else if (node.Type == JavascriptParserTokenTypes.QUALIFIED_IDENT)
                    graph.TypeName = JavascriptQualIdent.GetFullName(new JavascriptQualIdent(node._tok));
                // An IDENT 'String' is retyped in place as LITERAL_String, so the next test treats
                // it like the string keyword; the AST node itself is changed, not a copy.
                if (node.getText() == "String")
                {
                    node.setText("String");
                    node.Type = JavascriptParserTokenTypes.LITERAL_String;
                }
                if(node.Type == JavascriptParserTokenTypes.LITERAL_String || (node.Type == JavascriptParserTokenTypes.IDENT && node.getText() == "string"))
                {
                    graph.TypeName = node.getText();
                    graph.Definition = AddBuiltInDefinition(graph.TypeName);
                }
                else if (node.Type == JavascriptParserTokenTypes.ARRAY_DECLARATOR)
                {
                    // Each ARRAY_DECLARATOR adds a one-dimension rank, and the walk then moves
                    // into its first child instead of its sibling, so two nested declarators give
                    // two ranks.
                    Belvelio.Dom.RankSpecifier rank = new Belvelio.Dom.RankSpecifier();
                    rank.Dimensions = 1;
                    rank._father = graph;
                    graph.ArrayRanks.Add(rank);
                    node = node.getFirstChild();
                    continue;
                }

                node = node.getNextSibling();
            }

            AddSymbol(graph, graph.TypeName);

            return graph;
        }
    }
}

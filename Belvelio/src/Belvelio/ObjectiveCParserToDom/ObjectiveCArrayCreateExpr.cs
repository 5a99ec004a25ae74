/*
 * Builds an ArrayCreateExpr graph node from a parsed array-creation subtree, reading the element
 * type, the size list and an optional initializer from the node's children in one pass. Nested
 * array-creation children are followed down their first-child chain, so every indexer found along
 * the way adds its sizes to the one shared Sizes collection. Plain expression children are
 * gathered into an initializer that is created on first use. The dimension count is worked out
 * last, because it depends on both the sizes and the shape of the initializer.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCArrayCreateExpr : ObjectiveCPrimaryExpression, IArrayCreateExpr
    {
        /// <summary>
        /// Token type that marks an indexer node, which holds array sizes. A direct child of this
        /// type is never treated as an initializer value.
        /// </summary>
        private const int IndexerTokenType = 15;

        public ObjectiveCArrayCreateExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
        /// <summary>
        /// Creates an empty ArrayCreateExpr and fills it through the typed overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            ArrayCreateExpr graph = new ArrayCreateExpr();

            return GetGraph(graph, father);
        }
        public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (ObjectiveCAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t is ObjectiveCArrayCreateExpr)
                {
                    ObjectiveCAST t1 = t.getFirstChild();
                    if (t1 != null)
                    {
                        if (t1.Type == IndexerTokenType)
                        {
                            // When a nested creation starts with an indexer, that indexer's sizes
                            // are added directly.
                            new ObjectiveCIndexerExpr(t1._tok).ParseIndexerSizes(graph.Sizes);
                        }
                        else
                        {
                            // Otherwise the code walks down a chain of nested creations, and at
                            // each level the indexer next to the current node adds its sizes. For
                            // a two-level chain, both indexers add to the same Sizes from the
                            // outer level to the inner one.
                            while (t1 is ObjectiveCArrayCreateExpr)
                            {
                                if (t1.getNextSibling() != null && t1.getNextSibling().Type == IndexerTokenType)
                                {
                                    new ObjectiveCIndexerExpr(t1.getNextSibling()._tok).ParseIndexerSizes(graph.Sizes);
                                }

                                t1 = t1.getFirstChild();
                            }
                            // The node that ends the chain is parsed as an indexer, whatever its
                            // type.
                            if (t1 != null)
                            {
                                new ObjectiveCIndexerExpr(t1._tok).ParseIndexerSizes(graph.Sizes);
                            }
                        }
                        // Sizes is given this node as its parent whether or not any size was
                        // added.
                        graph.Sizes._father = graph;
                    }
                }
                else
                {
                    if (t is ObjectiveCTypeRef)
                    {
                        graph.CreateType = (TypeRef)((ObjectiveCTypeRef)t).GetGraph(graph);
                    }
                    // This test runs separately from the TypeRef test above, so an identifier,
                    // built-in type or literal child also becomes the create type. A later type
                    // child replaces an earlier one.
                    if (t is ObjectiveCBuiltInType || t is ObjectiveCQualIdent || t is ObjectiveCIdent ||
                             t is ObjectiveCIntegerLiteral || t is ObjectiveCRealLiteral || t is ObjectiveCStringLiteral ||
                             t is ObjectiveCBooleanLiteral || t is ObjectiveCCharLiteral)
                    {

                        graph.CreateType = (TypeRef)(new ObjectiveCTypeRef(t._tok)).GetGraph(graph);
                    }
                    else if (t.Type != IndexerTokenType)
                    {
                        if (t is ObjectiveCArrayInitExpr)
                        {
                            graph.Initializer = (ArrayInitializer)((ObjectiveCArrayInitExpr)t).GetGraph(graph);
                        }
                        else if (t is ObjectiveCExpression)
                        {
                            // The initializer is created on the first plain expression and reused
                            // after that, so values keep the order of the children. An
                            // ArrayInitExpr child that comes later replaces the whole initializer.
                            if (graph.Initializer == null)
                            {
                                graph.Initializer = new ArrayInitializer();
                                graph.Initializer._father = graph;
                            }
                            graph.Initializer.InitialValues.Add(ObjectiveCExpression.Parse((ObjectiveCExpression)t, graph));
                        }
                    }
                }
            }
            // The dimension count starts as the number of size entries, which is 0 when no indexer
            // was parsed.
            graph.DimensionCount = graph.Sizes.Count;

            if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
            {
                // Only the first initial value is checked to decide whether the initializers are
                // nested.
                if (graph.Initializer.InitialValues[0] is ArrayInitializer || graph.Initializer.InitialValues[0] is ArrayCreateExpr)
                {
                    // With nested initializers and no sizes, the dimension count is raised to the
                    // nesting depth of the initializers, for example 2 for a list of inner lists.
                    int depth = InitializerDepth(graph.Initializer);
                    if (depth > graph.DimensionCount)
                    {
                        graph.DimensionCount = depth;
                    }
                }
            }
            return graph;
        }
    }
}

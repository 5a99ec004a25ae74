/*
 * Builds a CustomAttributeCollection from an attribute-list subtree. Type-66 children set a
 * target, and each type-101 child becomes a CustomAttribute that is tagged with that target and
 * added to the collection.
 */
using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlCustomAttributes : PLSqlAST, ICustomAttributes
    {
        public PLSqlCustomAttributes(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on CustomAttributes");
        }

        public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The target carries over. Every type-101 child after a type-66 child gets that target
            // until another type-66 child replaces it, and attributes before any type-66 child get
            // Empty.
            AttributeTarget target = AttributeTarget.Empty;

            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == 66)
                {
                    PLSqlAST a = t.getFirstChild();
                    // A type-66 child without a first child leaves the current target unchanged.
                    if (a != null)
                    {
                        target = PLSqlCustomAttribute.ParseTarget(a.getText());
                    }
                }
                else if (t.Type == 101)
                {
                    // The child must be a PLSqlCustomAttribute, or the cast throws. The collection
                    // is passed in as the parent.
                    CustomAttribute attr = (CustomAttribute)((PLSqlCustomAttribute)t).GetGraph(graph);
                    attr.AttributeTarget = target;
                    graph.Add(attr);
                }
            }
            return graph;
        }
    }
}

/*
 * Builds an ArrayInitializer from an array-initializer node, appending each element expression to
 * InitialValues in child order. Each group of elements is preceded by a fresh, empty
 * ArrayInitializer entry, whether the elements sit directly under this node or inside nested
 * ARRAY_INIT children.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using System.Security.Permissions;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;

    public class ApexArrayInitExpr : ApexPrimaryExpression, IArrayInitExpr
    {
        public ApexArrayInitExpr(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father) 
        {
            ArrayInitializer ret = new ArrayInitializer();

            return GetGraph( ret, father ); 
        }

        public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father) 
        {
            ApexAST c = getFirstChild();

            base.GetGraph( (IGraph) graph, father );
            
            // When the first child is already an EXPRESSION element, only that first group is
            // collected.
            bool hasMoreEntries = (c != null && c.Type == ApexLexer.EXPRESSION);
            while (c != null)
            {
                ApexAST arrayElementChild = c;
                if (c.Type == ApexLexer.ARRAY_INIT)
                {
                    // An ARRAY_INIT child is a nested initializer, so its elements are read from its
                    // first child.
                    arrayElementChild = c.getFirstChild();
                }
                if (arrayElementChild != null && arrayElementChild.Type == ApexLexer.EXPRESSION)
                {
                    // For nested input ARRAY_INIT{a,b}, ARRAY_INIT{c} the result is [empty, a, b,
                    // empty, c]; a flat list a, b gives [empty, a, b].
                    graph.InitialValues.Add(new ArrayInitializer());

	                // The walk runs from the first element over all its following siblings, and
	                // siblings that are not ApexExpression are skipped.
	                for( ; arrayElementChild != null; arrayElementChild=arrayElementChild.getNextSibling() )
	                {
	                    if (arrayElementChild is ApexExpression)
	                    {
	                        graph.InitialValues.Add( ApexExpression.Parse((ApexExpression)arrayElementChild, graph) );
	                    }
	                }
				// For a flat list the inner loop has already consumed every sibling of the first
				// child, so returning here keeps those elements from being read again as top-level
				// children and added twice.
				if (hasMoreEntries)
				{
					return graph;
                }
                }
                c = c.getNextSibling();
            }
            return graph;
        }
	}
}

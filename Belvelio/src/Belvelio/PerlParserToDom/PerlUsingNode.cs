/*
 * Builds a DOM Import from a Perl using node, using the same two-step GetGraph pattern. A fresh
 * Import is passed to the overload, the base class fills common data, and then only the first
 * child decides Namespace.
 */
namespace Belvelio.PerlParserToDom
{
    using System;

    using Belvelio.ParserToDom;
    using Belvelio.Dom;

    using antlr;

    public class PerlUsingNode : PerlAST, IUsingNode 
    {
        private const int QualIdentTokenType = 47;
        private const int IdentTokenType = 202;

        public PerlUsingNode(BaseAST tok) : 
                base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Import graph = new Import();
            return GetGraph(graph, father);
        }

        public Import GetGraph(Import graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            PerlAST node = getFirstChild();
            // With no child, or a child of neither type, Namespace keeps whatever the base call
            // left.
            if(node != null)
            {
                if (node.Type == QualIdentTokenType)
                {
                    String namespaceArgument = PerlQualIdent.GetFullName((PerlQualIdent)node);
                    
                    // The last dotted segment is dropped, so "A.B.C" becomes "A.B"; a name with no
                    // dot, or whose only dot is at index 0, is kept whole.
                    int qualIdentEnd = namespaceArgument.LastIndexOf('.');
                    if (qualIdentEnd > 0)
                    {
                        namespaceArgument = namespaceArgument.Substring(0, qualIdentEnd);
                    }

                    graph.Namespace = namespaceArgument;
                }
                else if (node.Type == IdentTokenType)
                {
                    graph.Namespace = PerlIdent.GetName((PerlIdent)node);
                }
            }
            
            return graph;
        }
    }
}

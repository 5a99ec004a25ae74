/*
 * Builds a DOM NamespaceDecl from a Perl parse-tree namespace node. The one-argument GetGraph
 * creates the declaration and hands it to the overload, which lets the base class fill shared data
 * first and then takes the name from identifier children.
 */
namespace Belvelio.PerlParserToDom
{
    using System;

    using Belvelio.ParserToDom;
    using Belvelio.Dom;

    using antlr;

    public class PerlNamespaceNode : PerlAST, INamespaceNode
    {
        private const int QualIdentTokenType = 94;
        private const int IdentTokenType = 202;

        public PerlNamespaceNode(BaseAST tok) : 
                base(tok)
        {
        }
        
        public override IGraph GetGraph(CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            return GetGraph(graph, father);
        }
        
        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            
            // Every child is scanned, so when several identifier children appear the last one sets
            // Name; with none, Name keeps what the base call left.
            for(PerlAST node = getFirstChild(); node != null; node = node.getNextSibling())
            {
                if (node.Type == QualIdentTokenType)
                {
                    graph.Name = PerlQualIdent.GetFullName((PerlQualIdent)node);
                }
                else if (node.Type == IdentTokenType)
                {
                    graph.Name = PerlIdent.GetName((PerlIdent)node);
                }
            }
            return graph;
        }
    }
}

/*
 * Converts an Apex namespace parse node into a NamespaceDecl and takes its name from an identifier
 * child. A qualified name is joined by ApexQualIdent.GetFullName, and a simple name comes from
 * ApexIdent.GetName.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public class ApexNamespaceNode : ApexAST, INamespaceNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexNamespaceNode(BaseAST tok)
            : base(tok)
        {}
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.NamespaceDecl graph = new Belvelio.Dom.NamespaceDecl();
      	    return GetGraph(graph,father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph,father);
    
            // Every child is visited and the loop never exits early, so if several identifier
            // children appear, the last one sets the name. If there are none, Name stays as it was
            // after base.GetGraph.
            for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                // QUAL_IDENT holds a qualified identifier, IDENT a simple one; other child types are
                // ignored.
                if (child.Type == ApexTokenTypes.QUAL_IDENT)
                {
                    graph.Name = ApexQualIdent.GetFullName((ApexQualIdent) child);
                }
                else
                {
                    if (child.Type == ApexLexer.IDENT)
                    {
                        graph.Name = ApexIdent.GetName((ApexIdent) child);
                    }
                }
            }

            return graph;
        }
    }
}

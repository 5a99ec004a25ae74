/*
 * Converts an Apex using-style parse node into an Import and reads only the first child to find
 * the imported namespace.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public class ApexUsingNode : ApexAST, IUsingNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexUsingNode(BaseAST tok)
            : base(tok)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            Import graph = new Import();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Import GetGraph(Import graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            ApexAST identNode = this.getFirstChild();
            
            if (identNode != null)
            {
                // A qualified name loses its last segment, which is treated as the imported
                // member: a.b.C gives a.b. With no dot, or when the last dot is the first
                // character, the full text is kept.
                if (identNode.Type == ApexTokenTypes.QUAL_IDENT)
                {
                    string longName = ApexQualIdent.GetFullName((ApexQualIdent) identNode);
                    int pos = longName.LastIndexOf('.');
                    if (pos > 0)
                    {
                        longName = longName.Substring(0, pos);
                    }
                    graph.Namespace = longName;
                }
                else
                {
                    // A simple name is taken whole as the namespace. Any other child type leaves
                    // Namespace as base.GetGraph left it.
                    if (identNode.Type == ApexLexer.IDENT)
                    {
                        graph.Namespace = ApexIdent.GetName((ApexIdent) identNode);
                    }
                }
            }

            return graph;
        }
    }
}

/*
 * Converts one enum member node into an EnumMemberDecl: the name comes from an identifier child
 * and the value from an expression child. The member is then registered as a definition of the
 * current type.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBEnumMemberNode : VBTypeMemberNode, Belvelio.ParserToDom.IEnumMemberNode
    {
        public VBEnumMemberNode(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);
        }

        public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (VBAST tok = (VBAST)getFirstChild(); tok != null; tok = (VBAST)tok.getNextSibling())
            {
                // If several identifiers or expressions appear, the last one wins; a member
                // without an expression child keeps whatever Value the new EnumMemberDecl holds.
                if (tok.Type == VBTokenTypes.IDENT)
                    graph.Name = tok.getText();
                else if (tok.Type == VBTokenTypes.EXPR)
                    graph.Value = VBExpression.Parse((VBExpression)tok, graph);
            }

            // Runs after the loop so the definition is registered under the final name.
            AddDefinition(graph, graph.Name, this.curType);

            return graph;
        }
    }
}

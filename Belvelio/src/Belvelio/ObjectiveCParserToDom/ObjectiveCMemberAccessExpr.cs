/*
 * Builds a MemberAccess on an already parsed target, using this node's own token text as the
 * member name and recording that name as a symbol; ParseFollow reaches it for member-access follow
 * nodes.
 */
using Belvelio.Dom;
using Belvelio.WebParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCMemberAccessExpr : ObjectiveCPrimaryFollowExpression, Belvelio.ParserToDom.IMemberAccessExpr
    {
        public ObjectiveCMemberAccessExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public Belvelio.Dom.MemberAccess ParseMemberAccess(Belvelio.Dom.Expression targ)
        {            
            Belvelio.Dom.MemberAccess graph = new Belvelio.Dom.MemberAccess();            
            graph.Target = targ;
            graph.MemberName = getText();
            AddSymbol(graph, graph.MemberName);
            graph.LinePragma = LinePragma;
            return graph;
        }
    }
}

/*
 * Turns a break-statement node of the parsed tree into a BreakStmt graph node, filled only by the
 * shared statement base.
 */
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptBreakStmt : JavascriptStatement, IBreakStmt
    {
        public JavascriptBreakStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BreakStmt graph = new BreakStmt();
            return GetGraph(graph, father);
        }
        
        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
 
            // Children are stepped through without being read, so nothing below this node reaches
            // the graph.
            while (child != null)
            {
                
                child = child.getNextSibling();
            }
            return graph;
        }
    }
}

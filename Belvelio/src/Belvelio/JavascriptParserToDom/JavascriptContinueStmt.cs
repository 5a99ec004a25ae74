/*
 * Turns a continue-statement node into a ContinueStmt graph node that only the shared statement
 * base fills; the node's children are stepped through without being read.
 */
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptContinueStmt : JavascriptStatement, IContinueStmt
    {
        public JavascriptContinueStmt(BaseAST tok) : base(tok) { }

        
        public override IGraph GetGraph(CSharpGraph father)
        {
            ContinueStmt graph = new ContinueStmt();
            return GetGraph(graph, father);
        }
        
        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
 
            // Nothing below this node is copied, so the result holds only what the base call set.
            while (child != null)
            {
                child = child.getNextSibling();
            }
            return graph;
        }
    }
}

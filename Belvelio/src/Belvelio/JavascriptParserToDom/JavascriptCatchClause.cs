/*
 * Builds a Catch graph node from a catch-clause node. The block child fills the catch body, and
 * the declaration child gives the caught value's local name and type. That name is then registered
 * as a definition in the current scope.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptCatchClause : JavascriptStatement, ICatchClause
    {
        public JavascriptCatchClause(BaseAST tok) : base(tok) { }
       
        public override IGraph GetGraph(CSharpGraph father)
        {
            Catch graph = new Catch();
            return GetGraph(graph, father);
        }
        
        public Catch GetGraph(Catch graph, CSharpGraph father)
        {
            // A node not marked for scanning yields null and leaves the graph untouched, so
            // callers must allow a null result.
            if (this._needScan == false)
                return null;
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                {
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                }
                else if (child.Type == JavascriptTokenTypes.VAR_DECL)
                {
                    JavascriptAST grandChild = child.getFirstChild();
                    while (grandChild != null)
                    {
                        if (grandChild.Type == JavascriptTokenTypes.IDENT)
                        {
                            graph.LocalName = grandChild.getText();
                        }
                        else if (grandChild.Type == JavascriptTokenTypes.TYPE_REF)
                        {
                            graph.CatchExceptionType = (TypeRef)((JavascriptTypeRef)grandChild).GetGraph(graph);
                        }
                        grandChild = grandChild.getNextSibling();
                    }
                    // Registration happens once per declaration child, after the inner walk, so
                    // the name from the last IDENT seen is used; it runs even when no IDENT was
                    // found.
                    AddDefinition(graph, graph.LocalName);
                }
                child = child.getNextSibling();
            }
            return graph;
        }
    }
}

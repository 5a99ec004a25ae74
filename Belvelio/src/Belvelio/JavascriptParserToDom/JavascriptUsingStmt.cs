/*
 * Builds a UsingStmt graph node inside one block scope, so declared names fall in the using's
 * scope. The body comes from the block child, and the resource list child supplies either a target
 * expression or a variable declaration. The target is recorded as a root expression after the
 * scope closes.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptUsingStmt : JavascriptStatement, IUsingStmt
    {
        public JavascriptUsingStmt(BaseAST tok) : base(tok) { }
       
        public override IGraph GetGraph(CSharpGraph father)
        {
            UsingStmt graph = new UsingStmt();
            return GetGraph(graph, father);
        }

        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
        {
            // Unscanned nodes return null before the scope opens, so no scope is left open on that
            // path.
            if (this._needScan == false)
                return null;
            this.OpenBlockScope();
            base.GetGraph(graph, father);
            JavascriptAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                {
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                }
                else if (child.Type == JavascriptTokenTypes.VAR_LIST)
                {
                    JavascriptAST grandChild = child.getFirstChild();
                    while(grandChild != null)
                    {
                        // Each entry in the list overwrites the previous one of its kind, so with
                        // several entries the last expression and the last declaration are kept.
                        if (grandChild is JavascriptExpression)
                            graph.Target = JavascriptExpression.Parse((JavascriptExpression)grandChild, graph);
                        else
                            graph.Declaration = (VariableDeclStmt)((JavascriptVariableDeclStmt)grandChild).GetGraph(graph);
                        grandChild = grandChild.getNextSibling();
                    }
                }
                child = child.getNextSibling();
            }
            this.CloseScope();
            AddRootExpression(graph.Target, graph.GetType(), "Target");
            return graph;
        }
    }
}

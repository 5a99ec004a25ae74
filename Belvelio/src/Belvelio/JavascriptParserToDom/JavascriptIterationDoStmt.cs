/*
 * Builds an IterationStmt graph node of Do kind inside one block scope. The first child is the
 * body: either a block, or a single expression wrapped as a statement. Its next sibling is the
 * test expression, which is recorded as a root expression once the scope closes.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptIterationDoStmt : JavascriptStatement, IIterationStmt
    {
        public JavascriptIterationDoStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            this.OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = Belvelio.Dom.IterationType.Do;
            JavascriptAST child = this.getFirstChild();
            // Children are read by position rather than in a loop: body first and test second,
            // matching the order of a do loop.
            if (child != null)
            {
                //Body
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                else
                    if (child.Type == JavascriptTokenTypes.EXPR)
                    {
                        ExprStmt statement = new ExprStmt();
                        JavascriptExprStmt jstatement = new JavascriptExprStmt(child._tok);
                        jstatement.GetGraph(statement, graph);
                        graph.Statements.Add(statement);
                    }
            }
            //Test
            child = child.getNextSibling();
            // The test is parsed through a new JavascriptExpression built on the child's token
            // rather than through the child itself.
            if (child != null && child.Type == JavascriptTokenTypes.EXPR)
                graph.Test = JavascriptExpression.Parse(new JavascriptExpression(child._tok), graph);

            this.CloseScope();
            AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }
}

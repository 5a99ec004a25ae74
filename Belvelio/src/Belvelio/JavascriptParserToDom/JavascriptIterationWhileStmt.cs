/*
 * Builds an IterationStmt graph node of While kind inside one block scope. The first child is the
 * test expression. Its next sibling is the body: either a block, or a single expression wrapped as
 * a statement.
 */
using System;
using Belvelio.Dom;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
    public class JavascriptIterationWhileStmt : JavascriptStatement, IIterationStmt
    {
        public JavascriptIterationWhileStmt(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            this.OpenBlockScope();
            base.GetGraph(graph, father);

            graph.IterationType = Belvelio.Dom.IterationType.While;
            JavascriptAST child = this.getFirstChild();

            // The test is read only when the first child is an expression; any other first child
            // leaves Test unset but still takes the test's position.
            if (child != null && child.Type == JavascriptTokenTypes.EXPR)
                graph.Test = JavascriptExpression.Parse(new JavascriptExpression(child._tok), graph);

            child = child.getNextSibling();
            if (child != null)
            {
                if (child.Type == JavascriptTokenTypes.OPEN_BLOCK)
                    ((JavascriptStatements)child).GetGraph(graph.Statements, graph);
                else
                {
                    if (child.Type == JavascriptTokenTypes.EXPR)
                    {
                        ExprStmt statement = new ExprStmt();
                        JavascriptExprStmt jstatement = new JavascriptExprStmt(child._tok);
                        jstatement.GetGraph(statement, graph);
                        graph.Statements.Add(statement);
                    }
                }
            }
            this.CloseScope();
            // Test is recorded as a root expression after the scope closes, under its property
            // name.
            AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }
}

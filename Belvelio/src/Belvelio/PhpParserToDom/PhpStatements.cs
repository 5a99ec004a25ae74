/*
 * Builds a StatementCollection from a statements node's children, in order. Constant declarations
 * use their own GetGraph, nested statement lists are flattened into the same collection, and
 * statements go through ParseStatement. Expressions and any other node are wrapped in a
 * PhpExprStmt over the same token. Null results are dropped rather than added.
 */
using Belvelio.Dom;

namespace Belvelio.PhpParserToDom
{
    public class PhpStatements : PhpAST, ParserToDom.IStatements
    {

        public PhpStatements(antlr.BaseAST tok)
          : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            StatementCollection graph = new StatementCollection();
            return this.GetGraph(graph, father);
        }

        public StatementCollection GetGraph(StatementCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PhpAST n = this.getFirstChild();

            while (n != null)
            {

                if (n is PhpConstantDeclStmt)
                {

                    // The collection itself is passed as the father of the constant declaration.
                    ConstantDeclStmt constantDeclStmt = (ConstantDeclStmt)((PhpConstantDeclStmt)n).GetGraph(graph);
                    graph.Add(constantDeclStmt);
                }
                else if (n is PhpStatements)
                {
                    ((PhpStatements)n).GetGraph(graph, father);
                }
                else if (n is PhpStatement)
                {
                    Statement stmt = PhpStatement.ParseStatement((PhpStatement)n, graph);

                    if (stmt != null)
                    {
                        graph.Add(stmt);
                    }

                }
                else if (n is PhpExpression)
                {
                    // An expression found directly in a statement list becomes an expression
                    // statement because it is rewrapped as a PhpExprStmt over the same token.
                    Statement phpExprStmt = PhpStatement.ParseStatement(new PhpExprStmt(n._tok), graph);
                    if (phpExprStmt != null)
                    {
                        graph.Add(phpExprStmt);
                    }

                }
                else
                {
                    Statement phpExprStmt = PhpStatement.ParseStatement(new PhpExprStmt(n._tok), graph);
                   
                    if (phpExprStmt != null)
                    {
                        graph.Add(phpExprStmt);
                    }
                }

                n = n.getNextSibling();
            }

            return graph;
        }


    }
}

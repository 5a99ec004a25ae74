/*
 * Flattens a statement-list node into one StatementCollection. Nested lists append into the same
 * collection in place. Statements, field nodes and expressions each become one Statement through
 * ApexStatement.ParseStatement, and children of any other kind are skipped.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    /// <summary>
    /// A statement list (SLIST): converts each child into a statement of a StatementCollection.
    /// </summary>
    public class ApexStatements : ApexAST, IStatements
    {
        public ApexStatements(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            StatementCollection graph = new StatementCollection();
            return GetGraph(graph, father);
        }

        public StatementCollection GetGraph(StatementCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                Statement stmt = null;
                // A nested list writes straight into this collection, so its statements sit flat
                // between their neighbours. stmt stays null, so nothing is added a second time.
                if (child is ApexStatements)
                {
                    ((ApexStatements)child).GetGraph(graph, father);
                }
                else if (child is ApexStatement)
                {
                    stmt = ApexStatement.ParseStatement((ApexStatement)child, graph);
                }
                else if (child is ApexFieldNode)
                {
                    // The factory makes a field of every non-final VARIABLE_DEF; inside a body it is
                    // a local variable declaration.
                    stmt = ApexStatement.ParseStatement(new ApexVariableDeclStmt(child._tok), graph);
                }
                else if (child is ApexExpression)
                {
                    // The expression is wrapped in a new ApexExprStmt made from the child's token,
                    // so ParseStatement receives a statement node.
                    stmt = ApexStatement.ParseStatement(new ApexExprStmt(child._tok), graph);
                }
                // A null stmt adds nothing. That happens for unmatched child kinds or when
                // ParseStatement returns null.
                if (stmt != null)
                {
                    graph.Add(stmt);
                }
            }
            return graph;
        }
    }
}

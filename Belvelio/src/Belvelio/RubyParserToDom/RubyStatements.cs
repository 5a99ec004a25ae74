using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
    /// <summary>
    /// Converts a statement-list node into a StatementCollection by walking its children in order:
    /// statements through RubyStatement.ParseStatement, nested lists in place, bare expressions as
    /// expression statements; comments add nothing.
    /// </summary>
    public class RubyStatements : RubyAST, IStatements
    {
        public RubyStatements(antlr.BaseAST tok)
            : base(tok)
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
            for (RubyAST n = getFirstChild(); n != null; n = n.getNextSibling())
                Add(n, graph, father);
            return graph;
        }

        /// <summary>Adds one child of a statement list to graph.</summary>
        internal static void Add(RubyAST n, StatementCollection graph, CSharpGraph father)
        {
            Statement stmt = null;
            if (n is RubyCommentNode)
                return;
            if (n is RubyStatements)
                ((RubyStatements)n).GetGraph(graph, father);
            else if (n is RubyStatement)
                stmt = RubyStatement.ParseStatement((RubyStatement)n, graph);
            else if (n is RubyExpression)
                stmt = RubyStatement.ParseStatement(new RubyExprStmt(n._tok), graph);
            if (stmt != null)
                graph.Add(stmt);
        }
    }
}

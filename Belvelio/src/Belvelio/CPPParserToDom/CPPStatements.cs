using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// A statement list (SLIST): converts each child into a statement of a StatementCollection.
    /// </summary>
    public class CPPStatements : CPPAST, IStatements
    {
        public CPPStatements(antlr.BaseAST tok) : base(tok)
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
            for (CPPAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                Statement stmt = null;
                if (child is CPPStatements)
                {
                    ((CPPStatements)child).GetGraph(graph, father);
                }
                else if (child is CPPStatement)
                {
                    stmt = CPPStatement.ParseStatement((CPPStatement)child, graph);
                }
                // Inside a body an expression is an expression statement and a variable definition
                // (a field node for the factory) a local declaration.
                else if (child.Type == CppTokenTypes.EXPR || child.Type == CppTokenTypes.FOR_CONDITION)
                {
                    stmt = CPPStatement.ParseStatement(new CPPExprStmt(child._tok), graph);
                }
                else if (child.Type == CppTokenTypes.VARIABLE_DEF)
                {
                    stmt = CPPStatement.ParseStatement(new CPPVariableDeclStmt(child._tok), graph);
                }
                if (stmt != null)
                {
                    graph.Add(stmt);
                }
            }
            return graph;
        }
    }
}

using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlArgs : PLSqlAST, IArgs
    {
        public PLSqlArgs(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Args");
        }

        /// <summary>
        /// Each EXPR child is wrapped in a new argument node and added in order; other child
        /// types are skipped.
        /// </summary>
        public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == PLSqlTokenTypes.EXPR)
                    graph.Add((Param)new PLSqlArg(t._tok).GetGraph(graph));
            }
            return graph;
        }

    }
}

using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlDeclArgs : PLSqlAST, IDeclArgs
    {
        public PLSqlDeclArgs(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
        }

        /// <summary>
        /// Only PARAMETER_DEF children become parameter declarations. Other children, such as
        /// separators, are skipped, and their order is kept.
        /// </summary>
        public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == PLSqlTokenTypes.PARAMETER_DEF)
                    graph.Add((ParamDecl)((PLSqlDeclArg)t).GetGraph(graph));
            }
            return graph;
        }

    }
}

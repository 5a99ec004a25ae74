/*
 * Converts a using node into an Import whose Namespace comes from its first child.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlUsingNode : PLSqlAST, IUsingNode
    {
        public PLSqlUsingNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Import import = new Import();
            return GetGraph(import, father);
        }

        /// <summary>
        /// A qualified name loses its last dotted part, so 'a.b.C' gives 'a.b'; a name with no dot,
        /// or whose only dot is at index 0, is kept whole. A plain IDENT is used as is, and any
        /// other or missing child leaves Namespace unset.
        /// </summary>
        public Import GetGraph(Import graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tmp = getFirstChild();
            if (tmp != null)
            {
                if (tmp.Type == PLSqlTokenTypes.QUAL_IDENT)
                {
                    string ns = PLSqlQualIdent.GetFullName((PLSqlQualIdent)tmp);
                    int dotIndex = ns.LastIndexOf('.');
                    if (dotIndex > 0)
                        ns = ns.Substring(0, dotIndex);
                    graph.Namespace = ns;
                }
                else
                {
                    if (tmp.Type == PLSqlTokenTypes.IDENT)
                    {
                        graph.Namespace = PLSqlIdent.GetName((PLSqlIdent)tmp);
                    }
                }
            }
            return graph;
        }
    }
}

/*
 * Turns a namespace node of the PL/SQL tree into a NamespaceDecl named from its IDENT or
 * QUAL_IDENT child.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;

namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlNamespaceNode : PLSqlAST, INamespaceNode
    {
        public PLSqlNamespaceNode(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// All children are scanned, so with several name children the last one wins; with none,
        /// the name stays as the new declaration left it.
        /// </summary>
        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PLSqlAST type = getFirstChild(); type != null; type = type.getNextSibling())
            {
                if (type.Type == PLSqlTokenTypes.QUAL_IDENT)
                {
                    graph.Name = PLSqlQualIdent.GetFullName((PLSqlQualIdent)type);
                }
                else if (type.Type == PLSqlTokenTypes.IDENT)
                {
                    graph.Name = PLSqlIdent.GetName((PLSqlIdent)type);
                }
            }
            return graph;
        }
    }
}

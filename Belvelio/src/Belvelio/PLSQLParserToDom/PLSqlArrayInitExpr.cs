using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlArrayInitExpr : PLSqlPrimaryExpression, IArrayInitExpr
    {
        public PLSqlArrayInitExpr(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ArrayInitializer graph = new ArrayInitializer();
            return GetGraph(graph, father);
        }
        /// <summary>
        /// Base setup runs before any initial values are added. When the first child is an EXPR
        /// (isMulti), only the first group is read; otherwise each EXPR child adds its own run.
        /// </summary>
        public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father)
        {
            PLSqlAST temp = getFirstChild();
            base.GetGraph(graph, father);
            bool isMulti = temp != null && temp.Type == PLSqlTokenTypes.EXPR;

            for (; temp != null; temp = temp.getNextSibling())
            {
                PLSqlAST AstNode = temp;
                if (AstNode == null || AstNode.Type != PLSqlTokenTypes.EXPR)
                    continue;
                // Reads from the EXPR child through the later siblings, stopping at the next
                // EXPR child unless isMulti, so values that follow it are added as well.
                for (; AstNode != null; AstNode = AstNode.getNextSibling())
                {
                    if (!isMulti && AstNode != temp && AstNode.Type == PLSqlTokenTypes.EXPR)
                        break;
                    if (AstNode is PLSqlExpression)
                    {
                        graph.InitialValues.Add(PLSqlExpression.Parse((PLSqlExpression)AstNode, graph));
                    }
                }

                if (isMulti)
                    break;
            }
            return graph;
        }
    }
}

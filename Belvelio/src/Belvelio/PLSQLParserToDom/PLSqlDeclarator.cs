/*
 * Builds one Declarator from a run of sibling tokens and adds it to a DeclaratorCollection. The
 * name comes from the IDENT or DOT tokens, and the initializer comes from an ASSIGN token's first
 * child. The initializer is registered as a root expression. When no initializer is produced, a
 * NullLiteral is used instead. Finally the declarator's name is added as a definition, and the
 * declarator is appended to the collection.
 */
using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlDeclarator : PLSqlAST, IDeclarator
    {
        public PLSqlDeclarator(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
        }

        /// <summary>
        /// Scans this node and all later siblings, not its children. The last name token (IDENT
        /// or DOT) and the last initializer (ASSIGN) win.
        /// </summary>
        public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            Declarator dec = new Declarator();
            // The parent is set before parsing, so expressions parsed with the collection as their
            // parent sit under a declarator that is already linked.
            dec._father = graph;
            for (PLSqlAST t = this; t != null; t = t.getNextSibling())
            {
                if (t.Type == PLSqlTokenTypes.IDENT || t.Type == PLSqlTokenTypes.DOT)
                {
                    dec.Name = t.getText();
                }
                else if (PLSqlTokenTypes.ASSIGN == t.Type)
                {

                    PLSqlAST pre = t.getFirstChild();
                    if (pre!=null)
                    {
                        // An ARRAY_INIT first child is parsed as an array initializer built from the
                        // whole ASSIGN node.
                        if (PLSqlTokenTypes.ARRAY_INIT == pre.Type)
                        {
                            dec.InitExpression = PLSqlExpression.Parse(new PLSqlArrayInitExpr(t._tok), graph);
                            dec.InitExpression._father = dec;
                        }
                        else if (PLSqlTokenTypes.EXPR == pre.Type)
                        {
                            // If parsing the EXPR throws, the exception is swallowed.
                            // InitExpression then keeps its earlier value, which may be null and
                            // later becomes a NullLiteral.
                            try
                            {
                                dec.InitExpression = PLSqlExpression.Parse(new PLSqlExpression(pre._tok), graph);
                                dec.InitExpression._father = dec;
                            }
                            catch (Exception e)
                            {
                                e.ToString();
                            }
                        }
                        // This runs for any first child that is not a built-in type or an
                        // object-creation node, including kinds that set no initializer on this
                        // pass.
                        if (!(pre is PLSqlBuiltInType) && !(pre is PLSqlObjectCreateExpr))
                        {
                            AddRootExpression(dec.InitExpression, dec.GetType(), "InitExpression");
                        }
                    }
                }
            }
            // A declarator with no usable initializer, such as a name token alone, always ends up
            // with a NullLiteral, so InitExpression is never null after this point.
            if (dec.InitExpression==null)
            {
                NullLiteral nil = new NullLiteral();
                dec.InitExpression = nil;
                dec.InitExpression._father = dec;
            }

            // Name stays unset when no IDENT or DOT token was seen.
            AddDefinition(dec, dec.Name, null);
            graph.Add(dec);
            return graph;
        }
    }
}

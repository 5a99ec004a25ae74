/*
 * Converts an indexer subtree into an IndexerRef and also reads array size expressions.
 * ParseIndexerExpr builds the target and the index list from the node's children. After that it
 * special-cases "Session" lookups: a single string-literal index renames the target's definition
 * so that each key gets a distinct name. ParseIndexerSizes parses only the first child and puts it
 * at the front of a collection the caller supplies.
 */
using System;
using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PLSQLParserToDom
{
    public class PLSqlIndexerExpr : PLSqlPrimaryFollowExpression, IIndexerExpr
    {
        public PLSqlIndexerExpr(BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Builds an indexer reference from this node's children; the last IDENT, METHOD_CALL or
        /// DOT child wins as the target, and every EXPR child adds one index in order.
        /// </summary>
        public IndexerRef ParseIndexerExpr(Expression targ)
        {
            IndexerRef indexer = null;

            indexer = new IndexerRef();

            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == PLSqlTokenTypes.IDENT)
                {
                    // IDENT and METHOD_CALL children are cast to PLSqlExpression, while EXPR
                    // children are wrapped in a new PLSqlExpression made from their token.
                    indexer.Target = PLSqlExpression.Parse((PLSqlExpression)t, indexer);
                }
                else if (t.Type == PLSqlTokenTypes.METHOD_CALL)
                {
                    indexer.Target = PLSqlExpression.Parse((PLSqlExpression)t, indexer);
                }
                else if (t.Type == PLSqlTokenTypes.EXPR)
                {
                    indexer.Indices.Add(PLSqlExpression.Parse(new PLSqlExpression(t._tok), indexer));
                }
                else if (t.Type == PLSqlTokenTypes.DOT)
                {
                    indexer.Target = PLSqlExpression.Parse((PLSqlExpression)t, indexer);
                    // Only a DOT target gets its parent set to the caller's target expression;
                    // the other target kinds keep the parent given by Parse.
                    indexer._father = targ;
                }

            }



            // This applies when the target is an UnknownReference and there is exactly one index
            // that is a string literal.
            if ((indexer.Target != null && indexer.Target is UnknownReference) && indexer.Indices != null) // Session["pageName"]
            {
                if (indexer.Indices.Count == 1 && indexer.Indices[0] is StringLiteral)
                {
                    StringLiteral sp = indexer.Indices[0] as StringLiteral;
                    UnknownReference Target = indexer.Target as UnknownReference;

                    if (Target.VariableName == "Session")
                    {
                        IDefinition definition = Target.Definition;
                        // Double quotes are stripped from the literal. For example,
                        // Session["pageName"] renames the definition to Session_pageName.
                        definition.Name = Target.VariableName + "_" + sp.Text.Replace("\"", "");
                    }


                }
            }

            // This is the same renaming for a MemberAccess target, but the test here is on the
            // definition's name rather than on a variable name.
            if (indexer.Target != null && (indexer.Target is MemberAccess)
                && indexer.Indices != null && indexer.Indices.Count == 1 &&
                indexer.Indices[0] is StringLiteral)
            {

                StringLiteral sp = indexer.Indices[0] as StringLiteral;
                MemberAccess targetM = indexer.Target as MemberAccess;
                if (targetM.Definition.Name == "Session")
                {
                    IDefinition definition = targetM.Definition;
                    definition.Name = definition.Name + "_" + sp.Text.Replace("\"", "" );
                }
            }
            return indexer;
        }
        /// <summary>
        /// Only the first child is read, and only when it is an expression. A null parse result
        /// adds nothing.
        /// </summary>
        public void ParseIndexerSizes(ExpressionCollection col)
        {
            PLSqlAST t = getFirstChild();
            if (t is PLSqlExpression)
            {
                Expression pre = PLSqlExpression.Parse((PLSqlExpression)t, col);
                if (pre != null)
                {
                    // Inserting at index 0 means that calls made on successive nodes leave the
                    // collection in reverse call order.
                    col.Insert(0, pre);
                }
            }
        }
    }
}

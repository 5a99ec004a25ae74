/*
 * Converts indexer nodes into IndexerRef graphs and parses array size lists. ParseIndexerExpr
 * takes the target from identifier, invocation, cast, nested-index or qualified-name children and
 * collects each EXPRESSION child as an index. When a single string-literal index is applied to a
 * reference or member named Session, the key is folded into the referenced definition's name.
 * ParseIndexerSizes reads only the first child and prepends it to a caller-supplied expression
 * collection.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
    using antlr;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using GARVILIO.CSharp.SymbolTable;
    using Belvelio.Dom;
    using Belvelio.Dom.Compactors;
    using Belvelio.ParserToDom;
    using QWhale.Language.Xml;

    /// <summary>
    /// Parser for indexer expressions, including array usage.
    /// </summary>
    public class ApexIndexerExpr : ApexPrimaryFollowExpression, IIndexerExpr
    {
        public ApexIndexerExpr(BaseAST tok) : base(tok) { }

        /// <summary>
        /// Parses the indexer expression.
        /// </summary>
        public IndexerRef ParseIndexerExpr( Expression targ )
        {
            IndexerRef ret = null;
            
            {
                ret = new IndexerRef();

                // IDENT, INVOKE, TYPECAST, INDEX_OP and QUAL_IDENT children each overwrite Target, so the last
                // matching child wins; only EXPRESSION children add indices.
                for (ApexAST c=getFirstChild(); c != null; c=c.getNextSibling())
                {
                    if ( c.Type == ApexLexer.IDENT )
                    {
                        ret.Target = ApexExpression.Parse( ( ApexExpression )c, ret );
                    }
                    else
                    if ( c.Type == ApexLexer.INVOKE )
                    {
                        ret.Target = ApexExpression.Parse( ( (ApexExpression)c ), ret );
                    }
                    else
                    if (c.Type == ApexLexer.TYPECAST)
                        {
                            ret.Target = ApexExpression.Parse( ( (ApexExpression)c ), ret );
                    }
                    else
                    if ( c.Type == ApexLexer.INDEX_OP )
                    {
                        ret.Target = ApexExpression.Parse( ( (ApexExpression)c ), ret );
                    }
                    else
                    if (c.Type == ApexLexer.EXPRESSION)
                    {
                        // Indices are added in child order, each rewrapped as a new ApexExpression
                        // from its token before parsing.
                        ret.Indices.Add( ApexExpression.Parse( new ApexExpression(c._tok), ret ) );
                    }
                    else
                    if (c.Type == ApexTokenTypes.QUAL_IDENT)
                    {
                        ret.Target = ApexExpression.Parse( ( ApexExpression )c, ret );
                        // Only the QUAL_IDENT target links the indexer back to the caller's
                        // expression.
                        ret._father = targ;
                    }
                }
            }

            // For an unresolved reference, Session["cart"] renames the definition to Session_cart.
            // Replace strips every double quote from the literal text, and only a list of exactly
            // one string-literal index qualifies.
            if( ret.Target is UnknownReference &&
                ret.Indices != null &&
                ret.Indices.Count == 1 &&
                ret.Indices[0] is StringLiteral
                )
            {
                StringLiteral skey = ret.Indices[0] as StringLiteral;
                UnknownReference uknVar = ret.Target as UnknownReference;

                if (uknVar.VariableName == "Session")
                {
                    uknVar.Definition.Name += "_" + skey.Text.Replace("\"","");
                }
            }
            // The same renaming applies when the target is a member access whose definition is
            // named Session, so key "id" turns that name into Session_id.
            if (ret.Target != null &&
                ret.Target is MemberAccess &&
                ret.Indices != null &&
                ret.Indices.Count == 1 &&
                ret.Indices[0] is StringLiteral
                )
            {
                StringLiteral skey = ret.Indices[0] as StringLiteral;
                MemberAccess mem = ret.Target as MemberAccess;
                if (mem.Definition.Name == "Session")
                {
                    mem.Definition.Name += "_" + skey.Text.Replace("\"", "");
                }
            }
            return ret;
        }

        /// <summary>
        /// Only the first child is read, and a non-null parse result is inserted at index 0, so
        /// successive calls for sizes 3 then 5 leave the collection as (5, 3). A first child that
        /// is not an ApexExpression, or a null parse, leaves the collection unchanged.
        /// </summary>
        public void ParseIndexerSizes(Belvelio.Dom.ExpressionCollection col) 
        {
            ApexAST c=getFirstChild();

            if ( c is ApexExpression )
            {
                Expression exp = ApexExpression.Parse( (ApexExpression)c, col );

                if ( exp != null )
                {
                    col.Insert( 0, exp );
                }
            }
        }
    }
}

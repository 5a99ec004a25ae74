/*
 * Builds IndexerRef graphs from an index node. The target comes from an identifier, call, cast,
 * nested index or member-access child, and the indices come from EXPR children. When the target is
 * named Session and has a single string-literal index, the string is folded into the definition
 * name, so each session key becomes its own symbol. ParseIndexerSizes reads only the first child
 * as a size expression and puts it at the front of a collection.
 */
using System;
using Belvelio.Dom;
using Belvelio.WebParserToDom;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCIndexerExpr:ObjectiveCPrimaryFollowExpression, Belvelio.ParserToDom.IIndexerExpr
	{
		public ObjectiveCIndexerExpr(antlr.BaseAST tok): base(tok)
		{
		}

        /// <summary>
        /// Each matching child overwrites Target, so the last such child wins; only EXPR
        /// children add indices, in source order.
        /// </summary>
        public Belvelio.Dom.IndexerRef ParseIndexerExpr(Belvelio.Dom.Expression targ)
        {
            Belvelio.Dom.IndexerRef indexerRef = null;            
            
            indexerRef = new Belvelio.Dom.IndexerRef();
            for (ObjectiveCAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == ObjectiveCTokenTypes.IDENT)
                {
                    indexerRef.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)child, indexerRef);
                }
                else if (child.Type == ObjectiveCTokenTypes.METHOD_CALL)
                {
                    indexerRef.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)child, indexerRef);
                }
                else if (child.Type == ObjectiveCTokenTypes.TYPE_CAST)
                {
                    indexerRef.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)child, indexerRef);
                }
                else if (child.Type == ObjectiveCTokenTypes.INDEX_OP)
                {
                    indexerRef.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)child, indexerRef);
                }
                else if (child.Type == ObjectiveCTokenTypes.EXPR)
                {
                    // EXPR children are rewrapped as plain expressions before parsing, while the
                    // other branches cast the child node itself.
                    indexerRef.Indices.Add(ObjectiveCExpression.Parse(new ObjectiveCExpression(child._tok), indexerRef));
                }
                else if (child.Type == ObjectiveCTokenTypes.DOT)
                {
                    indexerRef.Target = ObjectiveCExpression.Parse((ObjectiveCExpression)child, indexerRef);
                    // Only the DOT branch ties the indexer to the incoming target.
                    indexerRef._father = targ;
                }
            }

            // For Session["user"], the literal text "\"user\"" loses its quotes and "_user" is
            // appended to the definition's name.
            if (indexerRef.Target != null)
            {
                //Split Session(SessionVariableName) variables
				if(indexerRef.Target is UnknownReference && 
					indexerRef.Indices != null && indexerRef.Indices.Count==1 &&
					indexerRef.Indices[0] is StringLiteral)
				{
					StringLiteral strVal = indexerRef.Indices[0] as StringLiteral;
					UnknownReference genRef = indexerRef.Target as UnknownReference;					
					if(genRef.VariableName == "Session")
					{
						// Replace strips every double quote in the literal, including any inside
						// the key.
						genRef.Definition.Name += "_" + strVal.Text.Replace("\"","");
					}
				}
				else if(indexerRef.Target!=null && indexerRef.Target is MemberAccess && 
					indexerRef.Indices != null && indexerRef.Indices.Count==1 &&
					indexerRef.Indices[0] is StringLiteral)
				{
					StringLiteral strVal = indexerRef.Indices[0] as StringLiteral;
					MemberAccess memberAcc = indexerRef.Target as MemberAccess;					
					if(memberAcc.Definition.Name == "Session")
					{
						memberAcc.Definition.Name += "_" + strVal.Text.Replace("\"","");
					}
				}
            }

            return indexerRef;
        }
		
        /// <summary>
        /// Only the first child is read; if it is not an expression or parses to null, col is left
        /// unchanged, and inserting at 0 puts sizes from repeated calls in reverse call order.
        /// </summary>
        public void ParseIndexerSizes(Belvelio.Dom.ExpressionCollection col)
        {
            ObjectiveCAST indices = getFirstChild();
			if (indices is ObjectiveCExpression)
            {
                Belvelio.Dom.Expression index = ObjectiveCExpression.Parse((ObjectiveCExpression)indices, col);  
                if (index != null)
                {
                    col.Insert(0, index);
                }
            }
        }
	}
}

/*
 * Builds indexer references from indexer parse nodes. ParseIndexerExpr wraps an already parsed
 * target in an IndexerRef with at most one index, taken from the node's second child.
 * ParseIndexerSizes puts the first child's expression at the front of a size list.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using System;

namespace Belvelio.PhpParserToDom
{
	public class PhpIndexerExpr: PhpPrimaryFollowExpression, IIndexerExpr
	{
		public PhpIndexerExpr(antlr.BaseAST tok): base(tok)
		{
		}
		
		public IndexerRef ParseIndexerExpr(Expression targ)
		{
			IndexerRef graph = new IndexerRef();
			PhpAST child = getFirstChild();
			graph.Target = targ;
			child = child.getNextSibling();
			Expression e = null;
			if (child != null)
			{
				e = PhpExpression.Parse((PhpExpression)child, graph);
				e._father	 = graph;
				graph.Indices.Add(e);
				((ExpressionCollection)graph.Indices)._father = graph;
			}

			// When the index is a string literal and the reference has a definition whose name
			// starts with neither '_' nor 'HTTP_', the definition is renamed by appending an
			// underscore and the literal's value, e.g. cfg with value host becomes cfg_host.
			if (e != null && e is StringLiteral && 
			    graph != null && graph.Definition != null &&
			    ((StringLiteral)e).Value != null && 
			    !graph.Definition.Name.StartsWith("_") && !graph.Definition.Name.StartsWith("HTTP_"))
			{
				IDefinition def = graph.Definition;
				def.Name = def.Name + "_" + ((StringLiteral)e).Value;
			}
			
			return graph;
		}
		
		public void ParseIndexerSizes(ExpressionCollection col)
		{
			PhpAST child = getFirstChild();
			if (child is PhpExpression)
			{
				Expression e = PhpExpression.Parse((PhpExpression)child, col);
				if(e != null)
					col.Insert(0, e);
			}
		}
	}

}

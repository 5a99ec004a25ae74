/*
 * Turns a using directive into an Import graph. With two qualified-name children, the first
 * becomes the alias and the second the namespace. With only one, it becomes the namespace and the
 * alias is left unset. If the first child is not a qualified name, neither field is set.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSUsingNode : CSAST, IUsingNode
	{
		private const int QualNameTokenType = 4;

		public CSUsingNode(antlr.BaseAST tok)
			: base(tok)
		{

		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Import graph = new Import();
			return (IGraph) this.GetGraph(graph, father);
		}

		public Import GetGraph(Import graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CSAST t1 = getFirstChild();

			if (t1 != null &&  t1.Type == QualNameTokenType)
			{
				CSAST t2 = t1.getNextSibling();

				// For example, children with texts "IO" and "System.IO" give Alias "IO" and
				// Namespace "System.IO".
				if (t2 != null && t2.Type == QualNameTokenType)
				{
					graph.Namespace = t2.getText();
					graph.Alias = t1.getText();
				}
				else
				{
					graph.Namespace = t1.getText();
				}	
			}
			
			return graph;
		}
	}
}

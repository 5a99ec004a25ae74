/*
 * Builds a namespace graph from a namespace node. The name comes from the qualified-name child,
 * and the nested types are parsed into the namespace's Types collection with the namespace as
 * father. All of this happens inside the namespace's own scope, and the namespace is registered
 * after its children are read.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSNamespaceNode : CSAST, INamespaceNode
	{
		private const int QualNameTokenType = 4;
		private const int TypesTokenType = 65;

		public CSNamespaceNode(antlr.BaseAST tok)
			: base(tok)
		{

		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			NamespaceDecl graph = new NamespaceDecl();
			return (IGraph) this.GetGraph(graph, father);
		}

		public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			this.OpenScope(graph);

			CSAST t = getFirstChild();
			while (t != null)
			{
				// If no qualified-name child exists, the name stays as the base pass left it, and
				// that is the name used by AddDefinition below.
				if (t.Type == QualNameTokenType)
				{
					graph.Name = CSQualIdent.GetFullName((CSQualIdent)t);
				}

				else if (t.Type == TypesTokenType)
				{
						// The existing Types collection is passed in and the result is assigned
						// back, so the types parsed here are placed in this namespace.
						graph.Types = ((CSTypes) t).GetGraph(graph.Types, graph);
				}

				t = t.getNextSibling();
			}

			AddDefinition(graph, graph.Name, graph);

			this.CloseScope();

			return graph;
		}
	}
}

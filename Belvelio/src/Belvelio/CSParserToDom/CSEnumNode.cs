/*
 * Builds the graph for an enum declaration. Its own scope is opened around the shared type walk,
 * its kind is set to Enum after that walk, and it is registered before the scope is closed.
 */
using System;

using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSEnumNode :  CSTypeNode, IEnumNode
	{
        public CSEnumNode(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			EnumDecl graph = new EnumDecl();
			return (IGraph) this.GetGraph(graph, father);
		}

		public EnumDecl GetGraph(EnumDecl graph, CSharpGraph father)
		{
			this.OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Enum;
			
			AddDefinition(graph, graph.Name, graph);

			this.CloseScope();
			return graph;
		}
	}
}

/*
 * Builds an InterfaceDecl in its own scope through the shared type parsing, flags it as an
 * interface and registers it under the name that parsing set.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyInterfaceNode : RubyTypeNode, IInterfaceNode
	{
		public RubyInterfaceNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			InterfaceDecl graph = new InterfaceDecl();
			return GetGraph(graph, father);
		}

		public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Interface;

			AddDefinition(graph, graph.Name, graph);

			CloseScope();

			return graph;
		}
	}
}

/*
 * Builds the graph for an interface declaration. Its scope wraps the shared type walk, so members
 * parse inside it. The kind is set to Interface after the walk, and the interface is registered
 * before the scope closes.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSInterfaceNode :  CSTypeNode, IInterfaceNode
	{
        public CSInterfaceNode(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			InterfaceDecl graph = new InterfaceDecl();
			return (IGraph) this.GetGraph(graph, father);
		}

		public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
		{
			this.OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Interface;

			AddDefinition(graph, graph.Name, graph);

			this.CloseScope();
			return graph;
		}
	}
}

/*
 * Builds the graph for a struct declaration. Its own scope wraps the shared type walk, the kind is
 * set to Struct after the walk, and the struct is registered before the scope closes.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSStructNode :  CSTypeNode, IStructNode
	{
		public CSStructNode(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			StructDecl graph = new StructDecl();
			return (IGraph) this.GetGraph(graph, father);
		}

		public StructDecl GetGraph(StructDecl graph, CSharpGraph father)
		{
			this.OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Struct;
		    
			AddDefinition(graph, graph.Name, graph);

			this.CloseScope();
			return graph;
		}
	}
}

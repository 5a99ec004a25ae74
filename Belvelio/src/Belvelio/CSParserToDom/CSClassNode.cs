/*
 * Builds the graph for a class declaration. The class scope is opened before the shared type walk
 * fills in name, members and base types, so the members are parsed inside the class. The class
 * kind is then set, and the class is registered before its scope is closed.
 */
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.CSParserToDom
{
	public class CSClassNode :  CSTypeNode, IClassNode
	{
		public CSClassNode(antlr.BaseAST tok) : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
			ClassDecl graph = new ClassDecl();
			return (IGraph) this.GetGraph(graph, father);
		}

		public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
		{
			this.OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Class;

			AddDefinition(graph, graph.Name, graph);

			this.CloseScope();
			return graph;
		}
	}
}

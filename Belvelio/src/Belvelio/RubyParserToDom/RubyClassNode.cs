/*
 * Builds a ClassDecl from a Ruby class node. It opens a scope around the shared type parsing so
 * members are defined inside it, then registers the class by name and attaches its class
 * variables.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyClassNode : RubyTypeNode, IClassNode
	{
		public RubyClassNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ClassDecl graph = new ClassDecl();
			return GetGraph(graph, father);
		}

		public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Class;

			AddDefinition(graph, graph.Name, graph);

			AddVarsToOneType(graph, "class");

			CloseScope();

			return graph;
		}
	}
}

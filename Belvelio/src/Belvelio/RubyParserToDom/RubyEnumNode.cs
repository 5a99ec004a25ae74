/*
 * Builds an enum as a ClassDecl flagged with TypeModifiers.Enum, parsing it inside its own scope
 * and registering it by the name the shared parsing set.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyEnumNode : RubyTypeNode, IEnumNode
	{
		public RubyEnumNode(antlr.BaseAST tok)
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

			graph.TypeAttributes = TypeModifiers.Enum;

			AddDefinition(graph, graph.Name, graph);

			CloseScope();

			return graph;
		}
	}
}

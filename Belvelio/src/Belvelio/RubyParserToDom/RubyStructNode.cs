/*
 * Builds a StructDecl flagged TypeModifiers.Struct, opening its scope before the shared type
 * parsing so members are defined inside it, and registering it by name afterwards.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyStructNode : RubyTypeNode, IStructNode
	{
		public RubyStructNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			StructDecl graph = new StructDecl();
			return GetGraph(graph, father);
		}

		public StructDecl GetGraph(StructDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);

			graph.TypeAttributes = TypeModifiers.Struct;

			AddDefinition(graph, graph.Name, graph);

			CloseScope();

			return graph;
		}
	}
}

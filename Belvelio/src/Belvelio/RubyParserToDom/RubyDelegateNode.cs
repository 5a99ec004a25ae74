/*
 * Maps a delegate node to a DelegateDecl using only the shared type parsing; unlike the class and
 * interface builders, it opens no scope and registers no definition.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyDelegateNode : RubyTypeNode, IDelegateNode
	{
		public RubyDelegateNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			DelegateDecl graph = new DelegateDecl();
			return GetGraph(graph, father);
		}

		public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		}
	}
}

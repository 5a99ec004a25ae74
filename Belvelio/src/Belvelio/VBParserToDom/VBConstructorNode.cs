using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.VBParserToDom
{
	/// <summary>
	/// A constructor (Sub New), or the static constructor VBMembers builds: parameters and body as for a method,
	/// named after the enclosing type.
	/// </summary>
	public class VBConstructorNode : VBTypeMemberNode, IMethodNode
	{
		public VBConstructorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstructorDecl graph = new ConstructorDecl();
			return GetGraph(graph, father);
		}

		public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
		{
			// As for methods, the parameters and the body are defined inside the constructor's own scope.
			OpenScope(graph);
			base.GetGraph(graph, father);
			if (curType != null)
				graph.Name = curType.Name;
			for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == VBLexerTokenTypes.DeclArgs)
					((VBDeclArgs)tok).GetGraph(graph.Parameters, graph);
				else if (tok.Type == VBLexerTokenTypes.Statements)
					((VBStatements)tok).GetGraph(graph.Statements, graph);
			}
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}
}

using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// A constructor (CTOR), or the static constructor built over a package's initialisation code:
	/// its parameters and body are defined inside its own scope.
	/// </summary>
	public class PerlConstructorNode : PerlTypeMemberNode, IMethodNode
	{
		public PerlConstructorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstructorDecl graph = new ConstructorDecl();
			return GetGraph(graph, father);
		}

		public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			// A constructor is named after its class; a static initializer has no name of its own.
			if (curType != null)
				graph.Name = curType.Name;
			for (PerlAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == ARGS)
					((PerlDeclArgs)tok).GetGraph(graph.Parameters, graph);
				else if (tok.Type == IDENT)
					graph.Name = tok.getText();
				else if (tok.Type == PerlDefTokenTypes.STATEMENTS)
					((PerlStatements)tok).GetGraph(graph.Statements, graph);
			}
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}
}

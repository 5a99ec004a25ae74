using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PLSQLParserToDom
{
	/// <summary>
	/// A constructor, or the static constructor PLSqlMembers builds over a static initializer: its
	/// parameters and body are defined inside its own scope.
	/// </summary>
	public class PLSqlConstructorNode : PLSqlTypeMemberNode, IMethodNode
	{
		public PLSqlConstructorNode(antlr.BaseAST tok) : base(tok)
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
			for (PLSqlAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == PLSqlTokenTypes.DECL_ARGS)
					((PLSqlDeclArgs)tok).GetGraph(graph.Parameters, graph);
				else if (tok.Type == PLSqlTokenTypes.IDENT)
					graph.Name = tok.getText();
				else if (tok.Type == PLSqlTokenTypes.STATEMENT_LIST)
					((PLSqlStatements)tok).GetGraph(graph.Statements, graph);
			}
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}
}

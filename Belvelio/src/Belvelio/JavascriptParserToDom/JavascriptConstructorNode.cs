using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
	/// <summary>
	/// A constructor (CTOR_DEF), or the static constructor JavascriptMembers builds.
	/// </summary>
	public class JavascriptConstructorNode : JavascriptTypeMemberNode, IMethodNode
	{
		public JavascriptConstructorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstructorDecl tempGraph = new ConstructorDecl();
			return this.GetGraph(tempGraph, father);
		}

		public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
		{
			// As for methods, the parameters and the body are defined inside the constructor's own scope.
			OpenScope(graph);
			base.GetGraph(graph, father);
			// A constructor is named after its class; a static initializer has no name of its own.
			if (curType != null)
				graph.Name = curType.Name;
			for (JavascriptAST temp = getFirstChild(); temp != null; temp = temp.getNextSibling())
			{
				if (temp.Type == JavascriptParserTokenTypes.PARAMETERS)
					((JavascriptDeclArgs)temp).GetGraph(graph.Parameters, graph);
				else if (temp.Type == JavascriptParserTokenTypes.IDENT)
					graph.Name = temp.getText();
				else if (temp.Type == JavascriptParserTokenTypes.SLIST)
					((JavascriptStatements)temp).GetGraph(graph.Statements, graph);
			}
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}
}

/*
 * Builds a NamespaceDecl. It names the namespace from an identifier child and parses the types in
 * its STATEMENTS child into it. It then gathers the remaining statements into a generated file
 * class, non-methods first and methods second, before registering the namespace.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyNamespaceNode : RubyAST, INamespaceNode
	{
		public RubyNamespaceNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			NamespaceDecl ns = new NamespaceDecl();
			return GetGraph(ns, father);
		}

		public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			OpenScope(graph);
				
			RubyAST iterator = getFirstChild();
			while (iterator != null)
			{
				if (iterator.Type == RubyTokenTypes.QUAL_IDENT || iterator.Type == RubyTokenTypes.CONST || iterator.Type == RubyTokenTypes.SCOPE)
				{
					graph.Name = RubyQualIdent.GetFullName((RubyQualIdent)iterator);
				}
				else if (iterator is RubyIdent)
				{
					graph.Name = RubyIdent.GetName((RubyIdent)iterator);
				}
				else if (iterator.Type == RubyTokenTypes.STATEMENTS)
				{
					RubyAST statementsChild = iterator.getFirstChild();
					while (statementsChild != null)
					{
						// statementsChild is passed by ref, so the parser may move it forward past
						// the nodes it consumes before the next sibling step.
						RubyTypes.ParseTypesIntoNamespace(ref statementsChild, graph, true);
						statementsChild = statementsChild.getNextSibling();
					}

					// The name must already be set by an earlier child, since Replace is called on
					// it; a namespace A.B gives a file class named A_B.
					string nameWithUnderscores = graph.Name.Replace(".", "_");
					ClassDecl classGraph = CreateFileClass(graph, nameWithUnderscores);

					// Both passes below rewind to the first statement, so each sees the full list.
					statementsChild = iterator.getFirstChild();
					GetOutOfClassNonMethods(classGraph, statementsChild);

					statementsChild = iterator.getFirstChild();
					GetOutOfClassMethods(classGraph, statementsChild);

					CloseScope();
				}
				iterator = iterator.getNextSibling();
			}
			AddDefinition(graph, graph.Name, graph);

			CloseScope();
			return graph;
		}
	}
}

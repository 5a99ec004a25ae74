/*
 * Turns a constant declaration node into a ConstantDecl: the shared member parsing reads
 * modifiers, then the children supply an optional type and one declarator per identifier.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyConstantNode : RubyTypeMemberNode, IConstantNode
	{
		public RubyConstantNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstantDecl graph = new ConstantDecl();
			return GetGraph(graph, father);
		}

		public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			RubyAST iterator = getFirstChild();
			while (iterator != null)
			{
				if (iterator.Type == RubyTokenTypes.TYPE)
				{
					graph.Type = (TypeRef)((RubyTypeRef)iterator).GetGraph(graph);
				}
				else if (iterator is RubyIdent || iterator is RubyQualIdent)
				{
					RubyDeclarator decl = new RubyDeclarator(iterator._tok);
					decl.GetGraph(graph.Delcarators, graph);
				}
				//go to next node in the chain
				iterator = iterator.getNextSibling();
			}

			// set the type of the declarators
            foreach (Declarator decl in graph.Delcarators)
            {
                // Runs after the whole child scan, so declarators get the type whatever order the
                // TYPE and identifier children come in; unlike fields, there is no fallback type
                // here.
                decl.Definition.Type = graph.Type;
            }

			return graph;
		}
	}
}

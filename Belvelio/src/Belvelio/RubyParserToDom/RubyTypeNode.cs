/*
 * Shared parsing for type declarations. It records the type as curType and lets the member base
 * read modifiers. It then scans the children for the name, the extends and include clauses, and
 * the member statements, finishing with AddClassFields.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public abstract class RubyTypeNode : RubyTypeMemberNode, ITypeNode
	{
		public RubyTypeNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
		{
			// Set before the base call and child parsing, so anything reached from them sees this
			// type as current.
			curType = graph;
			base.GetGraph(graph, father);
			RubyAST iterator = getFirstChild();
			while (iterator != null)
			{
				RubyAST current = iterator;
                // An EXPR wrapper is looked through to its first child, or kept if it has none;
                // the step to the next node still uses current, so the scan stays at this level.
                if (iterator.Type == RubyTokenTypes.EXPR)
                {
                    iterator = current.getFirstChild();
                    if (iterator == null) 
                    {
                        iterator = current;
                    }
                }
				if (iterator is RubyIdent)
				{
					graph.Name = iterator.getText();
				}
				else
                if (iterator is RubyQualIdent)
				{
					graph.Name = RubyQualIdent.GetFullName((RubyQualIdent)iterator);
				}
				else if (iterator.Type == RubyTokenTypes.EXTENDS_CLAUSE)
				{
					((RubyBaseTypes)iterator).GetGraph(graph.BaseTypes, graph);
				} 
				else if (iterator.Type == RubyTokenTypes.INCLUDE_CLAUSE)
				{
					((RubyBaseTypes)iterator).GetGraph(graph.BaseTypes, graph);
				}
				else if (iterator.Type == RubyTokenTypes.STATEMENTS)
				{
					((RubyMembers)iterator).GetGraph(graph.Members, graph);
				}
                iterator = current.getNextSibling();
			}

			AddClassFields(graph);
			return graph;
		}
	}
}

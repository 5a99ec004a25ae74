/*
 * Base for member nodes. GetGraph copies the modifier keywords from any RubyModifierAttributes
 * child into the declaration's Attributes, and ParseModifiers maps each keyword text to a
 * Modifiers flag, combining them with bitwise OR.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public abstract class RubyTypeMemberNode : RubyAST, ITypeMemberNode
	{
		public RubyTypeMemberNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);

			RubyAST iterator = getFirstChild();
			while (iterator != null)
			{
				if (iterator is RubyModifierAttributes)
				{
					// This is an assignment, not an OR, so if several modifier children appear the
					// last one wins.
					graph.Attributes = ParseModifiers((RubyModifierAttributes)iterator);
				}
				iterator = iterator.getNextSibling();
			}
			return graph;
		}

		protected Modifiers ParseModifiers(RubyModifierAttributes tok)
		{
			// A modifier node with no children yields Modifiers.Empty, the same result the loop
			// would give.
			if (tok.getNumberOfChildren() == 0)
			{
				return Modifiers.Empty;
			}

			RubyAST modifierToken = tok.getFirstChild();

			Modifiers modifiers = Modifiers.Empty;
			while (modifierToken != null)
			{
				// Matching is exact and case-sensitive, and unknown texts are skipped. For
				// example, children public, static and final give Public | Static | Sealed.
				if (modifierToken.getText() == "new")
				{
					modifiers = modifiers | Modifiers.New;
				}
				else if (modifierToken.getText() == "public")
				{
					modifiers = modifiers | Modifiers.Public;
				}
				else if (modifierToken.getText() == "protected")
				{
					modifiers = modifiers | Modifiers.Protected;
				}
				else if (modifierToken.getText() == "internal")
				{
					modifiers = modifiers | Modifiers.Internal;
				}
				else if (modifierToken.getText() == "private")
				{
					modifiers = modifiers | Modifiers.Private;
				}
				else if (modifierToken.getText() == "static")
				{
					modifiers = modifiers | Modifiers.Static;
				}
				else if (modifierToken.getText() == "virtual")
				{
					modifiers = modifiers | Modifiers.Virtual;
				}
				else if (modifierToken.getText() == "final")
				{
					modifiers = modifiers | Modifiers.Sealed;
				}
				else if (modifierToken.getText() == "override")
				{
					modifiers = modifiers | Modifiers.Override;
				}
				else if (modifierToken.getText() == "abstract")
				{
					modifiers = modifiers | Modifiers.Abstract;
				}
				else if (modifierToken.getText() == "native")
				{
					// native maps to Extern, just as final maps to Sealed above.
					modifiers = modifiers | Modifiers.Extern;
				}
				modifierToken = modifierToken.getNextSibling();
			}
			return modifiers;
		}
	}
}

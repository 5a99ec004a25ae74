/*
 * Base for member nodes of the C++ tree that turns modifier keyword children into Modifiers flags
 * on a MemberDecl. GetGraph fills the common graph data through the base class, then merges in the
 * flags from each CPPModifierAttributes child, which ParseModifiers maps keyword by keyword.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using antlr;


namespace Belvelio.CPPParserToDom
{
    public abstract class CPPTypeMemberNode : CPPAST, ITypeMemberNode, IAST
    {
        public CPPTypeMemberNode(BaseAST tok)
            : base(tok)
        { }

        public Belvelio.Dom.MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (CPPAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child is CPPModifierAttributes)
                {
                    // OR keeps bits already set on graph.Attributes and merges several modifier
                    // groups; for example, groups holding "static" and "const" give Static |
                    // Readonly.
                    graph.Attributes |= ParseModifiers((CPPModifierAttributes)child);
                }
            }
            return graph;
        }

        protected Modifiers ParseModifiers(CPPModifierAttributes tok)
        {
            // A modifier group with no children yields Modifiers.Empty.
            if (tok.getNumberOfChildren() == 0)
                return Modifiers.Empty;

            CPPAST modifierToken = tok.getFirstChild();
            Modifiers modifiers = Modifiers.Empty;
            while (modifierToken != null)
            {
                // Matches the exact token text, and any keyword not listed adds nothing. "friend"
                // is recorded as Public, "const" as Readonly and an "=" token as Abstract.
                switch (modifierToken.getText())
                {
                    case ("new"): { modifiers |= Modifiers.New; break; }
                    case ("public"): { modifiers |= Modifiers.Public; break; }
                    case ("friend"): { modifiers |= Modifiers.Public; break; }
                    case ("protected"): { modifiers |= Modifiers.Protected; break; }
                    case ("private"): { modifiers |= Modifiers.Private; break; }
                    case ("static"): { modifiers |= Modifiers.Static; break; }
                    case ("virtual"): { modifiers |= Modifiers.Virtual; break; }
                    case ("sealed"): { modifiers |= Modifiers.Sealed; break; }
                    case ("override"): { modifiers |= Modifiers.Override; break; }
                    case ("="): { modifiers |= Modifiers.Abstract; break; }
                    case ("extern"): { modifiers |= Modifiers.Extern; break; }
                    case ("const"): { modifiers |= Modifiers.Readonly; break; }
                    case ("volatile"): { modifiers |= Modifiers.Volatile; break; }
                    case ("explicit"): { modifiers |= Modifiers.Explicit; break; }
                    default: break;
                }
                modifierToken = modifierToken.getNextSibling();
            }

            return modifiers;
        }
    }
}

/*
 * Shared conversion step for members and types. It runs PhpAST.GetGraph, folds every modifier-list
 * child into the member's Modifiers flags, and adds Public when no access level is named and the
 * member is not abstract. ParseModifiers maps each keyword child to one flag, and a later private,
 * protected or internal keyword drops an earlier public. Subclasses call this before reading their
 * own children.
 */
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;



namespace Belvelio.PhpParserToDom
{
    public abstract class PhpTypeMemberNode : PhpAST, ITypeMemberNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpTypeMemberNode( antlr.BaseAST tok )
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public MemberDecl GetGraph( MemberDecl graph, CSharpGraph father )
        {
            base.GetGraph((IGraph) graph, father);

            graph.Attributes = graph.Attributes;

            // Several modifier lists are allowed; each one's flags are merged into what is already
            // set.
            for (PhpAST node = getFirstChild(); node != null; node = node.getNextSibling()) {
                if (node is PhpModifierAttributes) {
                    graph.Attributes |= ParseModifiers((PhpModifierAttributes) node, graph.Attributes);
                }
            }
            // With none of Private, Public, Protected or Abstract set, Public is added, so a
            // member whose only modifier is static ends up Static | Public.
            if ((((graph.Attributes & Modifiers.Private) != Modifiers.Private) &&
                ((graph.Attributes & Modifiers.Public) != Modifiers.Public)) &&
                ((graph.Attributes & Modifiers.Protected) != Modifiers.Protected) &&
                ((graph.Attributes & Modifiers.Abstract) != Modifiers.Abstract))
                graph.Attributes |= Modifiers.Public;

            return graph;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           protected Modifiers ParseModifiers(PhpModifierAttributes tok, Modifiers mods)
        {
            PhpAST cur;

            // A modifier list with no children contributes Empty instead of the mods passed in.
            if (tok.getNumberOfChildren() == 0)
                return Modifiers.Empty;

            // Each child's text is compared with the keywords in turn. The first match sets its
            // flag and moves on; text that matches none, or null text, adds nothing.
            for (cur = tok.getFirstChild(); cur  !=  null; cur = cur.getNextSibling()) {
                string keyword;

                if (((keyword = cur.getText()) != null) &&
                    (keyword == "new")) {
                    mods |= Modifiers.New;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "public")) {
                    mods |= Modifiers.Public;
                    continue;
                } 
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "protected")) {
                    mods |= Modifiers.Protected;
                    // When Public is already set, it is taken off by subtracting 2 from the
                    // integer value. So "public protected" yields Protected alone, while
                    // "protected public" keeps both because public is seen last.
                    mods = (((Modifiers) mods) & Modifiers.Public) == Modifiers.Public ? ((Modifiers) (((int) mods) - 2)) : ((Modifiers) mods);
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "internal")) {
                    mods |= Modifiers.Internal;
                    mods = (((Modifiers) mods) & Modifiers.Public) == Modifiers.Public ? ((Modifiers) (((int) mods) - 2)) : ((Modifiers) mods);
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "private")) {
                        mods |= Modifiers.Private;
                        mods = (((Modifiers) mods) & Modifiers.Public) == Modifiers.Public ? ((Modifiers) (((int) mods) - 2)) : ((Modifiers) mods);
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "static")) {
                    mods |= Modifiers.Static;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "virtual")) {
                    mods |= Modifiers.Virtual;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "final")) {
                    // PHP keywords without a same-named flag are mapped: final to Sealed here, and
                    // native to Extern below.
                    mods |= Modifiers.Sealed;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "override")) {
                    mods |= Modifiers.Override;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "abstract")) {
                    mods |= Modifiers.Abstract;
                    continue;
                }
                if (((keyword = cur.getText()) != null) &&
                    (keyword == "native")) {
                    mods |= Modifiers.Extern;
                }
            }
            return mods;
        }
    }
}

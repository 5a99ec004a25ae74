/*
 * Shared conversion for type members: after the common ApexAST conversion, it fills a MemberDecl's
 * modifier flags and custom attributes from the parse node's children. GetGraph walks the children
 * and hands a modifier-list child to ParseModifiers and an annotations child to
 * ApexCustomAttributes. ParseModifiers returns the combined flags. It also adds any annotations
 * found inside the modifier list directly to the same CustomAttributes collection. ApexTypeNode
 * builds on this for type declarations.
 */
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System.Runtime.CompilerServices;

namespace Belvelio.ApexParserToDom
{
    public abstract class ApexTypeMemberNode : ApexAST, ITypeMemberNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApexTypeMemberNode(BaseAST tok):base(tok)
        {}

        /// <summary>
        /// Returns the same graph it was given, filled in, so callers such as the type nodes pass
        /// in their own declaration and keep working on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Modifier children are matched by class and attributes by ANNOTATIONS; if
                // several modifier children occur, the last one's flags replace the earlier ones.
                if (child is ApexModifierAttributes)
                {
                    graph.Attributes = ParseModifiers((ApexModifierAttributes) child, ref graph);
                }
                else 
                {
                    if (child.Type == ApexLexer.ANNOTATIONS)
                    {
                        ((ApexCustomAttributes)child).GetGraph(graph.CustomAttributes, graph);
                    }
                }
            }
            return graph;
        }

        /// <summary>
        /// Combines modifier keywords into one flags value with OR, so order and repeats do not
        /// matter: the children public, static, static give Public | Static. Annotation children
        /// are not flags. Each one is converted and appended to graph.CustomAttributes with an
        /// empty attribute target, as a side effect rather than through the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Modifiers ParseModifiers(ApexModifierAttributes tok, ref MemberDecl graph)
        {
            // A list with no children gives Empty, the same value the loop below would return.
            if (tok.getNumberOfChildren() == 0)
            {
                return Modifiers.Empty;
            }
            Modifiers modifiers = Modifiers.Empty;
            for (ApexAST modifierToken = tok.getFirstChild(); modifierToken != null; modifierToken = modifierToken.getNextSibling())
            {
                if (modifierToken is ApexCustomAttribute)
                {
                    ApexCustomAttribute customAttributeToken = (ApexCustomAttribute) modifierToken;
                    CustomAttribute customAttribute = (CustomAttribute) customAttributeToken.GetGraph(graph);
                    AttributeTarget attTarget = AttributeTarget.Empty;
                    customAttribute.AttributeTarget = attTarget;
                    graph.CustomAttributes.Add(customAttribute);
                    continue;
                }
                // Matching ignores case; unknown words add no flag and raise no error.
                switch (modifierToken.getText()?.ToLowerInvariant())
                {
                    case "new":
                        modifiers |= Modifiers.New;
                        break;
                    case "public":
                        modifiers |= Modifiers.Public;
                        break;
                    case "protected":
                        modifiers |= Modifiers.Protected;
                        break;
                    case "internal":
                        modifiers |= Modifiers.Internal;
                        break;
                    case "private":
                        modifiers |= Modifiers.Private;
                        break;
                    case "override":
                        modifiers |= Modifiers.Override;
                        break;
                    case "abstract":
                        modifiers |= Modifiers.Abstract;
                        break;
                    // Apex keywords spelled differently in C# map to the C# flag: native becomes
                    // Extern, and final further down becomes Sealed.
                    case "native":
                        modifiers |= Modifiers.Extern;
                        break;
                    case "webservice":
                        modifiers |= Modifiers.WebService;
                        break;
                    case "transient":
                        modifiers |= Modifiers.Transient;
                        break;
                    case "virtual":
                        modifiers |= Modifiers.Virtual;
                        break;
                    // Apex-only keywords such as webService, transient, testMethod and global have
                    // their own flags in Modifiers.
                    case "testmethod":
                        modifiers |= Modifiers.TestMethod;
                        break;
                    case "global":
                        modifiers |= Modifiers.Global;
                        break;
                    case "static":
                        modifiers |= Modifiers.Static;
                        break;
                    case "final":
                        modifiers |= Modifiers.Sealed;
                        break;
                    default:
                        break;
                }
            }
            return modifiers;
        }
    }
}

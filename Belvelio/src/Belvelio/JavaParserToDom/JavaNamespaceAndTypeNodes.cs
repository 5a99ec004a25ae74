/*
 * Converts Java parse-tree nodes for packages, imports and type declarations into DOM graph
 * objects. Each node's GetGraph(father) creates the matching DOM object and passes it to a typed
 * GetGraph overload, which calls up the base chain first: JavaAST fills shared data,
 * JavaTypeMemberNode adds modifiers and custom attributes, and JavaTypeNode adds the name, base
 * types and members before the subclass stamps the type kind. Interface, class, enum and struct
 * nodes open a scope on their declaration, walk the children, register the name with AddDefinition
 * and then close the scope. The delegate node registers its name without opening a scope.
 */
using System;
using Belvelio.Dom;
using antlr;
using antlr.collections;
using Belvelio.ParserToDom;

namespace Belvelio.JavaParserToDom
{
    // --------- Callback implementation for dom construction

    public class JavaNamespaceNode : JavaAST, INamespaceNode
    {
        public JavaNamespaceNode(BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Creates an empty NamespaceDecl and fills it through the typed overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            return GetGraph(graph, father);
        }

        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // Every child is visited: a DOT node carries a qualified name and an IDENT node a
            // simple one, so if both occur, the later one sets Name. If neither occurs, this loop
            // leaves Name untouched.
            for (JavaAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == JavaTokenTypes.DOT)
                    graph.Name = JavaQualIdent.GetFullName((JavaQualIdent)child);
                else if (child.Type == JavaTokenTypes.IDENT)
                    graph.Name = JavaIdent.GetName((JavaIdent)child);
            }
            return graph;
        }
    }

    public class JavaUsingNode : JavaAST, IUsingNode
    {
        public JavaUsingNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Import graph = new Import();
            return GetGraph(graph, father);
        }

        public Import GetGraph(Import graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // Only the first child is read; any later siblings are ignored.
            JavaAST child = getFirstChild();
            if (child != null)
            {
                if (child.Type == JavaTokenTypes.DOT)
                {
                    string qual = JavaQualIdent.GetFullName((JavaQualIdent)child);
                    // For a dotted import such as a.b.C, the name is cut at the last dot, giving
                    // a.b. The dotIndex > 0 test leaves a name with no dot, or with only a leading
                    // dot, unchanged.
                    int dotIndex = qual.LastIndexOf('.');
                    if (dotIndex > 0)
                        qual = qual.Substring(0, dotIndex);
                    graph.Namespace = qual;
                }
                else if (child.Type == JavaTokenTypes.IDENT)
                {
                    graph.Namespace = JavaIdent.GetName((JavaIdent)child);
                }
                // FullName gets the trimmed namespace, not the full imported name. If the first
                // child is neither DOT nor IDENT, FullName copies whatever Namespace already held.
                graph.FullName = graph.Namespace;
            }
            return graph;
        }
    }

    public abstract class JavaTypeMemberNode : JavaAST, ITypeMemberNode
    {
        public JavaTypeMemberNode(BaseAST tok) : base(tok)
        {
        }

        /// <summary>
        /// Shared member data is filled before the modifiers. A later JavaModifierAttributes child
        /// replaces the Attributes set by an earlier one. Every JavaCustomAttribute nested under it
        /// is built with graph as its parent, given an empty target and appended, so attributes
        /// accumulate across modifier blocks.
        /// </summary>
        public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child is JavaModifierAttributes)
                {
                    graph.Attributes = ParseModifiers((JavaModifierAttributes)child);
                    for (JavaAST ca = child.getFirstChild(); ca != null; ca = ca.getNextSibling())
                    {
                        if (ca is JavaCustomAttribute)
                        {
                            CustomAttribute custAtt = (CustomAttribute)((JavaCustomAttribute)ca).GetGraph(graph);
                            custAtt.AttributeTarget = AttributeTarget.Empty;
                            graph.CustomAttributes.Add(custAtt);
                        }
                    }
                }
            }
            return graph;
        }

        protected Modifiers ParseModifiers(JavaModifierAttributes tok)
        {
            // node modifiers don't define access --> no modifiers
            if (tok.getNumberOfChildren() == 0)
                return Modifiers.Empty;

            // The do-while reads the first child before testing it, which is only sound because
            // the zero-child case has already returned.
            JavaAST modifier = tok.getFirstChild();
            Modifiers res = Modifiers.Empty;
            do
            {
                // Each token's text is ORed into the flag set. For example, public, static and
                // final give Public | Static | Sealed. Text that matches no case, such as
                // synchronized, adds nothing.
                switch (modifier.getText())
                {
                    case "new":
                        res |= Modifiers.New;
                        break;
                    case "public":
                        res |= Modifiers.Public;
                        break;
                    case "protected":
                        res |= Modifiers.Protected;
                        break;
                    case "internal":
                        res |= Modifiers.Internal;
                        break;
                    case "private":
                        res |= Modifiers.Private;
                        break;
                    case "static":
                        res |= Modifiers.Static;
                        break;
                    case "virtual":
                        res |= Modifiers.Virtual;
                        break;
                    // Java final maps to the Sealed flag.
                    case "final":
                        res |= Modifiers.Sealed;
                        break;
                    case "override":
                        res |= Modifiers.Override;
                        break;
                    case "abstract":
                        res |= Modifiers.Abstract;
                        break;
                    // Java native maps to the Extern flag.
                    case "native":
                        res |= Modifiers.Extern;
                        break;
                }
                modifier = modifier.getNextSibling();
            } while (modifier != null);

            return res;
        }
    }

    public abstract class JavaTypeNode : JavaTypeMemberNode, ITypeNode
    {
        public JavaTypeNode(BaseAST tok) : base(tok)
        {
        }

        public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
        {
            // curType is set to this declaration before any of its children are built.
            curType = graph;
            // Modifiers and custom attributes come first; the loop below then walks the same
            // children again for the type-specific parts.
            base.GetGraph(graph, father);
            for (JavaAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // Extends and implements clauses both add into the single BaseTypes collection.
                // The OBJBLOCK child holds the body and builds into Members with graph as father.
                if (child.Type == JavaTokenTypes.IDENT)
                    graph.Name = child.getText();
                else if (child.Type == JavaTokenTypes.EXTENDS_CLAUSE)
                    ((JavaBaseTypes)child).GetGraph(graph.BaseTypes, graph);
                else if (child.Type == JavaTokenTypes.IMPLEMENTS_CLAUSE)
                    ((JavaBaseTypes)child).GetGraph(graph.BaseTypes, graph);
                else if (child.Type == JavaTokenTypes.OBJBLOCK)
                    ((JavaMembers)child).GetGraph(graph.Members, graph);
            }
            return graph;
        }
    }

    // ---------- Type definitions

    public class JavaInterfaceNode : JavaTypeNode, IInterfaceNode
    {
        public JavaInterfaceNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            InterfaceDecl graph = new InterfaceDecl();
            return GetGraph(graph, father);
        }

        public new InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
        {
            // so that the parent namespace is meaningful
            OpenScope(graph);
            // Name is only known after this call, so it must run before AddDefinition.
            base.GetGraph(graph, father);
            // The kind flag is set after the children are walked.
            graph.TypeAttributes = TypeModifiers.Interface;
            // The definition is recorded while the scope opened above is still active; CloseScope
            // must pair with that OpenScope.
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class JavaClassNode : JavaTypeNode, IClassNode
    {
        public JavaClassNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        public new ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            // so that the parent namespace is meaningful
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Class;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class JavaEnumNode : JavaTypeNode, IEnumNode
    {
        public JavaEnumNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // An enum is built as a ClassDecl and told apart only by TypeModifiers.Enum below.
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        public new ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            // so that the parent namespace is meaningful
            OpenScope(graph);
            // Name, base types and members come from the shared JavaTypeNode walk.
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Enum;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class JavaStructNode : JavaTypeNode, IStructNode
    {
        public JavaStructNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // A struct gets its own StructDecl but is filled by the same shared walk as a class.
            StructDecl graph = new StructDecl();
            return GetGraph(graph, father);
        }

        public new StructDecl GetGraph(StructDecl graph, CSharpGraph father)
        {
            // so that the parent namespace is meaningful
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Struct;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();
            return graph;
        }
    }

    public class JavaDelegateNode : JavaTypeNode, IDelegateNode
    {
        public JavaDelegateNode(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            DelegateDecl graph = new DelegateDecl();
            return GetGraph(graph, father);
        }

        public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
        {
            // Unlike the other type nodes, no scope is opened here. The base walk still fills the
            // name and modifiers from the same children before the loop below.
            base.GetGraph(graph, father);
            for (JavaAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                // A child of token type 5 is cast to JavaTypeRef and becomes the return type. A
                // child of type 74 is cast to JavaDeclArgs and fills Parameters. A later child of
                // either type overwrites or adds to the earlier result.
                if (child.Type == 5)
                    graph.ReturnType = (TypeRef)((JavaTypeRef)child).GetGraph(graph);
                else if (child.Type == 74)
                    ((JavaDeclArgs)child).GetGraph(graph.Parameters, graph);
            }
            graph.TypeAttributes = TypeModifiers.Delegate;
            // The name is registered in whatever scope is current when the delegate is built,
            // since this node opens none itself.
            AddDefinition(graph, graph.Name, graph);
            return graph;
        }
    }
}

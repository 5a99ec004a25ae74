using System;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
    /// <summary>
    /// A Destructor is a member of some types that is invoked
    /// as part of removing an instance from the heap.
    /// </summary>
    public class JavaDestructorNode : JavaTypeMemberNode, Belvelio.ParserToDom.IDestructorNode
    {
        public JavaDestructorNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            DestructorDecl graph = new DestructorDecl();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.DestructorDecl GetGraph(Belvelio.Dom.DestructorDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // Scope is opened before the base call and the child walk so the name and body
            // statements are recorded inside the destructor's own scope; CloseScope must pair with
            // it.
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                if (t1.Type == JavaParserTokenTypes.SLIST)
                {
                    ((JavaStatements)t1).GetGraph(graph.Statements, graph);
                }
                else if (t1.Type == JavaParserTokenTypes.IDENT)
                {
                    graph.Name = t1.getText();
                }
            }
            // Registered only after the loop, because the IDENT child may come after the body; if
            // no IDENT child exists the name passed here is whatever graph.Name already held.
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }

    /// <summary>
    /// An accessor-declaration may include a get-accessor-declaration or
    /// a set-accessor-declaration, or both.
    /// A get accessor corresponds to a parameterless method with a return value
    /// of the property or event type, and with the same modifiers as the
    /// containing property or event.
    /// A set accessor corresponds to a method with a single value parameter and
    /// a void return type, and with the same modifiers as the containing
    /// property or event.
    ///
    /// In subclause add-accessor-declaration is an add accessor declaration,
    /// and remove-accessor-declaration is a remove accessor declaration.
    ///
    /// An accessor declaration may include a set of attributes (attributes) and
    /// a set of accessor-modifier.
    /// </summary>
    public class JavaAccessorNode : JavaTypeMemberNode, Belvelio.ParserToDom.IAccessorNode
    {
        public JavaAccessorNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            AccessorDecl graph = new AccessorDecl();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.AccessorDecl GetGraph(Belvelio.Dom.AccessorDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                // The body is matched by the raw token type 37 rather than a named constant, so
                // this test follows the generated token numbering.
                if (t1.Type == 37)
                {
                    ((JavaStatements)t1).GetGraph(graph.Statements, graph);
                }
            }

            // The accessor kind comes from this node's own text, not from a child. An empty text
            // leaves AccessorModifier unchanged and still closes the scope.
            switch (this.getText())
            {
                case "":
                    break;
                case "get":
                    graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Get;
                    break;
                case "set":
                    graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Set;
                    break;
                case "add":
                    graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Add;
                    break;
                case "remove":
                    graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Remove;
                    break;
                // Any other text returns without CloseScope, leaving the scope opened above still
                // open for whatever is parsed next.
                default:
                    return graph;
            }

            CloseScope();
            return graph;
        }

    }

    /// <summary>
    /// An enum-body consists of a comma-separated list of enum-member-declarations
    /// with optional trailing comma. Each enum-member-declaration consists of
    /// attributes (attributes), followed by an identifier, and with an
    /// optional constant-expression.
    /// </summary>
    public class JavaEnumMemberNode : JavaTypeMemberNode, Belvelio.ParserToDom.IEnumMemberNode
    {
        public JavaEnumMemberNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);
        }

        public Belvelio.Dom.EnumMemberDecl GetGraph(Belvelio.Dom.EnumMemberDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // No scope is opened here, so the member name is defined in the enclosing scope,
            // qualified by curType.
            base.GetGraph(graph, father);
            for (JavaAST t1 = this.getFirstChild(); t1 != null; t1 = t1.getNextSibling())
            {
                if (t1.Type == JavaParserTokenTypes.IDENT)
                {
                    graph.Name = t1.getText();
                }
                else if (t1.Type == JavaParserTokenTypes.EXPR)
                {
                    // An optional initializer; when absent, Value keeps whatever the new
                    // EnumMemberDecl holds.
                    graph.Value = JavaExpression.Parse((JavaExpression)t1, graph);
                }
            }
            AddDefinition(graph, graph.Name, curType);
            return graph;
        }
    }
}

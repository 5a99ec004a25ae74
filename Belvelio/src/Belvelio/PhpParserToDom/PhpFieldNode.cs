/*
 * Converts a field declaration node into a FieldDecl. It builds one declarator for each child that
 * is a PhpExpression, then types all of them with a single TypeRef named by _BaseObjectType, the
 * same way constants are typed.
 */
using System;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpFieldNode : PhpTypeMemberNode, IFieldNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpFieldNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            FieldDecl graph = new FieldDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (PhpAST node = getFirstChild();
                node  !=  null;
                node = node.getNextSibling()) {
                // Children that are not PhpExpression produce no declarator; a field with none
                // still gets its type, with an empty declarator collection.
                if (node is PhpExpression) {
                    PhpDeclarator declNode = new PhpDeclarator(node._tok);

                    declNode.GetGraph(graph.Delcarators, graph);
                }
            }

            graph.Type = new TypeRef();
            graph.Type.TypeName = _BaseObjectType;
            graph.Type._father = graph;
            graph.Type._no = ++mno;
            AddSymbol(graph.Type, _BaseObjectType);
            foreach (Declarator decl in graph.Delcarators) {
                decl.Definition.Type = graph.Type;
            }

            // Parents the declarator collection to this field declaration.
            graph.Delcarators._father = graph;

            return graph;
        }
    }
}

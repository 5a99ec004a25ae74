/*
 * Converts a constant declaration node into a ConstantDecl. Modifiers are applied through the
 * shared member conversion, and a declarator is built from the node's own token. One TypeRef named
 * by _BaseObjectType is then created and attached to the declaration and to every declarator.
 */
using System;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpConstantNode : PhpTypeMemberNode, IConstantNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpConstantNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstantDecl graph = new ConstantDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            PhpAST node = this;
            if (node  !=  null)
            {
                PhpDeclarator declNode = new PhpDeclarator(node._tok);

                declNode.GetGraph(graph.Delcarators, graph);
            }


            // The type is created only after the declarators exist, so the loop below can give
            // each of them the same TypeRef instance. ++mno gives it a fresh number before
            // AddSymbol registers it.
            graph.Type = new TypeRef();
            graph.Type._no = ++mno;
            graph.Type.TypeName = _BaseObjectType;
            graph.Type._father = graph;
            AddSymbol(graph.Type, _BaseObjectType);
            foreach (Declarator decl in graph.Delcarators)
            {
                decl.Definition.Type = graph.Type;
            }

            return graph;
        }
    }
}

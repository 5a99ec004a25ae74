/*
 * Converts type declaration nodes for interfaces, enums, structs and delegates into typed
 * declarations. The shared PhpTypeNode.GetGraph reads the type's name, its body and its base-type
 * clause, passing the new TypeDecl as father to PhpMembers for the body and to PhpBaseTypes for
 * the clause. Each concrete node then sets its TypeAttributes and registers the declaration by
 * name with AddDefinition. All except the delegate do this between OpenScope and CloseScope.
 */
using System;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse;

namespace Belvelio.PhpParserToDom
{
    public abstract class PhpTypeNode : PhpTypeMemberNode, ITypeNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpTypeNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
        {
            // curType is set before anything is converted, so it is already in place while the
            // members below are converted.
            curType = graph;
            base.GetGraph(graph, father);

            for ( PhpAST node = getFirstChild();
                node  !=  null;
                node = node.getNextSibling())
            {
                // A child whose text is "Name" holds the type name as the text of its token's
                // first child.
                if ( node.getText()  ==  "Name" )
                {
                    graph.Name = ((antlr.BaseAST) node._tok).getFirstChild().getText();

                    // The name node's position is used only when the type's own LinePragma has
                    // Column and Length both zero.
                    if ( graph.LinePragma.Column  ==  0 && graph.LinePragma.Length  ==  0 )
                        graph.LinePragma = node.LinePragma;
                }
                else if ( node.getType()  ==  6 )
                {
                    // The body token is moved to the line after the type's and given length 1
                    // before PhpMembers reads it. Passing graph as father gives PhpMembers the
                    // TypeDecl it compares constructor names against. The token must be a
                    // LinePragmaCommonAST, or the cast throws.
                    try
                    {
                        ((LinePragmaCommonAST) node._tok)
                            .Line = graph.LinePragma.Line + 1;

                        ((LinePragmaCommonAST) node._tok)
                            .Length = 1;

                        PhpMembers members = new PhpMembers( node._tok );
                        members.GetGraph( graph.Members, graph );
                    }
                    catch ( Exception e )
                    {
                        throw e;
                    }
                }
                else if ( node.getType()  ==  PhpParser.SUPER_CLASS_CLAUSE )
                {
                    try
                    {
                        // Base types are collected into graph.BaseTypes, with this type as their
                        // father.
                        PhpBaseTypes types =
                            new PhpBaseTypes( node._tok );
                        types.GetGraph( graph.BaseTypes, graph );
                    }
                    catch ( Exception e )
                    {
                        throw e;
                    }
                }
            }

            return graph;
        }
    }

    public class PhpInterfaceNode : PhpTypeNode, IInterfaceNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpInterfaceNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            InterfaceDecl graph = new InterfaceDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
        {
            // OpenScope comes before base.GetGraph, so the members are converted while this scope
            // is open. AddDefinition comes after it because graph.Name is only set there.
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Interface;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();

            return graph;
        }
    }

    public class PhpEnumNode : PhpTypeNode, IEnumNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpEnumNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            // An enum is represented as a ClassDecl marked with TypeModifiers.Enum.
            ClassDecl graph = new ClassDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            graph.TypeAttributes = TypeModifiers.Enum;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();

            return graph;
        }
    }

    public class PhpStructNode : PhpTypeNode, IStructNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpStructNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            StructDecl graph = new StructDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public StructDecl GetGraph(StructDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            // TypeAttributes is assigned outright, not merged with earlier flags.
            graph.TypeAttributes = TypeModifiers.Struct;
            AddDefinition(graph, graph.Name, graph);
            CloseScope();

            return graph;
        }
    }

    public class PhpDelegateNode : PhpTypeNode, IDelegateNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpDelegateNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            DelegateDecl graph = new DelegateDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
           public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
        {
            // A delegate skips OpenScope and CloseScope; after the shared pass, it walks the same
            // children again to read its signature.
            base.GetGraph(graph, father);
            for (PhpAST node = getFirstChild();
                node  !=  null;
                node = node.getNextSibling())
            {
                // Type 5 children are cast to PhpTypeRef and give the return type, and type 74
                // children are cast to PhpDeclArgs and fill Parameters. If there are several type
                // 5 children, the last one wins.
                if ( node.Type  ==  5 )
                {
                    graph.ReturnType = (TypeRef) (((PhpTypeRef) node)
                                                      .GetGraph( graph ));
                }
                else if ( node.Type  ==  74 )
                {
                    ((PhpDeclArgs) node).GetGraph( graph.Parameters,
                                                   graph );
                }
            }

            graph.TypeAttributes = TypeModifiers.Delegate;
            AddDefinition( graph, graph.Name, graph );

            return graph;
        }
    }
}

/*
 * Builds a ConstructorDecl from a PHP constructor node. It opens the constructor's scope, then
 * reads the written name, any variadic argument lists and the body from the node's children. If no
 * argument list was found, it adds the implicit "__CX_MethodArgv" parameter. Finally it renames
 * the constructor after the enclosing type and registers it while its own scope is still open.
 */
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using static Belvelio.PhpParserToDom.PhpLexer;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// A method named like its class or __construct, rebuilt as a constructor. It is entered under the
    /// class name, where ClassDecl.Constructors finds it, and takes arguments like PhpMethodNode.
    /// </summary>
    public class PhpConstructorNode : PhpTypeMemberNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhpConstructorNode(antlr.BaseAST tok)
            : base(tok)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstructorDecl graph = new ConstructorDecl();
            return GetGraph(graph, father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
        {
            bool arrArgFound = false;
            OpenScope(graph);
            base.GetGraph(graph, father);
            // When father is not itself a TypeDecl, for example a member collection, its parent is
            // tried instead.
            TypeDecl type = father as TypeDecl;
            if (type == null && father != null)
                type = father._father as TypeDecl;

            for (PhpAST child = getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child.Type == MethodNode && child._tok.getFirstChild() != null)
                {
                    graph.Name = child._tok.getFirstChild().getText();
                }
                else if (child.Type == ArgListNode)
                {
                    // Each ArgListNode child adds its own params parameter and marks that an
                    // argument list was seen.
                    ParamDecl paramDecl = (ParamDecl)new PhpDeclArg(child._tok).GetGraph(graph.Parameters);
                    paramDecl._father = graph.Parameters;
                    paramDecl.IsParams = true;
                    graph.Parameters.Add(paramDecl);
                    arrArgFound = true;
                }
                else if (child is PhpStatements)
                {
                    ((PhpStatements)child).GetGraph(graph.Statements, graph);
                }
            }
            // The implicit parameter is typed as _BaseObjectType ("object"), passed by ref and
            // marked params. Both its TypeRef symbol and its definition are entered while the
            // constructor's scope is current.
            if (!arrArgFound)
            {
                // Like methods, a constructor without a variadic list gets the implicit argument list.
                ParamDecl paramDecl = new ParamDecl();
                paramDecl._no = ++mno;
                paramDecl.LinePragma = LinePragma;
                paramDecl.Name = "__CX_MethodArgv";
                paramDecl.Type = new TypeRef();
                paramDecl.Type.TypeName = _BaseObjectType;
                paramDecl.Type._no = ++mno;
                paramDecl.Type._father = paramDecl;
                paramDecl.Direction = ParamDirection.Ref;
                paramDecl.IsParams = true;
                paramDecl._father = graph.Parameters;
                AddSymbol(paramDecl.Type, _BaseObjectType);
                graph.Parameters.Add(paramDecl);
                AddDefinition(paramDecl, paramDecl.Name, paramDecl.Type);
            }
            graph.Parameters._father = graph;
            if (type != null)
                graph.Name = type.Name;
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }
}

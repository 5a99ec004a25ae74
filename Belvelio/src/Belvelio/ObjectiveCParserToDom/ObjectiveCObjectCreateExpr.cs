/*
 * Builds an ObjectCreateExpr by scanning the children of a creation subtree once. An argument list
 * fills Parameters, an identifier, qualified name or built-in type becomes the created type, and a
 * member list becomes an anonymous body. The node then gets a new empty constructor Definition and
 * is registered through AddRootExpression under the name InitExpression.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCObjectCreateExpr : ObjectiveCPrimaryExpression, IObjectCreateExpr
    {
        public ObjectiveCObjectCreateExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
        public override IGraph GetGraph(CSharpGraph father)
        {
            ObjectCreateExpr graph = new ObjectCreateExpr();

            return GetGraph(graph, father);
        }
        public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (ObjectiveCAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
                if (t.Type == ObjectiveCLexerTokenTypes.ArgList)
                {
                    ((ObjectiveCArgs)t).GetGraph(graph.Parameters, graph);
                }
                else if (t.Type == ObjectiveCLexerTokenTypes.Ident)
                {
                    // A later type child replaces an earlier one, and children of any other kind
                    // are ignored.
                    graph.CreateType = (TypeRef)(new ObjectiveCTypeRef(t._tok)).GetGraph(graph);
                }
                else if (t is ObjectiveCQualIdent || t is ObjectiveCBuiltInType)
                {
                    graph.CreateType = (TypeRef)(new ObjectiveCTypeRef(t._tok)).GetGraph(graph);
                }
                else if (t is ObjectiveCMembers)
                {
                    //匿名类型
                    graph.AnonymousBody = (MemberDeclCollection)(new ObjectiveCMembers(t._tok)).GetGraph(graph);
                }
            }

            // A new empty Definition is assigned on every call, after all the children have been
            // read.
            graph.ConstructorDefinition = new Definition();
            AddRootExpression(graph, graph.GetType(), "InitExpression");

            return graph;
        }
    }
}

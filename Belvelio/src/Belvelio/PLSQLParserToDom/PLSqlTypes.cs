/*
 * Adds class nodes of the PL/SQL tree to a namespace's Types. GetGraph only runs the base setup on
 * a TypeDeclCollection. ParseTypesIntoNamespace converts a PLSqlClassNode into a ClassDecl; its
 * checking form first unwraps namespace nodes and handles class nodes that carry no name.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using System;
using System.Diagnostics;

namespace Belvelio.PLSQLParserToDom 
{
    public class PLSqlTypes : PLSqlAST, ITypes
    {
        public PLSqlTypes(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeDeclCollection graph = new TypeDeclCollection();
            return GetGraph(graph, father);
        }

        public TypeDeclCollection GetGraph(TypeDeclCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (PLSqlAST t = getFirstChild(); t != null; t = t.getNextSibling())
            {
            }
            return graph;
        }

        /// <summary>
        /// Adds nothing when either argument is null or tok is not a class node.
        /// </summary>
        public static void ParseTypesIntoNamespace(PLSqlAST tok, NamespaceDecl graph)
        {
            if (tok == null || graph == null)
                return;

            if (tok.Type == PLSqlTokenTypes.PLSqlClassNode)
            {
                Log.Trace("Before parsing ClassNode of the file: " + tok.LinePragma.ToString());
                graph.Types.Add((ClassDecl)((PLSqlClassNode)tok).GetGraph(graph));
                Log.Trace("After parsing ClassNode of the file: " + tok.LinePragma.ToString());
            }
        }

        /// <summary>
        /// With checkEmptyClass set, a namespace node is replaced by its first child's next
        /// sibling, and ref passes that back to the caller. A class node is scanned for a name
        /// child: identifier, qualified identifier, '::' or '.'. If one exists, or the node is no
        /// class, the method recurses without the check so a class gets converted and added. If
        /// none exists, each child of its members node is wrapped in a new LinePragmaCommonAST and
        /// appended to the class's own token, and nothing is added to graph.
        /// </summary>
        public static void ParseTypesIntoNamespace(ref PLSqlAST tok, NamespaceDecl graph, bool checkEmptyClass)
        {
            if (tok == null || graph == null)
                return;
            if (checkEmptyClass)
            {
                if (tok is PLSqlNamespaceNode)
                    tok = tok.getFirstChild().getNextSibling();
                if (tok is PLSqlClassNode)
                {
                    PLSqlAST c;
                    for (c = tok.getFirstChild(); (c != null && !(c is PLSqlIdent) && !(c is PLSqlQualIdent) && c.getText() != "::" && c.getText() != "."); c = c.getNextSibling()) ;
                    if (c == null)
                    {
                        PLSqlAST classMembers;
                        for (classMembers = tok.getFirstChild(); (classMembers != null && !(classMembers is PLSqlMembers)); classMembers = classMembers.getNextSibling()) ;
                        if (classMembers is PLSqlMembers)
                        {
                            for (PLSqlAST cs = classMembers.getFirstChild(); (cs != null); cs = cs.getNextSibling())
                            {
                                antlr.CommonAST cm = new GARVILIO.CSharp.Parse.LinePragmaCommonAST(cs._tok);
                                tok._tok.addChild(cm);
                            }
                            return;
                        }
                    }
                    else
                        ParseTypesIntoNamespace(ref tok, graph, false);
                }
                else
                {
                    ParseTypesIntoNamespace(ref tok, graph, false);
                }
            }
            else if (tok.Type == PLSqlTokenTypes.PLSqlClassNode)
            {
                Log.Trace("Before parsing ClassNode of the file: " + tok.LinePragma.ToString());
                graph.Types.Add((ClassDecl)((PLSqlClassNode)tok).GetGraph(graph));
                Log.Trace("After parsing ClassNode of the file: " + tok.LinePragma.ToString());
            }
            else if (tok.Type == PLSqlTokenTypes.CLASS)
            {
                tok.getFirstChild();

            }
        }
    }
}

/*
 * Walks the declaration list of a PL/SQL unit and converts each recognised child into a member
 * declaration, appending them in sibling order to one MemberDeclCollection. Constants, variables,
 * methods and type declarations are handed to their node classes; any other child is skipped.
 */
using System;
using antlr.collections;
using antlr;
using Belvelio.ParserToDom;
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.Collections;
using Belvelio.SDBelvelioPersistObjects;
using Belvelio.Parser.PLSqlParser;
using Belvelio.Parser.PLSqlParser.Constants;

namespace Belvelio.PLSQLParserToDom
{
    // Declarations Branch!
    public class PLSqlMembers : PLSqlAST, IMembers
    {
        private bool staticConstWasSet;

        public PLSqlMembers(BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            MemberDeclCollection graph = new MemberDeclCollection();
            return GetGraph(graph, father);
        }

        public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                // Constant declarations are rewrapped as a new PLSqlConstantNode built from the
                // underlying token, and tok is reassigned, so the trace and the getNextSibling
                // call below go through the wrapper.
                if (tok is PLSqlConstantDeclStmt)
                {
                    Log.Trace("Before parsing ConstantNode of the file: " + tok.LinePragma);
                    tok = new PLSqlConstantNode(tok._tok);
                    graph.Add((ConstantDecl)((PLSqlConstantNode)tok).GetGraph(graph));
                    Log.Trace("After parsing ConstantNode of the file: " + tok.LinePragma);
                }
                else if (tok.Type == PLSqlTokenTypes.VAR_DECL)
                {
                    Log.Trace("Before parsing VARIABLENode of the file: " + tok.LinePragma);
                    // Variables, methods and types are cast directly, so the parser must already
                    // have built these children as PLSqlFieldNode, PLSqlMethodNode or
                    // PLSqlClassNode, or the cast throws InvalidCastException.
                    graph.Add((FieldDecl)((PLSqlFieldNode)tok).GetGraph(graph));
                    Log.Trace("After parsing VARIABLENode of the file: " + tok.LinePragma);
                }
                else if (tok.Type == PLSqlTokenTypes.METHOD_DEF)
                {
                    Log.Trace("Before parsing METHODNode of the file: " + tok.LinePragma);
                    graph.Add((MethodDecl)((PLSqlMethodNode)tok).GetGraph(graph));
                    Log.Trace("After parsing METHODNode of the file: " + tok.LinePragma);
                }
                else if ((tok.Type == PLSqlTokenTypes.TYPE_DECL))
                {
                    Log.Trace("Before parsing CLASSNode of the file: " + tok.LinePragma);
                    graph.Add((ClassDecl)((PLSqlClassNode)tok).GetGraph(graph));
                    Log.Trace("After parsing CLASSNode of the file: " + tok.LinePragma);
                }
                tok = tok.getNextSibling();
            }
            return graph;
        }

        /// <summary>
        /// Builds a constructor from tok's underlying token and assigns Static as its only
        /// attribute, replacing any modifiers set during conversion rather than adding to them.
        /// </summary>
        private MemberDecl CreateStaticConstructor(PLSqlAST tok, MemberDeclCollection graph)
        {
            PLSqlAST element = tok;
            while (element != null)
            {
                element = element.getNextSibling();
            }

            ConstructorDecl graphField = (ConstructorDecl)new PLSqlConstructorNode(tok._tok).GetGraph(graph);
            graphField.Attributes = Belvelio.Dom.Modifiers.Static;
            return graphField;
        }
    }
}

/*
 * Converts an If node into an IfStmt. The first child is the condition, the second the true
 * section and the third, if any, the false section. parseSection turns each section into
 * statements inside a block scope opened and closed around it. The condition is recorded as a root
 * expression only after both sections are read.
 */
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBIfStmt : VBStatement, Belvelio.ParserToDom.IIfStmt
    {
        public VBIfStmt(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            IfStmt graph = new IfStmt();
            return GetGraph(graph, father);
        }

        public IfStmt GetGraph(IfStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            VBAST tok = (VBAST)getFirstChild();

            if (tok != null)
            {
                graph.Condition = VBExpression.Parse((VBExpression)tok, graph);
                tok = (VBAST)tok.getNextSibling();
                graph = parseSection(graph, tok, true);

                // tok is the true-section child here; with children (condition, statements) the
                // false-section call receives null and adds nothing.
                if (tok != null)
                {
                    tok = (VBAST)tok.getNextSibling();
                    graph = parseSection(graph, tok, false);
                }
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }

        /// <summary>
        /// A section may be a single statement node, a STATEMENTS list or a bare expression;
        /// trueSection picks TrueStatements or FalseStatements. A null section leaves graph
        /// unchanged.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, VBAST tok, bool trueSection)
        {
            if (tok != null)
            {
                if (tok is VBStatement)
                {
                    // The scope opens before the branch is parsed so names declared there stay
                    // local to it; every OpenBlockScope here is paired with a CloseScope.
                    OpenBlockScope();

                    Belvelio.Dom.Statement ret = VBStatement.ParseStatement((VBStatement)tok, graph);
                    // ParseStatement returns null for node kinds it does not handle, and those are
                    // dropped rather than added.
                    if (ret != null)
                    {
                        if (trueSection)
                            graph.TrueStatements.Add(ret);
                        else
                            graph.FalseStatements.Add(ret);
                    }

                    CloseScope();
                }

                // A statement list is converted straight into the chosen collection.
                if (tok.Type == VBTokenTypes.STATEMENTS) // true section
                {
                    OpenBlockScope();

                    if (trueSection)
                        ((VBStatements)tok).GetGraph(graph.TrueStatements, graph);
                    else
                        ((VBStatements)tok).GetGraph(graph.FalseStatements, graph);

                    CloseScope();
                }
                else if (tok.Type == VBTokenTypes.EXPR)
                {
                    // A bare expression gets a new VBExprStmt over the same underlying token, and
                    // the filled ExprStmt is added as a statement.
                    OpenBlockScope();
                    ExprStmt exprStmt = new ExprStmt();
                    VBExprStmt exprToTDOM = new VBExprStmt(tok._tok);
                    exprToTDOM.GetGraph(exprStmt, graph);
                    if (trueSection)
                        graph.TrueStatements.Add(exprStmt);
                    else
                        graph.FalseStatements.Add(exprStmt);



                    CloseScope();
                }
            }

            return graph;
        }
    }
}

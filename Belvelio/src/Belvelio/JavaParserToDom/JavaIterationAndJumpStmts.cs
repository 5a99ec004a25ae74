/*
 * Converts ANTLR Java syntax-tree nodes for switch sections, loops, jumps and block-style
 * statements into Belvelio DOM graph nodes. Each statement class overrides GetGraph(father) to
 * create an empty DOM node and pass it to a typed GetGraph overload. That overload calls the base
 * GetGraph with the father, then walks the node's children by token type to fill fields such as
 * Test, Statements, Target or Label. Loop and block statements wrap the walk in OpenBlockScope and
 * CloseScope, so declarations made while filling the body belong to that scope. Many overloads
 * then register their main expression through AddRootExpression under the property's name.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using CxDetectorTypes;
using antlr;
using antlr.collections;

namespace Belvelio.JavaParserToDom
{
    /// <summary>
    /// Fills a SwitchStmt's Cases list from the switch node's children, producing one Case per case
    /// or default label token.
    /// </summary>
    public class JavaSwitchSections : JavaAST, ISwitchSections
    {
        public JavaSwitchSections(BaseAST tok)
            : base(tok)
        {

        }

        /// <summary>
        /// Only children of token type 33 are examined, and only their children of type 123 or 106
        /// start a Case; other tokens are skipped. The same SwitchStmt is returned after Cases is
        /// filled, so the caller keeps the graph it passed in.
        /// </summary>
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == 33)
                {
                    for (JavaAST child = tok.getFirstChild(); child != null; child = child.getNextSibling())
                    {
                        if (child.Type == 123)
                        {
                            // A type 123 token becomes an ordinary Case, and its condition is read
                            // inside GetCaseGraph.
                            Case caseGraph = new Case();
                            graph.Cases.Add(GetCaseGraph(child, graph, caseGraph));
                        }
                        else if (child.Type == 106)
                        {
                            // A type 106 token becomes a Case with IsDefault set and no condition
                            // of its own. GetCaseGraph is still called so the statement lists that
                            // follow it are collected.
                            Case caseGraph = new Case();
                            caseGraph.IsDefault = true;
                            graph.Cases.Add(GetCaseGraph(child, graph, caseGraph));
                        }
                    }
                }
            }

            return graph;
        }

        /// <summary>
        /// Walks forward from the given label token across its following siblings, not its
        /// children. SLIST siblings add statements to the Case, and type 123 siblings set Condition
        /// from their first child. The walk stops early only when a type 123 token is directly
        /// followed by another type 123 token. Otherwise it runs to the end of the sibling list,
        /// and each later type 123 token replaces Condition.
        /// </summary>
        private Case GetCaseGraph(JavaAST tok, CSharpGraph father, Case graph)
        {
            // The father passed in is the SwitchStmt, so the Case is attached under the switch
            // rather than under the switch's own father.
            base.GetGraph(graph, father);
            OpenBlockScope();
            while (tok != null)
            {
                if (tok.Type == JavaTokenTypes.SLIST)
                {
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == 123)
                {
                    graph.Condition = JavaExpression.Parse((JavaExpression)tok.getFirstChild(), graph);
                    JavaAST n = tok;
                    n = n.getNextSibling();
                    // Stopping here gives stacked labels such as "case 1: case 2:" their own Case
                    // and keeps them from sharing the statements that follow.
                    if (n.Type == 123)
                        break;
                }
                tok = tok.getNextSibling();
            }
            CloseScope();
            // For a default case, Condition is never set here, so the value registered is whatever
            // the new Case holds by default.
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }

    }

    /// <summary>
    /// Builds an IterationStmt of type For, sending each child to Init, Increment, Test or the body
    /// by its token type. Children may come in any order.
    /// </summary>
    public class JavaIterationForStmt : JavaStatement, IIterationStmt
    {
        public JavaIterationForStmt(BaseAST tok)
            : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt result = new IterationStmt();

            return GetGraph(result, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            // The scope is opened before base.GetGraph so that variables declared in the for-init
            // are scoped to the loop and are removed at CloseScope.
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.For;

            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavaTokenTypes.FOR_INIT)
                    ((JavaStatements)tok).GetGraph(graph.Init, graph);
                else if (tok.Type == JavaTokenTypes.FOR_ITERATOR)
                    ((JavaStatements)tok).GetGraph(graph.Increment, graph);
                else if (tok.Type == JavaTokenTypes.SLIST)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == JavaTokenTypes.FOR_CONDITION)
                    graph.Test = JavaExpression.Parse(new JavaExpression(tok._tok), graph);
                else if (tok.Type == JavaTokenTypes.EXPR)//extract statements-calls only
                {
                    // A body written as a single expression rather than a block is wrapped in an
                    // ExprStmt and appended, so Statements always holds a statement list.
                    ExprStmt stmt = new ExprStmt();
                    JavaExprStmt javaStmt = new JavaExprStmt(tok._tok);
                    javaStmt.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            CloseScope();
            // With no FOR_CONDITION child, as in "for(;;)", Test stays unset when it is
            // registered.
            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }

    /// <summary>
    /// Builds an IterationStmt of type While. The first child is treated as the test and the second
    /// child as the body.
    /// </summary>
    public class JavaIterationWhileStmt : JavaStatement, IIterationStmt
    {
        public JavaIterationWhileStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt result = new IterationStmt();

            return GetGraph(result, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.While;

            JavaAST tok = getFirstChild();
            // The test is set only when the first child is an EXPR. Otherwise Test stays unset
            // and a null is registered below.
            if (tok != null && tok.Type == JavaTokenTypes.EXPR)
                graph.Test = JavaExpression.Parse(new JavaExpression(tok._tok), graph);
            tok = tok.getNextSibling();

            // The body is either a block (SLIST) or a single expression statement wrapped in an
            // ExprStmt. Any other token type leaves Statements empty.
            if (tok != null)
            {
                if (tok.Type == JavaTokenTypes.SLIST)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == JavaTokenTypes.EXPR)//extract statements-calls only
                {
                    ExprStmt stmt = new ExprStmt();
                    JavaExprStmt javaStmt = new JavaExprStmt(tok._tok);
                    javaStmt.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }
            CloseScope();
            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }

    /// <summary>
    /// Builds an IterationStmt of type Do. Its child order is the reverse of the while loop: the
    /// body comes first and the test second.
    /// </summary>
    public class JavaIterationDoStmt : JavaStatement, IIterationStmt
    {
        public JavaIterationDoStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt result = new IterationStmt();

            return GetGraph(result, father);

        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.Do;
            // The body is read before the test because a do-while node lists the body first. A
            // body that is neither SLIST nor EXPR adds nothing.
            JavaAST tok = getFirstChild();
            if (tok != null)
            {
                if (tok.Type == JavaTokenTypes.SLIST)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == JavaTokenTypes.EXPR)
                {
                    //Extract statements-calls only
                    ExprStmt stmt = new ExprStmt();
                    JavaExprStmt javaStmt = new JavaExprStmt(tok._tok);
                    javaStmt.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            tok = tok.getNextSibling();
            // The test is taken only from the second child, and only if it is an EXPR.
            if (tok != null && tok.Type == JavaTokenTypes.EXPR)
                graph.Test = JavaExpression.Parse(new JavaExpression(tok._tok), graph);

            CloseScope();
            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }

    }

    /// <summary>
    /// A marker subclass that adds no behaviour to JavaStatements; it only exposes the IInitStmt
    /// interface.
    /// </summary>
    public class JavaInitStmt : JavaStatements, IInitStmt
    {
        public JavaInitStmt(BaseAST tok) :
            base(tok)
        {
        }

    }

    /// <summary>
    /// A marker subclass that adds no behaviour to JavaStatements; it only exposes the IIncStmt
    /// interface.
    /// </summary>
    public class JavaIncStmt : JavaStatements, IIncStmt
    {
        public JavaIncStmt(BaseAST tok) :
            base(tok)
        {
        }
    }

    /// <summary>
    /// Builds a ForEachStmt by reading the loop variable's name and type, creating a matching
    /// declaration, reading the collection expression, and then converting the body.
    /// </summary>
    public class JavaForEachStmt : JavaStatement, IForEachStmt
    {
        public JavaForEachStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ForEachStmt result = new ForEachStmt();

            return GetGraph(result, father);

        }

        public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);

            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                // The header must be processed before the body so that the loop variable is
                // defined in the open scope when the body's statements are converted.
                if (tok.Type == JavaTokenTypes.FOR_EACH_CLAUSE)
                {
                    // The header holds the variable declaration (PARAMETER_DEF) and the collection
                    // expression (EXPR).
                    for (JavaAST parm = tok.getFirstChild(); parm != null; parm = parm.getNextSibling())
                    {
                        if (parm.Type == JavaTokenTypes.PARAMETER_DEF)
                        {

                            for (JavaAST param = parm.getFirstChild(); param != null; param = param.getNextSibling())
                            {
                                if (param.Type == JavaTokenTypes.IDENT)
                                {
                                    // If the parameter holds several IDENT tokens, the last one
                                    // becomes the loop variable's name.
                                    graph.Name = param.getText();
                                }
                                else if (param.Type == JavaTokenTypes.TYPE)
                                {
                                    graph.Type = (TypeRef)((JavaTypeRef)param).GetGraph(graph);
                                }
                            }
                            // Creates a synthetic VariableDeclStmt for the loop variable, linking
                            // the declarator, the declaration and the ForEachStmt through their
                            // _father fields. This lets the variable be treated like an ordinary
                            // local declaration. It requires a TYPE child to have set graph.Type
                            // first.
                            Declarator dec = new Declarator();
                            dec.Name = graph.Name;
                            VariableDeclStmt decStmt = new VariableDeclStmt();
                            dec._father = decStmt;
                            decStmt.Delcarators.Add(dec);
                            decStmt.Type = graph.Type;
                            decStmt._father = graph;
                            decStmt.LinePragma = new LinePragma(graph.LinePragma);
                            // The declaration's column is placed just after the type name. For
                            // example, a type starting at column 10 with length 6 gives column 17.
                            decStmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
                            // Records the type name as a symbol and defines the variable in the
                            // block scope opened above, so references inside the body resolve to
                            // this declarator.
                            AddSymbol(graph.Type, graph.Type.TypeName);
                            AddDefinition(dec, dec.Name, graph.Type);
                            graph.VariableDeclarator = decStmt;
                        }
                        else if (parm.Type == JavaTokenTypes.EXPR)
                        {
                            graph.Collection = JavaExpression.Parse((JavaExpression)parm, graph);
                        }
                    }
                }

                else if (tok.Type == JavaTokenTypes.SLIST)
                {
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == JavaTokenTypes.EXPR)
                {
                    //Extract statements-calls only
                    ExprStmt stmt = new ExprStmt();
                    JavaExprStmt javaStmt = new JavaExprStmt(tok._tok);
                    javaStmt.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }
            CloseScope();
            // Collection is registered after CloseScope. If no EXPR appeared in the header, it
            // stays unset.
            AddRootExpression(graph.Collection, graph.GetType(), "Collection");

            return graph;
        }
    }

    /// <summary>
    /// Builds a GotoStmt from its children, taking a text label from several token types or a case
    /// expression from a JavaExpression child.
    /// </summary>
    public class JavaGotoStmt : JavaStatement, IGotoStmt
    {
        public JavaGotoStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            GotoStmt result = new GotoStmt();

            return GetGraph(result, father);
        }

        public GotoStmt GetGraph(GotoStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                // This check stands apart from the else-if chain below, so a type 102 or 190 token
                // is also tested against the chain. If it is a JavaExpression, CaseLabel is set as
                // well.
                if (tok.Type == 102 || tok.Type == 190)
                    graph.Label = tok.getText();
                // For a type 66 token, the label is taken from its first child's text rather than
                // from the token itself.
                if (tok.Type == 66)
                {
                    graph.Label = tok.getFirstChild().getText();
                }
                else if (tok is JavaExpression)
                    graph.CaseLabel = JavaExpression.Parse((JavaExpression)tok, graph);
                else if (tok.Type == 189)
                    graph.Label = tok.getText();
            }

            // CaseLabel is registered even when only a text label was found, in which case it is
            // unset.
            AddRootExpression(graph.CaseLabel, graph.GetType(), "CaseLabel");
            return graph;
        }


    }

    public class JavaReturnStmt : JavaStatement, IReturnStmt
    {
        public JavaReturnStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ReturnStmt result = new ReturnStmt();

            return GetGraph(result, father);
        }

        public ReturnStmt GetGraph(ReturnStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // If more than one child is an EXPR, the last one wins. A bare return leaves
            // Expression unset.
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavaTokenTypes.EXPR)
                    graph.Expression = JavaExpression.Parse((JavaExpression)tok, graph);
            }
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            return graph;
        }
    }

    /// <summary>
    /// Only the common statement data from base.GetGraph is recorded; no label child is read.
    /// </summary>
    public class JavaBreakStmt : JavaStatement, IBreakStmt
    {
        public JavaBreakStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            BreakStmt result = new BreakStmt();

            return GetGraph(result, father);
        }

        public BreakStmt GetGraph(BreakStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            return graph;
        }
    }

    /// <summary>
    /// Only the common statement data from base.GetGraph is recorded; no label child is read.
    /// </summary>
    public class JavaContinueStmt : JavaStatement, IContinueStmt
    {
        public JavaContinueStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ContinueStmt result = new ContinueStmt();

            return GetGraph(result, father);
        }

        public ContinueStmt GetGraph(ContinueStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            return graph;
        }
    }

    /// <summary>
    /// Collects only children of token type 37 into Statements, inside its own block scope. No
    /// expression is registered.
    /// </summary>
    public class JavaCheckedStmt : JavaStatement, ICheckedStmt
    {
        public JavaCheckedStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            CheckedStmt result = new CheckedStmt();

            return GetGraph(result, father);
        }

        public CheckedStmt GetGraph(CheckedStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                // Children of any other type are ignored. If several type 37 children appear,
                // their statements are appended in order.
                if (tok.Type == 37)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
            }
            CloseScope();
            return graph;
        }
    }

    /// <summary>
    /// Works the same way as JavaCheckedStmt, differing only in the DOM node it produces.
    /// </summary>
    public class JavaUncheckedStmt : JavaStatement, IUncheckedStmt
    {
        public JavaUncheckedStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UncheckedStmt result = new UncheckedStmt();

            return GetGraph(result, father);
        }

        public UncheckedStmt GetGraph(UncheckedStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == 37)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
            }
            CloseScope();

            return graph;
        }
    }

    /// <summary>
    /// Builds a LockStmt whose Target is the locked expression and whose Statements hold the block
    /// body, inside its own scope.
    /// </summary>
    public class JavaLockStmt : JavaStatement, ILockStmt
    {
        public JavaLockStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            LockStmt result = new LockStmt();

            return GetGraph(result, father);

        }

        public LockStmt GetGraph(LockStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavaTokenTypes.SLIST)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == JavaTokenTypes.EXPR)
                    graph.Target = JavaExpression.Parse((JavaExpression)tok, graph);
            }
            CloseScope();
            AddRootExpression(graph.Target, graph.GetType(), "Target");

            return graph;
        }

    }

    /// <summary>
    /// Builds a UsingStmt from a type 16 resource child and an SLIST body. The resource is either
    /// an expression, stored in Target, or a variable declaration, stored in Declaration.
    /// </summary>
    public class JavaUsingStmt : JavaStatement, IUsingStmt
    {
        public JavaUsingStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            UsingStmt result = new UsingStmt();

            return GetGraph(result, father);

        }

        public UsingStmt GetGraph(UsingStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavaTokenTypes.SLIST)
                    ((JavaStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == 16)
                {
                    // Resource children are scanned in order. Any non-expression child is cast to
                    // JavaVariableDeclStmt, and the last such child before an expression sets
                    // Declaration.
                    for (JavaAST rTok = tok.getFirstChild(); rTok != null; rTok = rTok.getNextSibling())
                    {
                        if (rTok is JavaExpression)
                        {
                            graph.Target = JavaExpression.Parse((JavaExpression)rTok, graph);
                            // Only the first expression found becomes Target, and the resource
                            // children after it are not read.
                            break;
                        }
                        else
                        {
                            // The declaration is converted while the using block's scope is open,
                            // so its variables are defined inside that scope.
                            graph.Declaration = (VariableDeclStmt)((JavaVariableDeclStmt)rTok).GetGraph(graph);
                        }
                    }

                }
            }
            CloseScope();
            AddRootExpression(graph.Target, graph.GetType(), "Target");

            return graph;
        }
    }

    /// <summary>
    /// Builds a ThrowStmt whose ToThrow is the thrown expression. No scope is opened, since a throw
    /// has no body.
    /// </summary>
    public class JavaThrowStmt : JavaStatement, IThrowStmt
    {
        public JavaThrowStmt(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ThrowStmt result = new ThrowStmt();

            return GetGraph(result, father);
        }

        public ThrowStmt GetGraph(ThrowStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (JavaAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == JavaTokenTypes.EXPR)
                    graph.ToThrow = JavaExpression.Parse((JavaExpression)tok, graph);
            }

            // ToThrow is the last EXPR child, or null if there is none.
            AddRootExpression(graph.ToThrow, graph.GetType(), "ToThrow");

            return graph;
        }

    }

}

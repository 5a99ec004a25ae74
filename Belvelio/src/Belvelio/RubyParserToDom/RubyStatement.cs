/*
 * Turns statement nodes of a Ruby parse tree into statement graphs of the Dom. Each statement
 * class pairs a public GetGraph(father), which creates an empty graph of its own type, with a
 * typed overload that first runs the shared parsing in RubyStatement and then reads its own child
 * nodes. ParseStatement dispatches on the runtime type of a node, and the control-flow statements
 * call it or RubyStatements and RubyExpression.Parse to fill their nested statements and
 * conditions. Loop and branch bodies are parsed between OpenBlockScope and CloseScope, and most
 * statements register their condition or expression through AddRootExpression after parsing.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
    //Statement is the base class. If an AST node doesn't need parsing they can inherit from RubyStatement
    public class RubyStatement : RubyAST, IStatement
    {
        /// <summary>
        /// Holds the father most recently passed to the protected GetGraph overload.
        /// </summary>
        private CSharpGraph _father;
        public RubyStatement(antlr.BaseAST tok): base(tok)
        {
        }

        /// <summary>
        /// You should never call this method on a statement, only on one of its inheriting class
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            // Only subclasses build a concrete graph; a bare RubyStatement has no Dom type, so
            // this entry point fails with MethodAccessException instead of returning a graph.
            throw new MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// Shared step that every typed GetGraph overload runs first through base.GetGraph: it lets
        /// RubyAST do its generic parsing into the given graph and records the father. The null
        /// return is not used by the overloads, which return their own typed graph.
        /// </summary>
        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            _father = father;

            return null;
        }

        

        /// <summary>
        /// Example of how a method should parse each possible statement type
        /// It can call each the parser function directly if that statement does not need any further parsing of the AST
        /// All AST token classes are appended with the 'Ruby' suffix, to differentiate them from the Dom classes
        /// </summary>
        public static Statement ParseStatement(RubyStatement tok, CSharpGraph father)
        {
            // A null node yields a null statement, so callers can pass an absent child without
            // checking it first.
            if (tok == null)
                return null;

            Statement graph = null;
            // Tests the node against each statement class in turn and calls its GetGraph(father).
            // A node whose type is not in this chain leaves graph null, so the result is null for
            // it as well.
            if (tok is RubyForEachStmt)
                graph = (Statement)((RubyForEachStmt)tok).GetGraph(father);
            else if (tok is RubyLabeledStmt)
                graph = (Statement)((RubyLabeledStmt)tok).GetGraph(father);
            else if (tok is RubyExprStmt)
                graph = (Statement)((RubyExprStmt)tok).GetGraph(father);
            else if (tok is RubyIfStmt)
                graph = (Statement)((RubyIfStmt)tok).GetGraph(father);
            else if (tok is RubySwitchStmt)
                graph = (Statement)((RubySwitchStmt)tok).GetGraph(father);
            else if (tok is RubyIterationForStmt)
                graph = (Statement)((RubyIterationForStmt)tok).GetGraph(father);
            else if (tok is RubyIterationWhileStmt)
                graph = (Statement)((RubyIterationWhileStmt)tok).GetGraph(father);
            else if (tok is RubyIterationDoStmt)
                graph = (Statement)((RubyIterationDoStmt)tok).GetGraph(father);
            else if (tok is RubyReturnStmt)
                graph = (Statement)((RubyReturnStmt)tok).GetGraph(father);
            else if (tok is RubyBreakStmt)
                graph = (Statement)((RubyBreakStmt)tok).GetGraph(father);
            else if (tok is RubyTryCatchFinallyStmt)
                graph = (Statement)((RubyTryCatchFinallyStmt)tok).GetGraph(father);
            else if (tok is RubyThrowStmt)
                graph = (Statement)((RubyThrowStmt)tok).GetGraph(father);

            return graph;
        }
    }


    /// <summary>
    /// Labeled statement: reads a label identifier and the statement it applies to.
    /// </summary>
    public class RubyLabeledStmt : RubyStatement, ILabeledStmt
    {
        public RubyLabeledStmt(antlr.BaseAST tok) : base(tok)
        {

        }

        /// <summary>
        /// Entry point function
        /// Creates the graph and calls the other overload
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Overload receiving the graph of a specific type, this method parses the Ast node into that graph
        /// Should call the parent overload for generic parsing and then create the specific parsing for this statement
        /// </summary>
        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father); //Generic Statement parsing

            // Walks all direct children. If several identifiers or statements appear, each later
            // one overwrites the earlier value, so the last of each kind wins. The inner statement
            // gets this graph as its father.
            for (RubyAST child = (RubyAST)getFirstChild(); child != null; child = (RubyAST)child.getNextSibling())
                if (child is RubyIdent)
                    graph.Label = child.getText();
                else if (child is RubyStatement)
                    graph.Statement = RubyStatement.ParseStatement((RubyStatement)child, graph);
                      
            return graph;
        }
    }

    /// <summary>
    /// Expression used as a statement; also used by the if, for, while and do parsers to wrap a
    /// bare EXPR body node.
    /// </summary>
    public class RubyExprStmt : RubyStatement, IExprStmt
    {
        public RubyExprStmt(antlr.BaseAST tok) : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return GetGraph(graph, father);
        }

        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // By default the expression comes from the first child node.
            RubyAST firstChild = (RubyAST)this.getFirstChild();
     
            // Read if it's Assign Expression then create the Assign Expression Node
            if (ContainsAssignOperator(this.getText()))
            {
                // When the statement text contains an assignment operator, the first child is replaced by an
                // assignment node built over this statement's own token. The whole statement is
                // then parsed as an assignment instead of its first child.
                firstChild = new RubyAssignExpr(this._tok);
            }
            // Only an expression node is parsed. Otherwise Expression keeps whatever the ExprStmt
            // already held, which for a freshly created ExprStmt is its initial value, and that
            // value is still registered below.
            if (firstChild is RubyExpression)
            {
                //Parse it
                graph.Expression = RubyExpression.Parse((RubyExpression)firstChild, graph);
                AddRootExpression(graph.Expression, graph.GetType(),"Expression");
            }
            else
            {
                AddRootExpression(graph.Expression, graph.GetType(),"Expression");
            }

            return graph;
        }

        /// <summary>
        /// Purely textual test for a plain or compound assignment '=' in the statement text. Each
        /// '=' is checked against its neighbours; the first one that passes returns true.
        /// </summary>
        private static bool ContainsAssignOperator(string text)
        {
            for (int i = text.IndexOf('='); i >= 0; i = text.IndexOf('=', i + 1))
            {
                // At the ends of the text a space stands in for the missing neighbour, so '=' at
                // index 0 or at the end is judged only on its other side.
                char prev = i > 0 ? text[i - 1] : ' ';
                char next = i + 1 < text.Length ? text[i + 1] : ' ';
                // Skips '=' that belongs to '==', '=~' or '=>', or that follows '=' or '!'. For
                // example, in "a == b" the '=' at index 2 is skipped because next is '=', and the
                // one at index 3 is skipped because prev is '='; the result is false. "a != b" is
                // false as well.
                if (next == '=' || next == '~' || next == '>' || prev == '=' || prev == '!')
                    continue;
                // '=' after '<' or '>' counts only when that character is doubled, as in a
                // shift-assign. For "a <= b", prev is '<' and text[i-2] is ' ', so it is skipped.
                // For "a <<= b", text[i-2] is '<', so the method returns true.
                if ((prev == '<' || prev == '>') && !(i > 1 && text[i - 2] == prev))
                    continue;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Variable declaration: one optional type node and one or more identifiers.
    /// </summary>
    public class RubyVariableDeclStmt : RubyStatement, IVariableDeclStmt
    {

        public RubyVariableDeclStmt(antlr.BaseAST tok) : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            VariableDeclStmt graph = new VariableDeclStmt();
            return GetGraph(graph, father);
        }

        public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The TYPEREF check runs before the identifier check. Each identifier becomes a
            // RubyDeclarator over that child's token, which appends its declarator to
            // graph.Delcarators.
            for (RubyAST child = (RubyAST)getFirstChild(); child != null; child = (RubyAST)child.getNextSibling())
                if (child.Type == RubyParser.TYPEREF)
                    graph.Type = (TypeRef)((RubyTypeRef)child).GetGraph(graph);
                else if (child is RubyIdent)
                    new RubyDeclarator(child._tok).GetGraph(graph.Delcarators, graph);

            //Once we have all variable declarations in this (Variable declaration in the Dom), we should update all the variables to 
            //share the type of this, Set the type attribute
            foreach (Declarator decl in graph.Delcarators)
                decl.Definition.Type = graph.Type;

            // The type is copied only after the loop, so the type is shared even when the TYPEREF
            // node comes after the identifiers. Each declarator receives whatever graph.Type holds
            // at that point.
            return graph;
        }
    }

    /// <summary>
    /// Constant declaration: same shape as the variable declaration, but qualified identifiers are
    /// accepted as well as plain ones.
    /// </summary>
    public class RubyConstantDeclStmt : RubyStatement, IConstantDeclStmt
    {
       
        public RubyConstantDeclStmt(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstantDeclStmt graph = new ConstantDeclStmt();
            return GetGraph(graph, father);
        }

        public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            for (RubyAST child = (RubyAST)getFirstChild(); child != null; child = (RubyAST)child.getNextSibling())
                if (child.Type == RubyParser.TYPEREF)
                    graph.Type = (TypeRef)((RubyTypeRef)child).GetGraph(graph);
                else if (child is RubyIdent || child is RubyQualIdent)
                {
                    RubyDeclarator decl = new RubyDeclarator(child._tok);
                    decl.GetGraph(graph.Delcarators, graph);
                }
            

            //Once we have all variable declarations in this (Variable declaration in the Dom), we should update all the variables to 
            //share the type of this, Set the type attribute
            foreach (Declarator decl in graph.Delcarators)
                decl.Definition.Type = graph.Type;

            return graph;
        }
    }

    

    /// <summary>
    /// Conditional statement with an optional else part.
    /// </summary>
    public class RubyIfStmt : RubyStatement, IIfStmt
    {
        public RubyIfStmt(antlr.BaseAST tok)
            : base(tok)
        {

        }
        public override IGraph GetGraph(CSharpGraph father)
        {
            IfStmt graph = new IfStmt();
            return GetGraph(graph, father);
        }

        public IfStmt GetGraph(IfStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // Skips leading children that are not expressions. The first expression child is the
            // condition. Without one, no section is parsed and Condition stays unset.
            RubyAST cur = (RubyAST)getFirstChild();
            while (cur != null && !(cur is RubyExpression))
                cur = (RubyAST)cur.getNextSibling();

            if (cur != null)
            {
                graph.Condition = RubyExpression.Parse((RubyExpression)cur, graph);
                // The sibling right after the condition is the true section, and the sibling after
                // that is the false section.
                cur = (RubyAST)cur.getNextSibling();
        

                graph = parseSection(graph, cur, true);

                // Only advances to the else node when a true-section node exists, which also
                // avoids calling getNextSibling on null.
                if (cur != null)
                {
                    cur = (RubyAST)cur.getNextSibling();

                    graph = parseSection(graph, cur, false);
                }
            }


            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }

        /// <summary>
        /// Parses one branch node into either TrueStatements or FalseStatements, chosen by
        /// trueSection. A null node adds nothing. A single statement, a STMT_LIST or a bare EXPR
        /// each get their own OpenBlockScope/CloseScope pair around the parsing.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, RubyAST tok, bool trueSection)
        {
            if (tok == null)
                return graph;

            if (tok is RubyStatement)
            {
                OpenBlockScope();
                // Statements of the section get the IfStmt as their father. A null result, for a
                // type ParseStatement does not handle, is not added.
                Statement stmt = RubyStatement.ParseStatement((RubyStatement)tok, graph);
                if (stmt != null)
                    if (trueSection)
                        graph.TrueStatements.Add(stmt);
                    else
                        graph.FalseStatements.Add(stmt);

                CloseScope();
                
            }

            // This check is separate from the statement check above, so the node's type code is
            // also tested after a RubyStatement has been handled.
            if (tok.Type == RubyParser.STMT_LIST)
            {
                OpenBlockScope();
                if (trueSection)
                    ((RubyStatements)tok).GetGraph(graph.TrueStatements, graph);
                else
                    ((RubyStatements)tok).GetGraph(graph.FalseStatements, graph);
                CloseScope();
            }
            else if (tok.Type == RubyParser.EXPR)
            {
                OpenBlockScope();
                ExprStmt stmt = new ExprStmt();
                // The bare expression is wrapped by building a RubyExprStmt over the same token,
                // so it goes through the same assignment detection as a statement.
                RubyExprStmt rtok = new RubyExprStmt(tok._tok);
                rtok.GetGraph(stmt, graph);

                if (trueSection)
                    graph.TrueStatements.Add(stmt);
                else
                    graph.FalseStatements.Add(stmt);

                CloseScope();
            }

            return graph;
        }
    }

    /// <summary>
    /// Case/when statement: an optional subject expression followed by sections.
    /// </summary>
    public class RubySwitchStmt : RubyStatement, ISwitchStmt
    {
        public RubySwitchStmt(antlr.BaseAST tok)
            : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            SwitchStmt graph = new SwitchStmt();
            return GetGraph(graph, father);
        }

        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            RubyAST cur = (RubyAST)getFirstChild();
            if (cur != null)
            {
                // Condition is set only when the first child is an EXPR. Otherwise it stays unset
                // but is still passed to AddRootExpression below.
                if (cur.Type == RubyParser.EXPR)
                    graph.Condition = RubyExpression.Parse((RubyExpression)cur, graph); //Usually switch(num), where num is the condition

                // The sections parser is built over this statement's token and is given the switch
                // graph to fill, together with the original father.
                RubySwitchSections sections = new RubySwitchSections(this._tok);
                sections.GetGraph(graph, father);
            }

            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }

    }

    /// <summary>
    /// Turns the when and else sections found under PAIR_OP children into Case entries on the
    /// switch graph.
    /// </summary>
    public class RubySwitchSections : RubyAST, ISwitchSections
    {
        public RubySwitchSections(antlr.BaseAST tok)
            : base(tok)
        {

        }

        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father)
        {
            // Only PAIR_OP children are inspected. Inside each one, every WHEN starts a new case
            // and every ELSE starts a case marked IsDefault, in source order.
            for (RubyAST sw = (RubyAST)getFirstChild() ; sw != null; sw = (RubyAST)sw.getNextSibling())
            {
                if (sw.Type == RubyParser.PAIR_OP)
                {
                    for (RubyAST section = (RubyAST)sw.getFirstChild(); section != null; section = (RubyAST)section.getNextSibling() )
                    {
                        if (section.Type == RubyParser.WHEN)
                        {
                            Case caseG = new Case();
                            graph.Cases.Add(GetCaseGraph(section, graph, caseG));
                        }
                        else if (section.Type == RubyParser.ELSE)
                        {
                            Case caseG = new Case();
                            caseG.IsDefault = true;
                            graph.Cases.Add(GetCaseGraph(section,graph, caseG));
                        }

                    }
                }

            }

            return graph;
        }

        /// <summary>
        /// Builds one case starting from the node tok and scanning forward through its later
        /// siblings. Statement lists are appended to the case body, and each WHEN sets Condition
        /// from its first child. The case runs inside its own block scope with the switch graph as
        /// father.
        /// </summary>
        private Case GetCaseGraph(RubyAST tok, CSharpGraph father, Case graph)
        {
            base.GetGraph(graph, father);
            OpenBlockScope();

            for (; tok != null; tok = (RubyAST)tok.getNextSibling())
            {
                if (tok.Type == RubyParser.STMT_LIST)
                    ((RubyStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == RubyParser.WHEN)
                {
                    graph.Condition = RubyExpression.Parse((RubyExpression)tok.getFirstChild(), graph);
                    RubyAST next = (RubyAST)tok.getNextSibling();
                    // Stops when a WHEN is directly followed by another WHEN. For siblings WHEN(a)
                    // WHEN(b) STMT_LIST, the case for a ends with no statements, and the case
                    // built for b, which the outer loop starts next, gets the list.
                    if (next != null && next.Type == RubyParser.WHEN)
                        break;

                }
            }

            // The scope is closed before the condition is registered, matching the OpenBlockScope
            // at the start.
            CloseScope();
            
            AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }


    /// <summary>
    /// C-style for loop: init statements, a test, increment assignments and a body.
    /// </summary>
    public class RubyIterationForStmt : RubyStatement, IIterationStmt
    {
        public RubyIterationForStmt(antlr.BaseAST tok) : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            // Unlike the if parser, the loop opens its scope before the shared parsing, so init
            // variables, test and body all share one scope.
            OpenBlockScope();

            base.GetGraph(graph, father);
            graph.IterationType = IterationType.For;

            // Children are dispatched purely by their type code, so they may appear in any order.
            // Nodes of any other type are ignored.
            for (RubyAST tok = (RubyAST)getFirstChild(); tok != null; tok = (RubyAST)tok.getNextSibling())
            {
                if (tok.Type == RubyParser.INIT)
                    ((RubyStatements)tok).GetGraph(graph.Init, graph); //INIT only has statements AST nodes
                else if (tok.Type == RubyParser.ASSIGNMENT_LIST)
                    ((RubyStatements)tok).GetGraph(graph.Increment, graph); //ASSIGNMENT_LIST only has statements AST nodes
                else if (tok.Type == RubyParser.STMT_LIST)
                    ((RubyStatements)tok).GetGraph(graph.Statements, graph); //STMT_LIST only has statements AST nodes
                else if (tok.Type == RubyParser.COND_EXPR)
                    graph.Test = RubyExpression.Parse((RubyExpression)new RubyExpression(tok._tok), graph);
                else if (tok.Type == RubyParser.EXPR)
                {
                    // A bare EXPR body is wrapped as an ExprStmt and appended after any statements
                    // already collected.
                    ExprStmt stmt = new ExprStmt();
                    RubyExprStmt rtok = new RubyExprStmt(tok._tok);
                    rtok.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }

    /// <summary>
    /// While loop: the first child is the test and the second is the body.
    /// </summary>
    public class RubyIterationWhileStmt : RubyStatement, IIterationStmt
    {
        public RubyIterationWhileStmt(antlr.BaseAST tok) : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);

            graph.IterationType = IterationType.While;

            RubyAST tok = (RubyAST)getFirstChild();

            // Test is set only when the first child is an expression node.
            if (tok != null && tok is RubyExpression)
                graph.Test = RubyExpression.Parse((RubyExpression)tok, graph);

            // The body is the sibling right after the first child and may be a statement list or a
            // single expression.
            tok = (RubyAST)tok.getNextSibling();
                  
            if( tok != null)
            {
                if(tok.Type == RubyParser.STMT_LIST)
                    ((RubyStatements)tok).GetGraph(graph.Statements, graph);
                else if(tok.Type == RubyParser.EXPR)
                {
                    ExprStmt stmt = new ExprStmt();
                    RubyExprStmt rtok = new RubyExprStmt(tok._tok);
                    rtok.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(),"Test");

            return graph;
        }
    }

    /// <summary>
    /// Do loop: the body comes first and the test follows it, the reverse of the while layout.
    /// </summary>
    public class RubyIterationDoStmt : RubyStatement, IIterationStmt
    {
        public RubyIterationDoStmt(antlr.BaseAST tok)
            : base(tok)
        {

        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IterationStmt graph = new IterationStmt();
            return GetGraph(graph, father);
        }

        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father)
        {
            OpenBlockScope();
            base.GetGraph(graph, father);

            graph.IterationType = IterationType.Do;

            RubyAST tok = (RubyAST)getFirstChild();

            // The first child is the body, either a statement list or a single expression wrapped
            // as an ExprStmt.
            if (tok != null)
            {
                if (tok.Type == RubyParser.STMT_LIST)
                    ((RubyStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == RubyParser.EXPR)
                {
                    ExprStmt stmt = new ExprStmt();
                    RubyExprStmt rtok = new RubyExprStmt(tok._tok);
                    rtok.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            tok = (RubyAST)tok.getNextSibling();
            if (tok != null)
            {
                // The test is taken from the next sibling only when that node is an EXPR. It is
                // rewrapped as a RubyExpression before parsing.
                if (tok.Type == RubyParser.EXPR)
                    graph.Test = RubyExpression.Parse(new RubyExpression(tok._tok), graph);
            }


            CloseScope();

            AddRootExpression(graph.Test, graph.GetType(), "Test");

            return graph;
        }
    }


    /// <summary>
    /// Init section of a for loop; all parsing is inherited from RubyStatements, and this class
    /// only ties that behaviour to IInitStmt.
    /// </summary>
    public class RubyInitStmt : RubyStatements, IInitStmt
    {
        public RubyInitStmt(antlr.BaseAST tok)
            : base(tok)
        {

        }
    }

    /// <summary>
    /// Increment section of a for loop; like RubyInitStmt, it adds nothing but the IIncStmt
    /// interface to RubyStatements.
    /// </summary>
    public class RubyIncStmt : RubyStatements, IIncStmt
    {
        public RubyIncStmt(antlr.BaseAST tok)
            : base(tok)
        {

        }
    }

}

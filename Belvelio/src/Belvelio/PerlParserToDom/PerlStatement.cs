/*
 * Converts Perl parse-tree statement nodes into DOM statement graphs. ParseStatement picks the
 * concrete subclass for a node, and that subclass's public GetGraph(father) creates an empty DOM
 * node and fills it through a typed GetGraph overload. Each overload first calls the protected
 * base GetGraph to link the new node to its father, then walks its children, recursing through
 * ParseStatement, PerlStatements.GetGraph or PerlExpression.Parse for nested parts. Branch and
 * loop bodies are parsed between OpenBlockScope and CloseScope, and conditions, tests and
 * statement expressions are registered with AddRootExpression once their children are built.
 */
namespace Belvelio.PerlParserToDom {
    using System;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;

    /// <summary>
    /// Common base for every statement node; subclasses override the public GetGraph and call the
    /// protected overload for the shared linking step.
    /// </summary>
    public class PerlStatement : PerlAST, IStatement {
        /// <summary>
        /// Set to the father graph by the protected GetGraph; nothing in this file reads it.
        /// </summary>
        private CSharpGraph _father = null;

        public PerlStatement(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            // The base class cannot build a graph on its own, so only subclasses that override
            // this method produce output; ParseStatement always casts to a concrete subclass
            // before calling it.
            throw new System.MethodAccessException("Code should never call GetGraph() on Statement");
        }
        /// <summary>
        /// Runs PerlAST's linking of graph to father and records the father, then returns null;
        /// subclasses call it as base.GetGraph, ignore the result and return their own typed graph.
        /// </summary>
        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father) {
            base.GetGraph(graph, father);
            this._father = father;
            // To avoid circular references empty Expression classes should NOT be returned
            return null;
        }

        /// <summary>
        /// Returns null for a null token and for any node that matches no branch. The first two
        /// tests use the runtime class and the rest use the token type, so a node with, for
        /// example, IF_STMT type must really be a PerlIfStmt or the cast throws
        /// InvalidCastException. Earlier branches win, so a PerlExprStmt is handled as an
        /// expression statement whatever its token type.
        /// </summary>
        public static Statement ParseStatement(PerlStatement tok, CSharpGraph father) {
            if (tok == null) {
                return null;
            }
            Statement statement = null;
            if (tok is PerlForEachStmt) {
                statement = (ForEachStmt) ((PerlForEachStmt) tok).GetGraph(father);
            } else if (tok is PerlExprStmt) {
                statement = (ExprStmt) ((PerlExprStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.VARIABLE_DECL_STMT) {
                statement = (VariableDeclStmt) ((PerlVariableDeclStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.IF_STMT) {
                statement = (IfStmt) ((PerlIfStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.SWITCH_STMT) {
                statement = (SwitchStmt) ((PerlSwitchStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.FOR) {
                statement = (IterationStmt) ((PerlIterationForStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.WHILE) {
                statement = (IterationStmt) ((PerlIterationWhileStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.DO) {
                statement = (IterationStmt) ((PerlIterationDoStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.RETURN_STMT) {
                statement = (ReturnStmt) ((PerlReturnStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.CONTINUE_STMT) {
                statement = (ContinueStmt) ((PerlContinueStmt) tok).GetGraph(father);
            } else if (tok.Type == PerlDefTokenTypes.USE) {
                statement = (UsingStmt) ((PerlUsingStmt) tok).GetGraph(father);
            }
            return statement;
        }
    }

    // labeled
    // The statement form of a semicolon takes the form :
    //      ID ':' stmt             
    public class PerlLabeledStmt : PerlStatement, ILabeledStmt {
        public PerlLabeledStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            // The label comes from a PerlIdent child and the inner statement from a PerlStatement
            // child; if several of either appear, the last one seen wins.
            LabeledStmt graph = new LabeledStmt();
            return this.GetGraph(graph, father);
        }
        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);     

            for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling()) {

                if (child is PerlIdent) {
                    graph.Label = ((PerlIdent)child).getText();
                } else if (child is PerlStatement) {
                    // The inner statement's father is the label graph, not the label's own father,
                    // so the statement hangs under the LabeledStmt in the DOM.
                    graph.Statement = PerlStatement.ParseStatement((PerlStatement)child, graph);
                }
            }
            return graph;
        }
    }

    // exprstmt
    public class PerlExprStmt : PerlStatement, IExprStmt {
        public PerlExprStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            ExprStmt graph = new ExprStmt();
            return this.GetGraph(graph, father);
        }
        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);     

			// Only the first child is examined; any later siblings are ignored.
			PerlAST exp = this.getFirstChild();
			if (exp is PerlExpression) {
				graph.Expression = PerlExpression.Parse((PerlExpression)exp, graph);
				// The expression is registered as the root expression under the property name
				// "Expression" of the ExprStmt type.
				base.AddRootExpression(graph.Expression, graph.GetType(), "Expression");
			} else {
                // Problem - should NEVER hit this because we are REQUIRED to have some sort of expression for ExprStmt
                base.AddRootExpression(graph.Expression, graph.GetType(), "Expression");
			}
			return graph;
        }
    }

    // variabledeclstmt
    public class PerlVariableDeclStmt : PerlStatement, IVariableDeclStmt {
        public PerlVariableDeclStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            VariableDeclStmt graph = new VariableDeclStmt();
            return this.GetGraph(graph, father);
        }
        public VariableDeclStmt GetGraph(VariableDeclStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);     

            // Children are handled by token type: TYPE_REF sets the declared type, a TYPE whose
            // first child is an ident or qualIdent is passed over with no output, and any other
            // TYPE or DECLARATOR becomes a declarator. The first child of a TYPE node is read only
            // after the TYPE check succeeds.
            for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling()) {

                if (child.Type == PerlDefTokenTypes.TYPE_REF) {
                    graph.Type = (TypeRef) ((PerlTypeRef)child).GetGraph(graph);
				
                // To handle using qualifiers
                // To create namespaces from qualified names.
                } else if (child.Type == PerlDefTokenTypes.TYPE && 
                    (child.getFirstChild().Type == PerlDefTokenTypes.qualIdent || child.getFirstChild().Type == PerlDefTokenTypes.ident)) {
                        
                } else if (child.Type == PerlDefTokenTypes.DECLARATOR || child.Type == PerlDefTokenTypes.TYPE) {
                    // A fresh PerlDeclarator wrapper is built over the child's underlying token
                    // rather than casting the child, and it appends its results to
                    // graph.Delcarators with this statement as father.
                    PerlDeclarator d = new PerlDeclarator(child._tok);
                    d.GetGraph(graph.Delcarators, graph);
                }
            }
            // Statements that don't define a type (e.g. event delegation in csharp) are being 
            // passed through grammar parser. So we shouldn't crash here, but just give them an unknown type.
            if (graph.Type == null)
            {
                // When no TYPE_REF child was found, a TypeRef named "CxObject" is created so later
                // steps always have a type to assign.
                TypeRef tr = new TypeRef();
                // mno is incremented before the assignment, so the TypeRef and the counter share
                // the new value: with mno at 7, both become 8.
                tr._no = mno = mno+1;
                tr.TypeName = "CxObject";
                tr._father = graph;
                // The fallback type is registered as a symbol under its own name, like other type
                // references.
                AddSymbol(tr, tr.TypeName);
                graph.Type = tr;
            }

            // Runs after the fallback, so every declarator's definition receives a non-null type,
            // including declarators parsed before the TYPE_REF child appeared.
            foreach (Declarator d in graph.Delcarators) {
                d.Definition.Type = graph.Type;
            }

            return graph;
        }
    }

    // constantdeclstmt
    public class PerlConstantDeclStmt : PerlStatement, IConstantDeclStmt {
        /// <summary>
        /// Same procedure as the variable declaration statement, except that a PerlQualIdent child
        /// also yields a declarator.
        /// </summary>
        public PerlConstantDeclStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            ConstantDeclStmt graph = new ConstantDeclStmt();
            return this.GetGraph(graph, father);
        }
        public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);

            for (PerlAST child = this.getFirstChild(); child != null; child = child.getNextSibling()) {

                if (child.Type == PerlDefTokenTypes.TYPE_REF) {
                    graph.Type = (TypeRef) ((PerlTypeRef)child).GetGraph(graph);
				
                // To handle using qualifiers
                // To create namespaces from qualified names.
                } else if (child.Type == PerlDefTokenTypes.TYPE && 
                    (child.getFirstChild().Type == PerlDefTokenTypes.qualIdent || child.getFirstChild().Type == PerlDefTokenTypes.ident)) {

                } else if (child.Type == PerlDefTokenTypes.DECLARATOR || child.Type == PerlDefTokenTypes.TYPE || child is PerlQualIdent) {
                    // Any DECLARATOR, any TYPE not caught by the empty branch above, or a
                    // PerlQualIdent child is wrapped as a PerlDeclarator over its token and
                    // appended to graph.Delcarators.
                    PerlDeclarator d = new PerlDeclarator(child._tok);
                    d.GetGraph(graph.Delcarators, graph);
                }
            }

            // Statements that don't define a type (e.g. event delegation in csharp) are being 
            // passed through grammar parser. So we shouldn't crash here, but just give them an unknown type.
            if (graph.Type == null)
            {
                TypeRef tr = new TypeRef();
                // Same numbering as for variables: the counter is bumped and the new value is
                // stored on the fallback TypeRef.
                tr._no = mno = mno+1;
                tr.TypeName = "CxObject";
                tr._father = graph;
                AddSymbol(tr, tr.TypeName);
                graph.Type = tr;
            }
            // Declarators take the statement's final type, whether parsed from TYPE_REF or created
            // as the "CxObject" fallback.
            foreach (Declarator d in graph.Delcarators) {
                d.Definition.Type = graph.Type;
            }
            return graph;
        }
    }

    // ifstmt
    public class PerlIfStmt : PerlStatement, IIfStmt {
        public PerlIfStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            IfStmt graph = new IfStmt();
            return this.GetGraph(graph, father);
        }
        public IfStmt GetGraph(IfStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);

            // Children come in order: the condition, then the true branch, then an optional else
            // branch. The condition is cast straight to PerlExpression.
            PerlAST p = this.getFirstChild();
            if (p != null) {

                graph.Condition = PerlExpression.Parse((PerlExpression)p, graph);	
                // p now points at the true branch, or is null when the if has only a condition.
                p = p.getNextSibling();
                
                // Retrieve the true statement(s)
                graph = this.parseSection(graph, p, true);
                
                // Moves to the else branch only when a true branch exists; if there is no else, p
                // becomes null and parseSection returns the graph unchanged.
                if (p != null) {
                    p = p.getNextSibling();
                    
                    // Retrieve the else statement(s)
                    graph = this.parseSection(graph, p, false);
                }
            }

            // Runs even when the node has no children, in which case Condition is still null when
            // registered.
            base.AddRootExpression(graph.Condition, graph.GetType(), "Condition");
            return graph;
        }

        /// <summary>
        /// A branch can be a single statement node, a STATEMENTS list or a bare EXPR. Each shape is
        /// parsed inside its own block scope and added to TrueStatements or FalseStatements
        /// depending on trueSection. A null branch returns the graph untouched.
        /// </summary>
        private IfStmt parseSection(IfStmt graph, PerlAST tok, bool trueSection) {
            if (tok == null) {
                return graph;
            }
            if (tok is PerlStatement) {
                base.OpenBlockScope();
                // ParseStatement returns null for node kinds it does not recognise; those are
                // dropped rather than added to the branch list.
                Statement stmt = PerlStatement.ParseStatement((PerlStatement)tok, graph);
                if (stmt != null) {
                    if (trueSection) {
                        graph.TrueStatements.Add(stmt);
                    } else {
                        graph.FalseStatements.Add(stmt);
                    }
                }                
                base.CloseScope();
            }
            if (tok.Type == PerlDefTokenTypes.STATEMENTS) {
                base.OpenBlockScope();
                if (trueSection) {
                    ((PerlStatements)tok).GetGraph(graph.TrueStatements, graph);
                } else {
                    ((PerlStatements)tok).GetGraph(graph.FalseStatements, graph);
                }
                base.CloseScope();

            } else if (tok.Type == PerlTokenTypes.EXPR) {
                base.OpenBlockScope();
                ExprStmt stmt = new ExprStmt();
                // A bare expression branch is wrapped in a new PerlExprStmt over the same token,
                // so its first child becomes the expression of a synthesized ExprStmt.
                PerlExprStmt p = new PerlExprStmt(tok._tok);
                p.GetGraph(stmt, graph);
                if (trueSection) {
                    graph.TrueStatements.Add(stmt);
                } else {
                    graph.FalseStatements.Add(stmt);
                }
                base.CloseScope();
            }
            return graph;
        }
    }

    // switchstmt
    public class PerlSwitchStmt : PerlStatement, ISwitchStmt {
        public PerlSwitchStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            SwitchStmt graph = new SwitchStmt();
            return this.GetGraph(graph, father);
        }
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father) {
            base.GetGraph(graph, father);     

            // Pull the condition expression and each of the case statements and
            // parse both of them down into their graph representations and add them
            // as children.
            PerlAST child = this.getFirstChild();
            if (child != null) {
                // The condition is set only when the first child is an EXPR node; otherwise
                // Condition stays null.
                if (child.Type == PerlTokenTypes.EXPR) {
                    graph.Condition = PerlExpression.Parse((PerlExpression)child, graph);
                }
                // The sections helper is built over this switch's own token, so it walks the same
                // children the condition came from and scans each child's children for case
                // starts.
                PerlSwitchSections pss = new PerlSwitchSections(this._tok);
                // The switch's own father is passed here, but each case is linked with the
                // SwitchStmt as its father inside GetCaseGraph.
                pss.GetGraph(graph, father);
            }

            base.AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }

    // switchsections
    public class PerlSwitchSections : PerlAST, ISwitchSections {
        public PerlSwitchSections(antlr.BaseAST tok) : base(tok) {}

        /// <summary>
        /// Cases are added in source order. A CASE node starts a normal case, and a SWITCH-typed
        /// node starts the default case.
        /// </summary>
        public SwitchStmt GetGraph(SwitchStmt graph, CSharpGraph father) {
            // Two-level walk: every CASE or SWITCH grandchild starts a new Case, and GetCaseGraph
            // then continues along that grandchild's following siblings to collect its condition
            // and statements.
            PerlAST child = this.getFirstChild();
            while (child != null) {
                PerlAST grandChild = child.getFirstChild();

                while (grandChild != null) {                    
                    // Non-default case statement
                    if (grandChild.Type == PerlTokenTypes.CASE) {
                        Case c = new Case();
                        graph.Cases.Add(this.GetCaseGraph(grandChild, graph, c));
                    } else if (grandChild.Type == PerlDefTokenTypes.SWITCH) {
                        Case c = new Case();
                        c.IsDefault = true;
                        graph.Cases.Add(this.GetCaseGraph(grandChild, graph, c));
                    }
                    grandChild = grandChild.getNextSibling();
                }
                child = child.getNextSibling();
            }
            return graph;
        }

        // Given this type of structure for a case:
        // SWITCH EXPR COLON STATEMENTS
        // we have to parse out all of the statements and return them as a set of children
        // for the case graph.
        private Case GetCaseGraph(PerlAST tok, CSharpGraph father, Case graph) {
            // Starting at tok, the loop walks siblings: STATEMENTS nodes are appended to the
            // case's statements, and a CASE node sets Condition from its first child. A SWITCH
            // start node (the default case) matches neither branch and is simply skipped. For the
            // sibling run CASE a, CASE b, STATEMENTS s, the case started at a gets Condition a and
            // stops at once, while the case started at b gets Condition b and statements s.
            PerlAST child = null;
            base.GetGraph(graph, father);
            base.OpenBlockScope();
            while (tok != null) {
                // Add the statement to our statement collection
                if (tok.Type == PerlDefTokenTypes.STATEMENTS) {
                    ((PerlStatements)tok).GetGraph(graph.Statements, (CSharpGraph)graph);
                } else if (tok.Type == PerlTokenTypes.CASE) {
                    // Got the condition!
                    graph.Condition = PerlExpression.Parse((PerlExpression)tok.getFirstChild(), graph);
                    // child is used only to look ahead one sibling; tok itself is advanced at the
                    // bottom of the loop.
                    child = tok;

                    // We kinda cheat by looking at the next statement - if it's another case condition, we're done
                    child = child.getNextSibling();
                    // A CASE directly followed by another CASE has no statements of its own, so
                    // this case ends here and the next CASE becomes a separate case.
                    if (child.Type == PerlTokenTypes.CASE) {
                        break;
                    }
                }
                tok = tok.getNextSibling();
            }
            // The scope opened for the case body is closed before the condition is registered; for
            // a default case Condition is still null.
            base.CloseScope();
            base.AddRootExpression(graph.Condition, graph.GetType(), "Condition");

            return graph;
        }
    }

    public class PerlIterationForStmt : PerlStatement, IIterationStmt {
        public PerlIterationForStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            IterationStmt graph = new IterationStmt();
            return this.GetGraph(graph, father);
        }
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father) {
            // The scope is opened before linking, so the loop node, its init declarations and its
            // body all share one block scope.
            base.OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.For;

            // Children are handled by token type in any order; STATEMENTS lists and bare EXPR
            // nodes both append to Statements in the order they appear.
            PerlAST child = this.getFirstChild();
            while (child != null) {
                if (child.Type == PerlDefTokenTypes.FOR_INIT) {
                    ((PerlStatements)child).GetGraph(graph.Init, graph);
                } else if (child.Type == PerlDefTokenTypes.FOR_INCR) {
                    ((PerlStatements)child).GetGraph(graph.Increment, graph);
                } else if (child.Type == PerlDefTokenTypes.STATEMENTS) {
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                } else if (child.Type == PerlDefTokenTypes.FOR_EXPRESSION) {
                    // The FOR_EXPRESSION node is wrapped in a new PerlExpression over the same
                    // token to become the loop test.
                    graph.Test = PerlExpression.Parse(new PerlExpression(child._tok), graph);
                } else if (child.Type == PerlTokenTypes.EXPR) {
                    ExprStmt stmt = new ExprStmt();
                    PerlExprStmt p = new PerlExprStmt(child._tok);
                    p.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
                child = child.getNextSibling();
            }

            base.CloseScope();
            // The test is registered after the scope closes; a for loop with no FOR_EXPRESSION
            // child registers a null Test.
            base.AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }

    public class PerlIterationWhileStmt : PerlStatement, IIterationStmt {
        public PerlIterationWhileStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            IterationStmt graph = new IterationStmt();
            return this.GetGraph(graph, father);
        }
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father) {
            // Same scope order as the for loop: the scope opens before the node is linked to its
            // father.
            base.OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.While;

            PerlAST child = this.getFirstChild();
            // The test is the first child only when it is an EXPR node; otherwise Test stays
            // null.
            if (child != null && child.Type == PerlTokenTypes.EXPR) {
                graph.Test = PerlExpression.Parse(new PerlExpression(child._tok), graph);
            }
            
            // Can have no body on a while() loop, so check if we have one!
            child = child.getNextSibling();
            // The second child is the body, either a STATEMENTS list or a single EXPR wrapped as
            // an ExprStmt; any other kind leaves Statements empty.
            if (child != null) {
                if (child.Type == PerlDefTokenTypes.STATEMENTS) {
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                } else if (child.Type == PerlTokenTypes.EXPR) {
                    ExprStmt stmt = new ExprStmt();
                    PerlExprStmt p = new PerlExprStmt(child._tok);
                    p.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            base.CloseScope();
            // Test is null here when the first child was not an EXPR node.
            base.AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }

    public class PerlIterationDoStmt : PerlStatement, IIterationStmt {
        public PerlIterationDoStmt(antlr.BaseAST tok) : base(tok) {}

        public override IGraph GetGraph(CSharpGraph father) {
            IterationStmt graph = new IterationStmt();
            return this.GetGraph(graph, father);
        }
        /// <summary>
        /// The order of a do loop is the reverse of a while loop: the body comes first and the test
        /// second.
        /// </summary>
        public IterationStmt GetGraph(IterationStmt graph, CSharpGraph father) {
            base.OpenBlockScope();
            base.GetGraph(graph, father);
            graph.IterationType = IterationType.Do;

            // The body is either a STATEMENTS list or a single EXPR wrapped as an ExprStmt, as in
            // the while loop.
            PerlAST child = this.getFirstChild();
            if (child != null) {

                if (child.Type == PerlDefTokenTypes.STATEMENTS) {
                    ((PerlStatements)child).GetGraph(graph.Statements, graph);
                } else if (child.Type == PerlTokenTypes.EXPR) {
                    ExprStmt stmt = new ExprStmt();
                    PerlExprStmt p = new PerlExprStmt(child._tok);
                    p.GetGraph(stmt, graph);
                    graph.Statements.Add(stmt);
                }
            }

            // The sibling after the body is taken as the test, and only an EXPR node sets it.
            child = child.getNextSibling();
            if (child != null) {
                if (child.Type == PerlTokenTypes.EXPR) {
                    graph.Test = PerlExpression.Parse(new PerlExpression(child._tok), graph);
                }
            }

            base.CloseScope();
            // A do loop without an EXPR test registers a null Test.
            base.AddRootExpression(graph.Test, graph.GetType(), "Test");
            return graph;
        }
    }

    /// <summary>
    /// Takes all of its parsing behaviour from PerlStatements; it only adds the constructor and
    /// marks the node as an IInitStmt.
    /// </summary>
    public class PerlInitStmt : PerlStatements, IInitStmt {
        public PerlInitStmt(antlr.BaseAST tok) : base(tok) {}
    }
}

/*
 * Builds Belvelio Dom statement graphs from C++ parser AST nodes: labels, expression statements,
 * variable and constant declarations, if, switch, for and while. Each class has a GetGraph
 * override that creates an empty Dom node and passes it to a typed GetGraph overload. That
 * overload calls base.GetGraph first and then walks the node's children by token type, filling in
 * the Dom fields. Nested statements and expressions are handed to CPPStatement.ParseStatement,
 * CPPStatements.GetGraph and CPPExpression.Parse. Bodies are parsed between OpenBlockScope and
 * CloseScope, and each condition, test or initializer is registered with AddRootExpression after
 * it is built.
 */
using System;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.ParserToDom;
using System.Reflection;
using GARVILIO.Const;

namespace Belvelio.CPPParserToDom
{
	/// <summary>
	/// Only the label text is taken from the labeled statement node; its first child must exist, or
	/// getText is called on null.
	/// </summary>
	public class CPPLabeledStmt : CPPStatement, ILabeledStmt
    {
		public 	CPPLabeledStmt(antlr.BaseAST tok):base(tok) {}

		/// <summary>
		/// The override supplies a fresh node; the typed overload below can also fill a node the
		/// caller already created.
		/// </summary>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.LabeledStmt graph = new Belvelio.Dom.LabeledStmt();
			return GetGraph(graph, father);
		}
        public Dom.LabeledStmt GetGraph(Dom.LabeledStmt graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

            //first child - label
            graph.Label = getFirstChild().getText();

			return graph;
		}
    }

	public class CPPExprStmt : CPPStatement, IExprStmt
	{
		public 	CPPExprStmt(antlr.BaseAST tok):base(tok) {}
		
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ExprStmt graph = new Belvelio.Dom.ExprStmt();
			return GetGraph(graph, father);
		}
        public Dom.ExprStmt GetGraph(Dom.ExprStmt graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// A first child that is not a CPPExpression leaves Expression untouched, but
			// AddRootExpression still runs and registers whatever Expression holds under the name
			// "Expression".
			CPPAST tok = getFirstChild();
			if(tok is CPPExpression)
				graph.Expression = CPPExpression.Parse((CPPExpression)tok, graph);
            AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            
            return graph;
        }
    }

	public class CPPVariableDeclStmt : CPPStatement, IVariableDeclStmt
	{
		public 	CPPVariableDeclStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.VariableDeclStmt graph = new Belvelio.Dom.VariableDeclStmt();
			return GetGraph(graph, father);
		}


        /// <summary>
        /// Each child's text is mapped to one flag and ORed into the result, and unrecognised texts
        /// are ignored. "friend" counts as Public, "=" counts as Abstract and "const" counts as
        /// Readonly. For example, children "static" and "const" give Static | Readonly, and a node
        /// with no children returns Empty.
        /// </summary>
        protected Belvelio.Dom.Modifiers ParseModifiers(CPPModifierAttributes tok)
        {
            if (tok.getNumberOfChildren() == 0)
                return Belvelio.Dom.Modifiers.Empty;

            CPPAST child = tok.getFirstChild();
            Belvelio.Dom.Modifiers result = Belvelio.Dom.Modifiers.Empty;
            while (child != null)
            {
                switch (child.getText())
                {
                    case "new": { result |= Belvelio.Dom.Modifiers.New; break; }
                    case "public": case "friend":
                        { result |= Belvelio.Dom.Modifiers.Public; break; }
                    case "protected": { result |= Belvelio.Dom.Modifiers.Protected; break; }
                    case "private": { result |= Belvelio.Dom.Modifiers.Private; break; }
                    case "static": { result |= Belvelio.Dom.Modifiers.Static; break; }
                    case "virtual": { result |= Belvelio.Dom.Modifiers.Virtual; break; }
                    case "sealed": { result |= Belvelio.Dom.Modifiers.Sealed; break; }
                    case "override": { result |= Belvelio.Dom.Modifiers.Override; break; }
                    case "=": { result |= Belvelio.Dom.Modifiers.Abstract; break; }
                    case "extern": { result |= Belvelio.Dom.Modifiers.Extern; break; }
                    case "const": { result |= Belvelio.Dom.Modifiers.Readonly; break; }
                    case "volatile": { result |= Belvelio.Dom.Modifiers.Volatile; break; }
                }
                child = child.getNextSibling();
            }

            return result;
        }

        /// <summary>
        /// The children are walked once in order. A Type token sets graph.Type, an ID or template
        /// instance names the declarator, DECL_ATTRIBUTE adds modifiers, ObjectCreateExpr builds a
        /// constructor call, INDEX handles arrays and REF unwraps references. At the end every
        /// declarator's definition receives graph.Type.
        /// </summary>
        public Dom.VariableDeclStmt GetGraph(Dom.VariableDeclStmt graph, Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // These two let the walk descend into an INDEX node's children; when they run out, the
            // walk resumes at the sibling after that INDEX node.
            bool rankAssign = false;
            CPPAST oldChild = null;
            CPPAST child = getFirstChild();

            while (child != null)
            {
                // Each child is handled inside try, so an exception is logged and the walk moves
                // on to the next sibling instead of abandoning the declaration.
                try
                {
                    if (child.Type == CPPParserTokenTypes.Type) //variable type
                        graph.Type = (Dom.TypeRef)((CPPTypeRef)child).GetGraph(graph);
                    else if ((CPPParserTokenTypes.ID == child.Type) ||//variable name
                     (CPPParserTokenTypes.TEMPLATE_INST == child.Type))
                    {
                        // For a template instance, its first child is the token used as the name.
                        if (CPPParserTokenTypes.TEMPLATE_INST == child.Type)
                            child = child.getFirstChild();

                        if (graph.Delcarators.Count == 0)
                        {
                            CPPDeclarator cppDec = new CPPDeclarator(child._tok);
                            cppDec.GetGraph(graph.Delcarators, graph);
                        }
                        else
                        {
                            graph.Delcarators[0].Name = child.getText();
                            AddDefinition(graph.Delcarators[0], graph.Delcarators[0].Name, null);
                            graph.Delcarators[0].LinePragma = child.LinePragma;
                        }
                    }
                    else if (CPPParserTokenTypes.DECL_ATTRIBUTE == child.Type)
                    {
                        graph.Attributes |= ParseModifiers((CPPModifierAttributes)child);
                    }
                    else if (CPPParserTokenTypes.ObjectCreateExpr == child.Type &&  // object creation
                        child.getFirstChild() != null)
                    {
                        // The creation expression becomes declarator 0's initializer, so a name
                        // token must come before it; otherwise indexing Delcarators throws and the
                        // catch logs it. CreateType is read from graph.Type at this moment, so
                        // only a Type token already seen is used.
                        Dom.ObjectCreateExpr ocExpr = new Dom.ObjectCreateExpr();
                        ocExpr._father = graph;
                        ocExpr.Parameters._father = ocExpr;
                        graph.Delcarators[0].InitExpression = ocExpr;
                        ocExpr.ConstructorDefinition = new Definition();
                        ocExpr.CreateType = graph.Type;
                        AddRootExpression(ocExpr, ocExpr.GetType(), "InitExpression");

                        // From here child walks the creation node's children until it becomes
                        // null.
                        child = child.getFirstChild();
                        while (child != null)
                        {
                            if (child.Type == CPPParserTokenTypes.EXPR_LIST)//parenthesized args
                            {
                                // Nested EXPR_LIST wrappers are stripped down to the first
                                // non-list node. Each consecutive expression sibling then becomes
                                // one constructor parameter, and the loop stops at the first
                                // non-expression.
                                while (child.Type == CPPParserTokenTypes.EXPR_LIST)
                                {
                                    child = child.getFirstChild();
                                }
                                while (child is CPPExpression)
                                {
                                    child = oneExpression(child, ocExpr);
                                }

                            }
                            else if (child is CPPExpression)
                            {

                                child = oneExpression(child, ocExpr);
                            }
                            else
                            {
                                // Tokens that are neither argument lists nor expressions are
                                // skipped.
                                child = child.getNextSibling();
                                continue;
                            }
                        }

                        // child is null here, so continue ends the outer loop. Siblings after the
                        // ObjectCreateExpr node are never visited, and the sibling step at the
                        // bottom is skipped.
                        continue;
                    }
                    else if (CPPParserTokenTypes.INDEX == child.Type)
                    {
                        //rank assign
                        CPPAST idTok = child.getNextSibling();
                        // An INDEX followed by an identifier becomes a new declarator whose
                        // initializer is an empty ArrayCreateExpr. An INDEX with no following
                        // sibling adds one rank to graph.Type instead.
                        if (idTok != null)
                        {
                            Dom.Declarator d = new Dom.Declarator();
                            d._father = graph;
                            d.Name = idTok.getText();

                            d.InitExpression = new Dom.ArrayCreateExpr();
                            Dom.ArrayCreateExpr arrayCE = (Dom.ArrayCreateExpr)d.InitExpression;
                            arrayCE._father = d;
                            arrayCE.Initializer = new Dom.ArrayInitializer();
                            arrayCE.Initializer._father = arrayCE;

                            //This CPP AST "if part" have been added for support initializer values (Element[] nA1 = new Element[] { E1, E2 };)
                            CPPAST assignTok = idTok.getNextSibling();
                            // If the identifier is followed by an assignment whose first child is
                            // an array initializer, that initializer replaces the empty one.
                            if (assignTok is CPPAssignExpr)
                            {
                                assignTok = assignTok.getFirstChild();
                                if (assignTok is CPPArrayInitExpr)
                                    arrayCE.Initializer = (Dom.ArrayInitializer)(CPPExpression.Parse(new CPPArrayInitExpr(assignTok._tok), graph.Delcarators));
                            }

                            // The INDEX node's first child is parsed as the size. It is added to
                            // Sizes only when parsing returned an expression.
                            if (child.getFirstChild() != null)
                            {
                                Dom.Expression initExpr = CPPExpression.Parse((CPPExpression)child.getFirstChild(), arrayCE.Sizes);
                                if (arrayCE.Sizes != null && initExpr != null)
                                {
                                    arrayCE.Sizes.Add(initExpr);
                                    initExpr._father = arrayCE.Sizes;
                                }
                            }

                            d.InitExpression._father = d;
                            AddDefinition(d, d.Name, null);
                            graph.Delcarators.Add(d);
                        }
                        else
                        {
                            // Each such INDEX adds a RankSpecifier of one dimension, so two INDEX
                            // nodes give a type with two single-dimension ranks.
                            Belvelio.Dom.RankSpecifier rs = new Belvelio.Dom.RankSpecifier();
                            rs.Dimensions = 1;
                            rs._father = graph.Type;
                            graph.Type.ArrayRanks.Add(rs);
                        }
                        // With children present, the walk descends into them and sets rankAssign.
                        // The size expression is therefore also seen by the main loop, and once
                        // those children are exhausted the walk returns to the INDEX node's next
                        // sibling.
                        if (child.getFirstChild() != null)
                        {
                            oldChild = child;
                            child = child.getFirstChild();
                            rankAssign = true;
                            continue;
                        }

                    }
                    else if (CPPParserTokenTypes.REF == child.Type)
                    {
                        // Nested REF nodes are descended until a non-REF token is reached, and
                        // that token names declarator 0, creating it if none exists yet. The loop
                        // then continues along the siblings of the token reached, not along those
                        // of the REF node.
                        for (CPPAST tok = child.getFirstChild(); tok != null; tok = tok.getNextSibling())
                        {
                            while (tok != null && tok.Type == CPPParserTokenTypes.REF)
                                tok = tok.getFirstChild();
                            if (tok == null)
                                break;
                            if (graph.Delcarators.Count == 0)
                            {
                                CPPDeclarator cppDec = new CPPDeclarator(tok._tok);
                                cppDec.GetGraph(graph.Delcarators, graph);
                            }
                            else
                            {
                                graph.Delcarators[0].Name = tok.getText();
                                graph.Delcarators[0].LinePragma = tok.LinePragma;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(MethodBase.GetCurrentMethod().Name + ": " + ex);
                }
                // Only one level of return is remembered: when a descended child list ends,
                // oldChild's sibling is used once and rankAssign is cleared.
                CPPAST sibling = child.getNextSibling();
                if (sibling == null)
                {
                    if (rankAssign)
                    {
                        sibling = oldChild.getNextSibling();
                        rankAssign = false;
                    }
                }
                child = sibling;
            }

            // This runs after the walk, so a Type token appearing after the names still sets the
            // type of every declarator.
            foreach (Dom.Declarator dec in graph.Delcarators)
                dec.Definition.Type = graph.Type;

			return graph;
		}


        /// <summary>
        /// Parses one expression as a constructor argument and wraps it in a Param. It returns the
        /// next sibling so callers can loop until a non-expression or null.
        /// </summary>
        private static CPPAST oneExpression(CPPAST tok, Belvelio.Dom.ObjectCreateExpr objectCreation)
        {
            Belvelio.Dom.Expression exp = CPPExpression.Parse((CPPExpression)tok, objectCreation.Parameters);
            Belvelio.Dom.Param p = new Belvelio.Dom.Param();
            p._father = objectCreation.Parameters;
            p.Value = exp;
            objectCreation.Parameters.Add(p);
            tok = tok.getNextSibling();

            return tok;
        }
    }

	/// <summary>
	/// Unlike variable declarations, every ID or qualified-identifier child here adds a new
	/// declarator. The type is applied to all of them once the walk is done.
	/// </summary>
	public class CPPConstantDeclStmt : CPPStatement, IConstantDeclStmt
	{
		public 	CPPConstantDeclStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ConstantDeclStmt graph = new Belvelio.Dom.ConstantDeclStmt();
			return GetGraph(graph, father);
		}
        public Dom.ConstantDeclStmt GetGraph(Dom.ConstantDeclStmt graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			for(CPPAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == CPPLexer.Type)
					graph.Type = (Belvelio.Dom.TypeRef)((CPPTypeRef)tok).GetGraph(graph);
				else if (tok.Type == CPPParserTokenTypes.ID || tok is CPPQualIdent)
				{
					CPPDeclarator cppDec = new CPPDeclarator(tok._tok);
					cppDec.GetGraph(graph.Delcarators, graph);
				}
			}
			foreach (Belvelio.Dom.Declarator dec in graph.Delcarators)
				dec.Definition.Type = graph.Type;
			return graph;
		}
    }

	public class CPPIfStmt : CPPStatement, IIfStmt
	{
		public CPPIfStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.IfStmt graph = new Belvelio.Dom.IfStmt();
			return GetGraph(graph, father);
		}
        /// <summary>
        /// The first child is the condition: an EXPR is parsed directly, while in an EXPR_LIST each
        /// expression is parsed in turn and the last one is kept. Any other node type throws. The
        /// next sibling is the true branch and the one after it is the false branch.
        /// </summary>
        public Dom.IfStmt GetGraph(Dom.IfStmt graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			CPPAST tok = getFirstChild();
			if(tok != null)
			{
				if (tok.Type == CPPParserTokenTypes.EXPR)
					graph.Condition = CPPExpression.Parse((CPPExpression)tok, graph);
				else if (tok.Type == CPPParserTokenTypes.EXPR_LIST)
				{
					for (CPPAST expr = tok.getFirstChild(); expr != null; expr = expr.getNextSibling())
					{
						if (expr is CPPExpression)
							graph.Condition = CPPExpression.Parse((CPPExpression)expr, graph);
					}
				}
				else
					throw new Exception("Expecting expression or expression list in the 'if' statement.");

				tok = tok.getNextSibling();
				graph = parseSection(graph, tok, true);

				// When there is no true branch, no false branch is looked for either. For example,
				// children [EXPR, STAT_SEQ, statement] give a condition, true statements from the
				// sequence and one false statement.
				if (tok != null)
				{
					tok = tok.getNextSibling();
					graph = parseSection(graph, tok, false);
				}
			}
			
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}
		/// <summary>
		/// Appends a branch body to TrueStatements or FalseStatements according to trueSection. The
		/// body can be a single statement, a STAT_SEQ, a bare expression, or an expression list in
		/// which each expression becomes its own ExprStmt. A null tok leaves the graph unchanged.
		/// </summary>
		private Dom.IfStmt parseSection(Dom.IfStmt graph, CPPAST tok, bool trueSection)
		{
			if(tok != null)
			{
				//Case 1: "Statement" section (could be labels or statements)
				if (tok is CPPStatement)
				{
					Belvelio.Dom.Statement stat;
					// The branch is parsed in its own block scope, so definitions registered while
					// parsing it go to that scope rather than the enclosing one.
					OpenBlockScope();
					//add "if" statement
					stat = CPPStatement.ParseStatement((CPPStatement)tok, graph);

					//Add statement to condition graph
					if(stat != null)
						if (trueSection)
							graph.TrueStatements.Add(stat);
						else
							graph.FalseStatements.Add(stat);	
					CloseScope();
				}
				//Case 2: "Statements" at the same scope (can be multiple statements)
				if (tok.Type == CPPParserTokenTypes.STAT_SEQ)
				{
					OpenBlockScope();
					//add TRUE statements
					if (trueSection)
						((CPPStatements)tok).GetGraph(graph.TrueStatements, graph);
					else
						((CPPStatements)tok).GetGraph(graph.FalseStatements, graph);
					CloseScope();
				}
				//Case 3: "Expression"
				else if (tok.Type == CPPParserTokenTypes.EXPR)
				{
					AddExprToGraph(ref graph, tok, trueSection);
				}
				//Case 4: "ExpresseionList"
				else if (tok.Type == CPPParserTokenTypes.EXPR_LIST)
				{
					for (CPPAST expr = tok.getFirstChild(); expr != null; expr = expr.getNextSibling())
					{
						if (expr is CPPExpression)
						{
							AddExprToGraph(ref graph, expr, trueSection);
						}
					}
				}
			}
			return graph;
		}
		
		/// <summary>
		/// A new CPPExprStmt over the same underlying token builds the ExprStmt, so its expression
		/// is registered as a root expression just as an explicit expression statement's would be.
		/// </summary>
		private void AddExprToGraph(ref Dom.IfStmt graph, CPPAST tok, bool trueStatement)
		{
			OpenBlockScope();
			
			Belvelio.Dom.ExprStmt exprStmt = new Belvelio.Dom.ExprStmt();
			CPPExprStmt exprCPP = new CPPExprStmt(tok._tok);
			exprCPP.GetGraph(exprStmt, graph);
			if(trueStatement)
				graph.TrueStatements.Add(exprStmt);
			else
				graph.FalseStatements.Add(exprStmt);
			CloseScope();
        }
    }

	public class CPPSwitchStmt : CPPStatement, ISwitchStmt
	{
		public CPPSwitchStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.SwitchStmt graph = new Belvelio.Dom.SwitchStmt();
			return GetGraph(graph, father);
		}
		public Dom.SwitchStmt GetGraph(Dom.SwitchStmt graph, Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			// The condition is read the same way as in if, with the last expression of a list
			// kept. Other node types are not rejected here; they simply leave Condition unset.
			CPPAST tok = getFirstChild();
			if (tok != null)
			{
				if(tok.Type == CPPParserTokenTypes.EXPR)
					graph.Condition = CPPExpression.Parse((CPPExpression)tok, graph);
				else if(tok.Type == CPPParserTokenTypes.EXPR_LIST)
				{
					for (CPPAST expr = tok.getFirstChild(); expr != null; expr = expr.getNextSibling())
					{
						if (expr is CPPExpression)
							graph.Condition = CPPExpression.Parse((CPPExpression)expr, graph);
					}
				}
				// The sections object wraps this switch's own token, so its walk visits the switch
				// node's children looking for CASE_GROUP nodes.
				CPPSwitchSections sections = new CPPSwitchSections(this._tok);
				sections.GetGraph(graph, father);
			}
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}
    }

	public class CPPSwitchSections : CPPAST, ISwitchSections
	{
		public 	CPPSwitchSections(antlr.BaseAST tok):base(tok) {}

		/// <summary>
		/// Each case or default label inside a CASE_GROUP produces one Case. A default label is
		/// marked with IsDefault before its statements are gathered. The father argument is not
		/// read here; each case is built under the switch graph.
		/// </summary>
		public Belvelio.Dom.SwitchStmt GetGraph(Belvelio.Dom.SwitchStmt graph, Belvelio.Dom.CSharpGraph father)
		{
			CPPAST tok;
			for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
				if(tok.Type == CPPLexer.CASE_GROUP)
				{
					for(CPPAST child = tok.getFirstChild(); child != null; child = child.getNextSibling())
					{
						if(child.Type == CPPParserTokenTypes.LITERAL_case)
						{
                            Dom.Case graphCase = new Dom.Case();
                            graph.Cases.Add(GetCaseGraph(child, graph, graphCase));
						}
						else if (child.Type == CPPParserTokenTypes.LITERAL_default)
						{
							Dom.Case graphCase = new Dom.Case();
							graphCase.IsDefault = true;
							graph.Cases.Add(GetCaseGraph(child, graph, graphCase));
						}
					}
				}
			}
			return graph;
		}

		/// <summary>
		/// Walks from the label token through its following siblings inside one block scope.
		/// Statement sequences are appended to the case, and a case label's expression sets
		/// Condition. The walk stops when a case label is followed directly by another case label.
		/// So "case 1: case 2: stmts" yields an empty Case for 1 and a Case for 2 that holds the
		/// statements.
		/// </summary>
		private Dom.Case GetCaseGraph(CPPAST tok, Dom.CSharpGraph father, Dom.Case graph)
		{
			CPPAST tok2;
			tok.GetGraph(graph, father);
			OpenBlockScope();
			for(; tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == CPPParserTokenTypes.STAT_SEQ)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if (tok.Type == CPPParserTokenTypes.LITERAL_case)
				{
					for(tok2 = tok.getFirstChild(); tok2 != null; tok2 = tok2.getNextSibling())
						if (tok2 is CPPExpression)
						{
							// The condition is the first child of the expression node, not the
							// node itself. If there are several expression children, the last one
							// wins.
							graph.Condition = CPPExpression.Parse((CPPExpression)(tok2.getFirstChild()), graph);
						}
					CPPAST nextSibling = tok;
					nextSibling = nextSibling.getNextSibling();
					if (nextSibling != null && nextSibling.Type == CPPParserTokenTypes.LITERAL_case)
						break;
				}
			}
			CloseScope();
			AddRootExpression(graph.Condition, graph.GetType(), "Condition");
			return graph;
		}
	}
	
	public class CPPIterationForStmt : CPPStatement, IIterationStmt
	{
		public CPPIterationForStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.IterationStmt graph = new Belvelio.Dom.IterationStmt();
			return GetGraph(graph, father);
		}
        public Dom.IterationStmt GetGraph(Dom.IterationStmt graph, Dom.CSharpGraph father)
		{
			// The scope is opened before anything else, so declarations in the init part share one
			// scope with the test, the increment and the body, and AddRootExpression runs only
			// after that scope closes.
			OpenBlockScope();
			base.GetGraph(graph, father);
			graph.IterationType = Belvelio.Dom.IterationType.For;
			
			CPPAST tok;
			for(tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == CPPParserTokenTypes.FOR_INIT)
				{
					((CPPStatements)(tok)).GetGraph(graph.Init, graph);
				}
				else if (tok.Type == CPPParserTokenTypes.FOR_ITERATOR)
				{
					((CPPStatements)tok).GetGraph(graph.Increment, graph);
				}
				else if (tok.Type == CPPParserTokenTypes.STAT_SEQ)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
				else if (tok.Type == CPPParserTokenTypes.FOR_CONDITION)
				{
					// The FOR_CONDITION node is wrapped in a new CPPExpression over the same token
					// so that Parse receives a CPPExpression.
					graph.Test = CPPExpression.Parse(new CPPExpression(tok._tok), graph);
				}
				//Body of a "for" without enclosing braces "{}"
				else if (tok.Type == CPPParserTokenTypes.EXPR)
				{
					// A bare expression or expression list stands for a body written without
					// braces; each expression becomes one ExprStmt in Statements.
					oneExpression(graph, tok);
				}
				else if (tok.Type == CPPParserTokenTypes.EXPR_LIST)
				{
					for (CPPAST expr = tok.getFirstChild(); expr != null; expr = expr.getNextSibling())
					{
						if (expr is CPPExpression)
						{
							oneExpression(graph, expr);
						}
					}
				}
			}
			CloseScope();

			AddRootExpression(graph.Test, graph.GetType(), "Test");  
			return graph;
		}

		//Adds a body expression of a "for" without enclosing braces "{}"
		private void oneExpression(Dom.IterationStmt graph, CPPAST tok)
		{
			// Going through CPPExprStmt registers the expression as a root expression, in the same
			// way as a braced body statement.
			Belvelio.Dom.ExprStmt exprStmt = new Belvelio.Dom.ExprStmt();
			CPPExprStmt exprCPP = new CPPExprStmt(tok._tok);
			exprCPP.GetGraph(exprStmt, graph);
			graph.Statements.Add(exprStmt);
		}
	}

	public class CPPIterationWhileStmt : CPPStatement, IIterationStmt
	{
		public CPPIterationWhileStmt(antlr.BaseAST tok):base(tok) {}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.IterationStmt graph = new Belvelio.Dom.IterationStmt();
			return GetGraph(graph, father);
		}
        public Dom.IterationStmt GetGraph(Dom.IterationStmt graph, Dom.CSharpGraph father)
		{
			CPPAST tok;
			OpenBlockScope();
			base.GetGraph(graph, father);
			graph.IterationType = Belvelio.Dom.IterationType.While;
			// The first child is the test and the second is the body. The node must have at least
			// one child, because getNextSibling is called on the first child without a null check.
			tok = getFirstChild();
			if(tok != null)
			{
				switch(tok.Type)
				{
					case CPPParserTokenTypes.EXPR:
						// The test is parsed through a new CPPExpression over the same token. In
						// an expression list each expression is parsed in turn, and the last one
						// is kept as Test.
						graph.Test = CPPExpression.Parse(new CPPExpression(tok._tok), graph);
						break;
					case CPPParserTokenTypes.EXPR_LIST:
						for (CPPAST child = tok.getFirstChild(); child != null; child = child.getNextSibling())
						{
							if (child is CPPExpression)
								graph.Test = CPPExpression.Parse(new CPPExpression(child._tok), graph);
						}
						break;
				}
			}
			tok = tok.getNextSibling();
			if(tok != null)
			{
				// The body may be a braced STAT_SEQ or, without braces, a single expression or an
				// expression list; each listed expression is appended as its own statement.
				if (tok.Type == CPPParserTokenTypes.STAT_SEQ)
				{
					((CPPStatements)tok).GetGraph(graph.Statements, graph);
				}
                else if (tok.Type == CPPParserTokenTypes.EXPR)
                {
                    oneExpression(graph, tok);
                }
                else if (tok.Type == CPPParserTokenTypes.EXPR_LIST)
                {
                    for (CPPAST expr = tok.getFirstChild(); expr != null; expr = expr.getNextSibling())
                    {
                        if (expr is CPPExpression)
                        {
                            oneExpression(graph, expr);
                        }
                    }
                }
			}
			CloseScope();
			AddRootExpression(graph.Test, graph.GetType(), "Test");  
			return graph;
		}

        //Adds a body expression of a "while" without enclosing braces "{}"
        private void oneExpression(Dom.IterationStmt graph, CPPAST tok)
        {
            // Mirrors the for loop's helper: the expression is built through CPPExprStmt so it is
            // registered as a root expression, and is then appended to the loop body.
            Belvelio.Dom.ExprStmt exprStmt = new Belvelio.Dom.ExprStmt();
            CPPExprStmt exprCPP = new CPPExprStmt(tok._tok);
            exprCPP.GetGraph(exprStmt, graph);
            graph.Statements.Add(exprStmt);
        }
	}
}

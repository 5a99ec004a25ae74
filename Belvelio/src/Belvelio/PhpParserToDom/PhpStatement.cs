/*
 * Converts PHP statement nodes into Belvelio.Dom statements. ParseStatement checks the node class
 * for foreach, expression and if statements and the token type for the rest, then casts to the
 * matching Php class and calls its GetGraph. Unrecognized types are logged, and any exception
 * during conversion is logged with the token's position and turns into a null result that callers
 * can drop. PhpLabeledStmt and PhpExprStmt are concrete statement nodes, and PhpExprStmt reorders
 * chained assignments before parsing its expression.
 */
using System;
using System.Collections.Generic;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Base for statement nodes; the one-argument GetGraph throws, so statements are converted
	/// through ParseStatement or a subclass override.
	/// </summary>
	public class PhpStatement : PhpAST, IStatement
	{
		private CSharpGraph _father;

        public PhpStatement(antlr.BaseAST tok)
          : base(tok) { }

		public override IGraph GetGraph(CSharpGraph father)
		{
            throw new System.MethodAccessException("Code should never call GetGraph() on Statement");
		}

        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

		public static Statement ParseStatement(PhpStatement tok, CSharpGraph father)
		{
			Statement stmt = null;

			if (tok == null)
				return null;
			try
			{
				if (tok is PhpForEachStmt)
				{
					stmt = (ForEachStmt)tok.GetGraph(father);
				}
				else if (tok is PhpExprStmt)
				{
					stmt = (ExprStmt)((PhpExprStmt)tok).GetGraph(father);
				}
				else if (tok is PhpIfStmt)
				{
					stmt = (IfStmt)((PhpIfStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.SWITCH_STATEMENT)
				{
					stmt = (SwitchStmt)((PhpSwitchStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.FOR_STATEMENT)
				{
                    stmt = (IterationStmt)((PhpIterationForStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.WHILE_STATEMENT)
				{
                    stmt = (IterationStmt)((PhpIterationWhileStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.DO_WHILE_STATEMENT)
				{
                    stmt = (IterationStmt)((PhpIterationDoStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.STAT_RETURN)
				{
					stmt = (ReturnStmt)((PhpReturnStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.BREAK_STATEMENT)
				{
                    stmt = (BreakStmt)((PhpBreakStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.CONTINUE_STATEMENT)
				{
                    stmt = (ContinueStmt)((PhpContinueStmt)tok).GetGraph(father);
				}
				else if (tok.Type == 54)
				{
                    stmt = (CheckedStmt)((PhpCheckedStmt)tok).GetGraph(father);
				}
				else if (tok.Type == 55)
				{
                    stmt = (UncheckedStmt)((PhpUncheckedStmt)tok).GetGraph(father);
				}
				else if (tok.Type == 57)
				{
					stmt = (UsingStmt)((PhpUsingStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.TRY_CATCH_FINALLY_STATEMENT)
				{
                    stmt = (TryCatchFinallyStmt)((PhpTryCatchFinallyStmt)tok).GetGraph(father);
				}
				else if (tok.Type == PhpParser.THROW)
				{
					stmt = (ThrowStmt)((PhpThrowStmt)tok).GetGraph(father);
				}
				else if ((tok.Type == PhpParser.VAR_DECL) || (tok.Type == 57))
				{
					stmt = (VariableDeclStmt)((PhpVariableDeclStmt)tok).GetGraph(father);
				}
				else
				{
					Log.Write("Php statment unrecognized of type " + tok.GetType().ToString() + " token type " + tok.Type);
				}
			}
			catch( Exception e )
			{
				stmt = null;

				Log.Write("PHP AST SKIP STATMENT: Php statment exception. Statment type " + tok.GetType().ToString() + " exception " + e);
				// Reading the position can throw on its own, so it is wrapped separately to keep
				// logging from escaping ParseStatement.
				try
				{
					Log.Write("Php statment exception LinePragma - " + tok.LinePragma.FileName + " " + tok.LinePragma.Line + " " + tok.LinePragma.Column);
				}
				catch
				{
				}

			}
            return stmt;
		}
	}

	public class PhpLabeledStmt : PhpStatement, ParserToDom.ILabeledStmt
	{
        public PhpLabeledStmt(antlr.BaseAST tok)
          : base(tok)
        {
        }

		public override IGraph GetGraph(CSharpGraph father)
        {
            LabeledStmt graph = new LabeledStmt();
			return this.GetGraph(graph, father);
		}

        public LabeledStmt GetGraph(LabeledStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // An identifier child sets the label and a statement child becomes the body; if there
            // are several of either, the last one wins.
            for (PhpAST n = this.getFirstChild(); n != null; n = n.getNextSibling())
			{
				if (n is PhpIdent)
				{
					graph.Label = n.getText();
				}
				else if (n is PhpStatement)
				{
					graph.Statement = PhpStatement.ParseStatement((PhpStatement)n, graph);
				}
			}
			return graph;
		}
	}


	public class PhpExprStmt : PhpStatement, ParserToDom.IExprStmt
	{
        public PhpExprStmt(antlr.BaseAST tok)
          : base(tok)
        {
        }

		public override IGraph GetGraph(CSharpGraph father)
        {
            ExprStmt graph = new ExprStmt();
            return this.GetGraph(graph, father);
		}

        public ExprStmt GetGraph(ExprStmt graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // A typed node is obtained for this statement's own token, and that node is inspected
            // to find the expression to convert.
            PhpAST e = this.Factory(this._tok);

            if (e is PhpExpression)
            {
                // An assignment whose first child is also an assignment is rebuilt by rotateGraph
                // before parsing.
                if (e is PhpAssignExpr)
                {
                    if (e.getFirstChild() != null)
                    {
                        if(e.getFirstChild() is PhpAssignExpr)
                        {
                            rotateGraph(ref e);
                        }
                    }
                }
                graph.Expression = PhpExpression.Parse((PhpExpression)e, graph);
                this.AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
            else
            {
                // For a non-expression node, Expression is registered without being set here.
                this.AddRootExpression(graph.Expression, graph.GetType(), "Expression");
            }
			
			return graph;
		}

        /// <summary>
        /// converts a PhpAssignExpr (1 = 1 = 1) that an ecah child a pointer to it. To a PhpAssignExpr (1 = (1 = 1)) 
        /// </summary>
        private void rotateGraph(ref PhpAST tok)
        {
            // The first loop descends through first children, pushing each nested assignment onto
            // aStack and each right operand onto cStack, then pushes the leftmost operand. For ((a
            // = b) = c), cStack pops a, b, c and aStack holds the inner assignment.
            Stack<PhpAST> cStack = new Stack<PhpAST>();
            Stack<PhpAST> aStack = new Stack<PhpAST>();
            PhpAST t = tok;
            while (t != null)
            {
                t = t.getFirstChild();
                if (t is PhpAssignExpr)
                {
                    aStack.Push(t);
                }
                cStack.Push(t.getNextSibling());
                if (!(t is PhpAssignExpr))
                {
                    cStack.Push(t);
                    break;
                }
            }
            PhpAST parent = tok;

            // The second loop relinks the tree: the outer node's children become a and the inner
            // assignment, and the inner assignment's children become b and c. This turns ((a = b)
            // = c) into a = (b = c).
            while (cStack.Count > 0)
            {
                PhpAST child = cStack.Pop();
                parent._tok.setFirstChild(child._tok);
                PhpAST brother = parent.getFirstChild();

                if (aStack.Count > 0)
                {
                    PhpAST assign = aStack.Pop();
                    brother._tok.setNextSibling(assign._tok);
                    parent = assign;
                    continue;
                }
                else
                {
                    child._tok.setNextSibling(cStack.Pop()._tok);
                    return;
                }
            }
        }
	}
}

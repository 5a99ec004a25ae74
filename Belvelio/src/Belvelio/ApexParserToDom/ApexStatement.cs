/*
 * Base class for statement nodes, and the dispatcher that turns a statement subtree into its DOM
 * Statement. ParseStatement picks a concrete node class by runtime type or by token type and calls
 * that class's GetGraph with the given father. Subclasses call the protected GetGraph to run the
 * base processing and keep the father.
 */
using System;
using antlr.collections;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{
    public class ApexStatement : ApexAST, IStatement
    {
        /// <summary>
        /// Set by the protected GetGraph from the father passed in.
        /// </summary>
        CSharpGraph _father;

        public ApexStatement(antlr.BaseAST tok)
            : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // Only subclass overrides are meant to be called; this base version always throws
            // MethodAccessException.
            throw new MethodAccessException("Code should never call GetGraph() on Statement");
        }

        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            _father = father;

            // Returns null, so callers must not use its result as the built graph.
            return null;
        }

        /// <summary>
        /// A null node gives null, as does a node that matches no branch. Branches are tried in
        /// order and the first match wins. ForEach, expression and constant-declaration nodes are
        /// recognised by class, and the rest by token type, with LABELED checked right after
        /// ForEach. Each branch casts the node to the class for its token type, so a node whose
        /// class does not match its type throws InvalidCastException.
        /// </summary>
        public static Statement ParseStatement(ApexStatement tok, CSharpGraph father)
        {
            if (tok == null)
            {
                return null;
            }  

            Statement parsed_stmt = null;
            
            if (tok is ApexForEachStmt)
            {
                parsed_stmt = (ForEachStmt)((ApexForEachStmt)tok).GetGraph(father);
            }
			else if(tok.Type == ApexTreeParserTokenTypes.LABELED)
			{
				parsed_stmt = (LabeledStmt)((ApexLabeledStmt)tok).GetGraph(father);
			}						
            else if (tok is ApexExprStmt)
            {
                parsed_stmt = (ExprStmt)((ApexExprStmt)tok).GetGraph(father);
            }
            else if (tok is ApexConstantDeclStmt)
            {
                parsed_stmt = (ConstantDeclStmt)((ApexConstantDeclStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.VARIABLE_DECL)
            {
                parsed_stmt = (VariableDeclStmt)((ApexVariableDeclStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.CONSTANT_DECL)
            {
                parsed_stmt = (ConstantDeclStmt)((ApexConstantDeclStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.IF_STATEMENT)
            {
                parsed_stmt = (IfStmt)((ApexIfStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.SWITCH_STATEMENT)
            {
                parsed_stmt = (SwitchStmt)((ApexSwitchStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.FOR_STATEMENT)
            {
                parsed_stmt = (IterationStmt)((ApexIterationForStmt)tok).GetGraph(father);
            }
			else if (tok.Type == ApexTreeParserTokenTypes.WHILE_STATEMENT)
            {
                parsed_stmt = (IterationStmt)((ApexIterationWhileStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.DO_STATEMENT)
            {                
                parsed_stmt = (IterationStmt)((ApexIterationDoStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.RETURN)
            {
                parsed_stmt = (ReturnStmt)((ApexReturnStmt)tok).GetGraph(father);
            }
			else if (tok.Type == ApexTreeParserTokenTypes.BREAK)
            {
                parsed_stmt = (BreakStmt)((ApexBreakStmt)tok).GetGraph(father);
            }
            else if (tok.Type == ApexTreeParserTokenTypes.CONTINUE)
            {
                parsed_stmt = (ContinueStmt)((ApexContinueStmt)tok).GetGraph(father);
            }
			else if (tok.Type == ApexTreeParserTokenTypes.LOCK_STATEMENT)
            {
                parsed_stmt = (LockStmt)((ApexLockStmt)tok).GetGraph(father);
            }			
			else if (tok.Type == ApexTreeParserTokenTypes.TRY_CATCH_FINALLY_STATEMENT)
			{
                parsed_stmt = (TryCatchFinallyStmt)((ApexTryCatchFinallyStmt)tok).GetGraph(father);
			}
			else if (tok.Type == ApexTreeParserTokenTypes.THROW)
			{
                parsed_stmt = (ThrowStmt)((ApexThrowStmt)tok).GetGraph(father);
			}

            return parsed_stmt;
        }

    }
}

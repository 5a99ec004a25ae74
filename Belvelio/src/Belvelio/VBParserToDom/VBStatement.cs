/*
 * Base class for statement nodes and the dispatcher that turns a statement node into a Dom
 * Statement. ParseStatement first checks the node's class for foreach and expression statements,
 * then its token type for the rest. It casts to the matching subclass and calls that class's
 * GetGraph. The public parameterless GetGraph throws, so statements go through ParseStatement or a
 * subclass overload. Subclasses call the protected GetGraph first to run the base conversion and
 * record the father.
 */
using System;
using Belvelio.Dom;

namespace Belvelio.VBParserToDom
{
    public class VBStatement : VBAST, Belvelio.ParserToDom.IStatement
    {
        /// <summary>
        /// Set by the protected GetGraph to the father passed in.
        /// </summary>
        private CSharpGraph _father;

        public VBStatement(antlr.BaseAST tok) : base(tok) { }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// Always returns null; subclasses call it only for its effects and return their own graph.
        /// </summary>
        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            this._father = father;
            return null;
        }

        /// <summary>
        /// Returns null for a null node or a token type not listed. The class checks come first, so
        /// a VBForEachStmt or VBExprStmt is handled before any token type is compared. Each cast
        /// expects the node's class to match its token type; a mismatch throws
        /// InvalidCastException.
        /// </summary>
        public static Statement ParseStatement(VBStatement tok, CSharpGraph father)
        {
            if (tok == null)
                return null;

            Statement graph = null;

			if (tok is VBForEachStmt)
            {
                graph = (Statement) ((VBForEachStmt) tok).GetGraph(father);
            }
			else if(tok is VBExprStmt)
			{
			    graph = (Statement) ((VBExprStmt) tok).GetGraph(father);
			}
			else if (tok.Type == VBTokenTypes.VAR_DECL)
            {
                graph = (Statement)((VBVariableDeclStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.CONST_DECL)
            {
                graph = (Statement)((VBConstantDeclStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.IF_STMT)
            {
                graph = (Statement)((VBIfStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.SWITCH_STMT)
            {
                graph = (Statement)((VBSwitchStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.FOR_STMT)
            {
                graph = (Statement)((VBIterationForStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.WHILE_STMT)
            {
                graph = (Statement)((VBIterationWhileStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.DO_STMT)
            {
                graph = (Statement)((VBIterationDoStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.FOREACH_STMT)
            {
                graph = (Statement)((VBIterationDoStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.GOTO_STMT)
            {
                graph = (Statement)((VBGotoStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.RETURN_STMT)
            {
                graph = (Statement)((VBReturnStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.BREAK_STMT)
            {
                graph = (Statement)((VBBreakStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.USING_STMT)
            {
                graph = (Statement)((VBUsingStmt)tok).GetGraph(father);
            }
            else if (tok.Type == VBTokenTypes.COMMENT)
            {
                graph = (Statement)((VBCommentNode)tok).GetGraph(father);
            }

            return (graph);
        }

    }
}

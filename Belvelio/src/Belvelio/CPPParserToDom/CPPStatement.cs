/*
 * Turns a statement node of the syntax tree into the matching Dom statement by handing it to the
 * class that converts that kind. ParseStatement switches on the node's token type, casts the node
 * to that class and returns its GetGraph result. The public GetGraph on a plain statement node
 * throws, so conversion goes through ParseStatement. The protected overload runs the base
 * conversion and keeps the parent in _father.
 */
using System;

using antlr;
using Belvelio.Parsers;
using Belvelio.ParserToDom;
using Belvelio.CPPParserToDom;

using Dom = Belvelio.Dom;

namespace Belvelio.CPPParserToDom
{
	public class CPPStatement : CPPAST, IStatement
	{
		private Belvelio.Dom.CSharpGraph _father;

		public CPPStatement(BaseAST tok) : base(tok)
		{
		}

		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			// Throws MethodAccessException so no caller converts a statement through the generic
			// entry point; ParseStatement picks the converting class instead.
			throw new MethodAccessException("Code should never call GetGraph() on Statement");
		}

		protected virtual Dom.IGraph GetGraph(Dom.IGraph graph, Dom.CSharpGraph father)
		{
			// Runs the shared base conversion and stores father in _father; this overload always
			// returns null.
			base.GetGraph(graph, father);
			_father = father;

			return null;
		}

		public static Belvelio.Dom.Statement ParseStatement(CPPStatement tok,
			Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.Statement res;

			// A null node yields null, as does any token type without a case below.
			if (tok == null) return null;

			res = null;
			switch (tok.Type)
			{				
				case CppTokenTypes.LABELED_STAT:
					res = (Belvelio.Dom.LabeledStmt)((CPPLabeledStmt)tok).GetGraph(father); break;
				// EXPR and FOR_CONDITION both convert through CPPExprStmt; each cast in this
				// switch throws InvalidCastException if the node is not of the expected class.
				case CppTokenTypes.EXPR:
				case CppTokenTypes.FOR_CONDITION:
					res = (Belvelio.Dom.ExprStmt)(((CPPExprStmt)tok)).GetGraph(father); break;
				case CppTokenTypes.VARIABLE_DEF:
					res = (Belvelio.Dom.VariableDeclStmt)((CPPVariableDeclStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_if:
					res = (Belvelio.Dom.IfStmt)((CPPIfStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_for:
					res = (Belvelio.Dom.IterationStmt)(((CPPIterationForStmt)tok)).GetGraph(father); break;
				case CppTokenTypes.FOR_EACH_CLAUSE:
					// No cast to a node class here: the call goes to the GetGraph override of the
					// node's runtime class, and only its result is cast to ForEachStmt.
					res = (Belvelio.Dom.ForEachStmt)tok.GetGraph(father); break;
				case CppTokenTypes.LITERAL_while:
					res = (Belvelio.Dom.IterationStmt)((CPPIterationWhileStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_do:
					res = (Belvelio.Dom.IterationStmt)((CPPIterationDoStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_switch:
					res = (Belvelio.Dom.SwitchStmt)((CPPSwitchStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_return:
					res = (Belvelio.Dom.ReturnStmt)((CPPReturnStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_break:
					res = (Belvelio.Dom.BreakStmt)((CPPBreakStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_continue:
					res = (Belvelio.Dom.ContinueStmt)((CPPContinueStmt)tok).GetGraph(father); break; 
				case CppTokenTypes.LITERAL_throw:
					res = (Belvelio.Dom.ThrowStmt)((CPPThrowStmt)tok).GetGraph(father); break;
				case CppTokenTypes.LITERAL_try:
					res = (Belvelio.Dom.TryCatchFinallyStmt)((CPPTryCatchFinallyStmt)tok).GetGraph(father); break;
			}
			
			return res;
		}
	}
}

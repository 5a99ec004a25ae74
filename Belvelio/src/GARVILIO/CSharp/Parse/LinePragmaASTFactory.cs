/*
 * Builds ANTLR tree nodes as LinePragmaCommonAST so that each node carries Line, Column and
 * Length. Creation from a token or from a type and text both yield that node class. Duplication
 * copies the three position values onto the copy. make fills unpositioned nodes from a positioned
 * sibling before handing them to the base tree builder.
 */
using System;
using antlr;
using antlr.collections;
using System.Runtime.CompilerServices;
using CodeCritic.Parser;

namespace GARVILIO.CSharp.Parse
{
    public class LinePragmaASTFactory : ASTFactory
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinePragmaASTFactory(String s) : base(s)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinePragmaASTFactory() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		override public AST create(IToken Tok)
		{
			// Wraps the token directly, so the node's position comes from the token the parser
			// hands in.
			return new LinePragmaCommonAST(Tok);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		override public AST create(int type, string txt)
		{
			AST t = base.create(type, txt);
			// Only CommonAST results are converted; any other AST type the base returns passes
			// through unchanged.
			if (t is CommonAST)
			{
				t = new LinePragmaCommonAST((CommonAST) t);
			}
			return t;
		}

		// automatically copy Line/Column/Length
		[MethodImpl(MethodImplOptions.NoInlining)]
		override public AST dupTree(AST t)
		{
			LinePragmaCommonAST originalNode = t as LinePragmaCommonAST;
			if ( originalNode != null ) {
				// The cast expects base.dupTree to return a LinePragmaCommonAST for such an input;
				// the position is then set explicitly from the original.
				LinePragmaCommonAST duplicateNode = (LinePragmaCommonAST )base.dupTree( t );
				duplicateNode.Line		= originalNode.Line		;
				duplicateNode.Length	= originalNode.Length	;
				duplicateNode.Column	= originalNode.Column	;
				return duplicateNode;
			}
			return base.dupTree(t);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		override public AST dupList(AST t)
		{
			LinePragmaCommonAST originalNode = t as LinePragmaCommonAST;
			if ( originalNode != null ) {
				// Same rule as dupTree, applied to the head node of the duplicated list.
				LinePragmaCommonAST duplicateNode = (LinePragmaCommonAST )base.dupList( t );
				duplicateNode.Line		= originalNode.Line		;
				duplicateNode.Length	= originalNode.Length	;
				duplicateNode.Column	= originalNode.Column	;
				return duplicateNode;
			}
			return base.dupList(t);
		}

		// Heterogeneous Abstract Syntax Tree

		// wraps original Make() to keep Line/Column/Length information
		// in intermediate nodes
		[MethodImpl(MethodImplOptions.NoInlining)]
		override public AST make(params AST[] nodes)
		{
			// save line/col (may lost by Make call)
			int line	= 0;
			int column	= 0;
			int length	= 0;

			// search any non-null child with a set Line value
			for (int i = nodes.GetUpperBound( 0 ); i >= nodes.GetLowerBound( 0 ); --i ) 
			{
				if ( nodes[ i ] is LinePragmaCommonAST ) 
				{
					LinePragmaCommonAST node = (LinePragmaCommonAST )nodes[ i ];
					// A node with no positioned node after it gets zeros, so it stays
					// unpositioned.
					if ( node.Line == 0 ) 
					{
						node.Line	= line  ;
						node.Column	= column;
						node.Length	= length;
					}
				
					if ( node.Line != 0 ) 
					{
						line	= node.Line		;
						column	= node.Column	;
						length	= node.Length	;
					}
				}
			}

			// do the Make as usual
			return base.make(nodes);

		}
    }
}

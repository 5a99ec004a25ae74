/*
 * Builds LinePragmaCommonAST nodes that carry Line, Column and Length, and keeps those positions
 * when trees are created, duplicated or combined. Both create overloads produce these nodes,
 * either from a token or by wrapping a CommonAST made by the base factory. dupTree and dupList
 * copy the position fields onto the duplicate. make gives unpositioned nodes the position of a
 * later node before building the tree.
 */
namespace GARVILIO.CSharp.Parse 
{
	using System;
	using Console = System.Console;

	using antlr;
	using antlr.collections;
	using System.Runtime.CompilerServices;

	// Implementation of the Abstract Syntax Tree (AST) Factory

	/// <summary>Factory for creating C# AST nodes.</summary>
	public class LinePragmaPhpASTFactory : ASTFactory {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinePragmaPhpASTFactory(string s) : base(s) {
		}

		/// <summary>Default constructor to avoid having to modify source code in which C# parser classes inherited from ASTFactory</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinePragmaPhpASTFactory() : base() {
		}

		/// <summary>Overridden create factory method to create our C#-specific AST nodes</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AST create(IToken Tok) {			
			// Null token text becomes an empty string before wrapping.
			if( string.IsNullOrEmpty( Tok.getText() ) ) {
				Tok.setText("");
			}
			return new LinePragmaCommonAST(Tok);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AST create(int type, string txt) {
			AST node = base.create(type, txt);
			// Only CommonAST results are wrapped; any other AST type from the base factory is
			// returned unchanged.
			if( node is CommonAST ) {
				node = new LinePragmaCommonAST( (CommonAST) node ); 
			}

			return node;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AST dupTree( AST t ) {
			LinePragmaCommonAST original = t as LinePragmaCommonAST;
			if( original != null ) {
				LinePragmaCommonAST newNode = (LinePragmaCommonAST) base.dupTree(t);
				// Positions are copied only onto the duplicated root node, from the source root.
				newNode.Line = original.Line;
				newNode.Length = original.Length;
				newNode.Column = original.Column;
				return newNode;
			} else {
				return base.dupTree(t);
			}		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AST dupList( AST t ) {
			LinePragmaCommonAST original = t as LinePragmaCommonAST;
			if( original != null ) {
				LinePragmaCommonAST newNode = (LinePragmaCommonAST) base.dupList(t);
				newNode.Line = original.Line;
				newNode.Length = original.Length;
				newNode.Column = original.Column;
				return newNode;
			} else {
				return base.dupList(t);
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override AST make(params AST[] nodes) {
			int Line = 0;
			int Column = 0;
			int Length = 0;

			for( int i = nodes.GetUpperBound(0); i >= nodes.GetLowerBound(0); i -- ) {
				if( nodes[i] is LinePragmaCommonAST ) {
					LinePragmaCommonAST lineAST = (LinePragmaCommonAST)nodes[i];

					if( lineAST.Line == 0 ) {
						lineAST.Line = Line;
						lineAST.Column = Column;
						lineAST.Length = Length;
					}

					// This node's position, inherited or its own, is then carried back to earlier
					// nodes.
					if( lineAST.Line != 0 ) {
						Line = lineAST.Line;
						Column = lineAST.Column;
						Length = lineAST.Length;
					}
				}
			}
			
			return base.make( nodes );
		}

	}
}

using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// Core of PerlAST: wrapping a parse-tree node, and the scope, symbol and resolve helpers the node
	/// classes and resolve passes use, come from ParserToDomAST (ParserToDomCore/ParserToDomAST.cs).
	/// Navigation through Factory, and the scope helpers Perl has its own of, are in PerlAST.ScopesAndFactory.cs.
	/// </summary>
	public partial class PerlAST : ParserToDomAST<PerlAST>
	{
		/// <summary>
		/// Perl's resolve passes (PerlAST.cs) read this.startDefId, one per node, where the other languages
		/// and the base's GetChildrenList read the static one; nothing sets either, so both are 0.
		/// </summary>
		public new int startDefId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerlAST()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerlAST(antlr.BaseAST tok)
			: base(tok)
		{
		}
	}
}

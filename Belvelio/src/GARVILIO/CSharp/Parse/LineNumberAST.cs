/*
 * Defines an AST node type based on antlr's CommonAST; its constructors and initialize overrides
 * only call the base class.
 */
using antlr;

namespace GARVILIO.CSharp.Parse {
/** The basic AST token
 */
public class LineNumberAST : antlr.CommonAST {
	public LineNumberAST() {
	}

	public LineNumberAST(antlr.Token tok) : base(tok) {
	}

	public override void initialize(antlr.collections.AST t) {
	    base.initialize(t);
	}

	public override void initialize(antlr.IToken tok) {
	    base.initialize(tok);
	}
}
}

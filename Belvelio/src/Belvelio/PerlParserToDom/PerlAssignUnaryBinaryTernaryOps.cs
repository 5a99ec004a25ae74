namespace Belvelio.PerlParserToDom
{
    using System;

    using antlr;
    using antlr.collections;

    using Dom = Belvelio.Dom;
    using ControlFlow = Belvelio.ControlFlow;
    using ParserToDom = Belvelio.ParserToDom;
    using Belvelio.Dom;


    #region Operators

    #region AssignOp

    // The tokens =, +=, -=, ..., <<=, |=, ^= are children of an AssignOp node.
    // The left child of the token node is the left side of the assignment and
    // the right child represents the right side of the assignment.
    public class PerlAssignOp : PerlAST, ParserToDom.IAssignOp
    {
        /// <summary>
        /// NoInlining keeps each constructor and GetGraph as its own frame, so a thrown exception
        /// names the exact operator class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerlAssignOp(antlr.BaseAST tok) : base(tok) { }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
        {
            // Operator nodes are never turned into graphs themselves; reaching this point means a
            // caller skipped the handling of the enclosing assignment.
            throw new System.MethodAccessException("Code should never call GetGraph() on AssignOp");
        }

    }

    #endregion

    #region UnaryOp

    // UnaryOperator nodes represent pre/post incrementation/decrementation,
    // negation, and other unary operators.
    public class PerlUnaryOp : PerlAST, ParserToDom.IUnaryOp
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerlUnaryOp(antlr.BaseAST tok) : base(tok) { }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
        {
            // Unary operators are converted through the expression that holds them, so a direct
            // call here is treated as a caller error.
            throw new System.MethodAccessException("Code should never call GetGraph() on UnaryOp");
        }

    }

    #endregion

    #region BinaryOp

    // BinaryOperator nodes represent operators with two operands.
    public class PerlBinaryOp : PerlAST, ParserToDom.IBinaryOp
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerlBinaryOp(antlr.BaseAST tok) : base(tok) { }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
        {
            // Both operands are handled by the code that converts the surrounding expression; this
            // node has no graph of its own.
            throw new System.MethodAccessException("Code should never call GetGraph() on BinaryOp");
        }

    }


    #endregion

    #region TernaryOp

    // TernaryOperator nodes represent the '?' that occurs when checking a conditional
    // and returns either the second or third operand.
    public class PerlTernaryOp : PerlAST, ParserToDom.ITernaryOp
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PerlTernaryOp(antlr.BaseAST tok) : base(tok) { }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
        {
            // The condition and both branches are converted elsewhere, so calling this on the '?'
            // node signals a caller error.
            throw new System.MethodAccessException("Code should never call GetGraph() on TernaryOp");
        }

    }

    #endregion

    #endregion Operators

}

/*
 * Models a postfix operation as an operand expression in Left and a PostfixOperator, each settable
 * through CodeElement-marked properties, with a fixed GraphTypes tag naming the node kind.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class PostfixExpr : Expression

    {
        #region PrivateMemberVariables          
        private Expression                          p_left       ; 
        private PostfixOperator                     p_operator   ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes GraphType               { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.PostfixExpr; } }
        #region Left
        [CodeElement]
        public Expression Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_left; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_left = value; }
        }
        #endregion
        #region Operator
        [CodeElement]
        public PostfixOperator Operator                 
        {           
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return p_operator; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { p_operator = value; }
		}
        #endregion
        #endregion Properties
        #region Constructors
        /// <summary>
        /// The constructor assigns nothing, so Left stays null and Operator holds its type's
        /// default value until the builder sets them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PostfixExpr() {}
        #endregion Constructors
    }
}

/*
 * Models a delegate call: Target is the expression that yields the delegate and Parameters is a
 * ParamCollection of arguments, with a fixed GraphTypes tag naming the node kind.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class DelegateInvokeExpr : Expression

    {
        #region PrivateMemberVariables
        private Expression               p_target    ; 
        /// <summary>
        /// Allocated in the constructor and exposed read-only, so argument lists are built by
        /// adding to this collection; it is never null after construction, while Target stays null
        /// until it is set.
        /// </summary>
        private ParamCollection          p_parameters;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes          GraphType { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.DelegateInvokeExpr; } }
        #region Target
        [CodeElement]
        public Expression Target
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_target; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_target = value; }
        }
        #endregion
        #region Parameters
        [CodeCollection]
        public ParamCollection Parameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_parameters; }
        }
        #endregion
        #endregion Properties
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateInvokeExpr() {
            p_parameters                          = new ParamCollection();
        }
        #endregion Constructors
    }
}

/*
 * Models an array element access as a reference node: a target expression plus an ordered
 * collection of index expressions, both exposed to the graph through the CodeElement and
 * CodeCollection attributes.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class ArrayElementRef : Reference 

    {
        #region PrivateMemberVariables
        private Expression                                   p_target    ;
        /// <summary>
        /// Allocated once in the constructor and exposed only through a getter, so callers add
        /// indices to it in place; it is never null after construction.
        /// </summary>
        private ExpressionCollection                         p_indices   ;
        #endregion PrivateMemberVariables         
        #region Properties
        /// <summary>
        /// Fixed node-kind tag that depends on no state.
        /// </summary>
        public override GraphTypes           GraphType                      { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.ArrayElementRef; } }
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
        #region Indices
        [CodeCollection]
        public ExpressionCollection Indices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_indices; }
        }
        #endregion
        #endregion Properties        
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayElementRef() {
            p_indices                             = new ExpressionCollection();
        }
        #endregion Constructors
    }
}

/*
 * Models indexer access as a reference node whose identity is borrowed from its target: FullName
 * and Definition are both read through Target. Indices holds the index argument expressions in a
 * collection created by the constructor.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.Dom {
public class IndexerRef : Reference

    {
        #region PrivateMemberVariables
        private Expression                                  p_target    ;

        private ExpressionCollection                        p_indices   ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes  GraphType                               { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.IndexerRef; } }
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
        #region FullName
        public override string FullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // With a Target set, the result is the target's own full name, so an indexer
	            // access on x reports x's full name; without a Target it falls back to the
	            // inherited FullName.
	            if (this != null && Target != null)
	            {
	                return Target.FullName;
	            }
	            return base.FullName;
            }
        }
        #endregion
        #region Definition
        public override IDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only a target that implements IDeclaration supplies a definition. Any other
                // target, or none, yields null, and this getter reads no stored definition of its
                // own.
                if (this != null && Target != null && Target is IDeclaration)
                {
                    return ((IDeclaration) Target).Definition;
                }
                return null;
            }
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
        public IndexerRef() {
            // Created here and never replaced, since Indices has no setter.
            p_indices = new ExpressionCollection();
        }
        #endregion Constructors
    }
}

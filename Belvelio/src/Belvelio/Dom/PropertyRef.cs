/*
 * Models access to a property of a target expression. PropertyName prefers the name of the
 * attached definition and falls back to the stored name while no named definition is present.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class PropertyRef : Reference

    {
        #region PrivateMemberVariables
        private string               p_propertyName;
        private Expression           p_target      ;
        #endregion PrivateMemberVariables
        
        #region Properties
        public override GraphTypes GraphType { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.PropertyRef; } }
        #region PropertyName
        [CodeElement]
        public string PropertyName
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // A null Definition or one whose Name is "" returns p_propertyName. The setter
	            // writes only that field, so it has no effect once a named definition is attached.
	            if (Definition == null || Definition.Name == "") {
	                return p_propertyName;
	            }
	            return Definition.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_propertyName = value; }
        }
        #endregion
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
        #endregion Properties
        
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyRef() {
            // Starting at "" keeps PropertyName non-null before any name is assigned.
            p_propertyName                        = @"";
        }
        #endregion Constructors
    }
}

/*
 * Models access to a field of a target expression. The field's name comes from the attached
 * definition once it has a non-empty name, and from the stored p_fieldName before that.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class FieldRef : Reference 

    {
        #region PrivateMemberVariables
        private string                          p_fieldName   ;
        private Expression                      p_target      ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes  GraphType                           { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.FieldRef; } }
        #region FieldName
        [CodeElement]
        public string FieldName
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // Either a missing Definition or one whose Name is "" sends the getter to the
	            // stored name. The setter only writes p_fieldName, so it cannot override a named
	            // definition.
	            if (Definition == null || Definition.Name == "") {
	                return p_fieldName;
	            }
	            return Definition.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_fieldName = value; }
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
        public FieldRef() {
            // Initialising to "" means FieldName yields an empty string rather than null when
            // nothing has been set.
            p_fieldName                           = @"";
        }
        #endregion Constructors
    }
}

/*
 * Models a reference to an event on a target expression. The event name comes from the attached
 * definition when that definition has a non-empty name, and otherwise from the name stored through
 * the setter.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
public class EventRef : Reference 

    {
        #region PrivateMemberVariables
        private string                            p_eventName;
        private Expression                        p_target   ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes GraphType                                                { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.EventRef; } }
        #region EventName
        [CodeElement]
        public string EventName
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // A null Definition or one named "" falls back to p_eventName. Once a named
	            // definition is attached, its name wins even over a later call to the setter.
	            if (Definition == null || Definition.Name == "")
	            {
	                return p_eventName;
	            }
	            return Definition.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_eventName = value; }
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
        public EventRef() {
            // Starting at "" keeps the fallback non-null until a name is assigned.
            p_eventName                           = @"";
        }
        #endregion Constructors
    }
}

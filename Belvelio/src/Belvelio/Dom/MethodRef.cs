using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;

namespace Belvelio.Dom {
/// <summary>
/// Method reference node. MethodInvokeExpr reads its Target and Definition to resolve the called
/// method.
/// </summary>
public class MethodRef : Reference 

    {   
        #region PrivateMemberVariables
        private string                                                  p_methodName    ;
        private Expression                                              p_target        ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes  GraphType                                           { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.MethodRef;} }
        #region FullName
        public override string FullName                            
        {
        // There are three cases on cachedFullName. Null falls back to base.FullName, empty takes the parent's
        // full name, and anything else is returned as is. A null result is logged once per source
        // location and then becomes an empty string, so this getter never returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            string fullName = string.Empty;
	            if(this.cachedFullName != null){
	                if (this.cachedFullName.Equals(string.Empty)){
	                    // Without a parent, the result stays an empty string and nothing is
	                    // logged.
	                    if (_father != null) {
	                        // cachedFullName only keeps the parent's name once full names are resolved, so
	                        // earlier reads recompute it each time.
	                        if (CSharpGraph.FullnameResolved)
	                        {
	                            this.cachedFullName = _father.FullName;
	                        }
	                        fullName = _father.FullName;
	                    }
	                }
	                else{
	                    fullName = this.cachedFullName;
	                }
	            }else{
	                try{
	                    fullName = base.FullName;
	                }catch (System.Exception){
	                    fullName = null;
	                }
	            }
	            if (fullName == null)
	            {
	                if (!problemPoints.Contains(this.LinePragma.ToString()))
	                {
	                    problemPoints.Add(this.LinePragma.ToString());
	                    Log.Write("Full name not found in " + this.LinePragma.ToString());
	                }
	                fullName = string.Empty;
	            }
	            return fullName;
            }
            // The setter writes base.FullName, but a non-null cachedFullName still takes precedence in the
            // getter.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.FullName = value; }
        }
        #endregion
        #region MethodName
        [CodeElement]
        public string MethodName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            if (Definition == null || Definition.Name == "")
	            {
	                return p_methodName;
	            }
	            return Definition.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_methodName = value; }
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
        #region Text
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            string text = GetType().Name;
	            if (Definition != null)
	            {
	                text = text + " - " + Definition.ToString();
	            }
	            return text;
            }
        }
        #endregion
        #endregion Properties
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodRef() {
            p_methodName                          = @"";
        }
        #endregion Constructors
    }
}

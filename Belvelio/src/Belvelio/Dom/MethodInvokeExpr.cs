/*
 * Models a method call whose Target is a MethodRef and whose Parameters are the arguments,
 * resolving the call's definition and full name through the expression the MethodRef points at.
 * FullName tries a cached value, then a member access on an unknown reference, then the first
 * symbol id on the target's definition, then the reference's own full name. It caches results only
 * once CSharpGraph.FullnameResolved is set. When no name can be found it returns an empty string
 * and logs the source location once.
 */
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using System;
using Belvelio;

namespace Belvelio.Dom {
public class MethodInvokeExpr : Expression, IDeclaration

    {
        #region PrivateMemberVariables
        private MethodRef                                p_target        ;
        private ParamCollection                          p_parameters    ;
        #endregion PrivateMemberVariables
        #region Properties
        public override GraphTypes  GraphType                               { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.MethodInvokeExpr; } }
        /// <summary>
        /// Looks two levels down, at Target.Target, and returns that expression's definition only
        /// when it is a Reference. A missing MethodRef, a null inner expression or a non-Reference
        /// target all give null.
        /// </summary>
        public IDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this != null && Target != null)
                {
                    Expression expr = Target.Target;
                    if (expr != null && expr is Reference)
                    {
                        return ((Reference) expr).Definition;
                    }
                }
                return null;
            }
        }
        #region FullName
        public override string FullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Any exception in the lookup is caught and logged under problemPoints2, including
                // one from a null cachedFullName or from a missing Definition in the member-access case.
                // problemPoints2 is kept apart from problemPoints, so each location is logged at
                // most once per message.
                try{
	            // A non-empty cachedFullName is returned before any lookup.
	            if (!this.cachedFullName.Equals(string.Empty))
	            {
	                return this.cachedFullName;
	            }
	            if (this != null && Target != null)
	            {
	                Expression expr = Target.Target;
	                if (expr != null && expr is Reference)
	                {
	                    // For a member access on an UnknownReference the name is joined by hand:
	                    // an unknown part named "Lib.Util" and Definition.Name "Run" give
	                    // "Lib.Util.Run". Definition here is this call's own property, which reads
	                    // the MemberAccess's definition.
	                    if (expr is MemberAccess)
	                    {
	                        MemberAccess target = (MemberAccess) expr;
	                        if (target.Target != null && target.Target is UnknownReference)
	                        {
	                            UnknownReference target2 = (UnknownReference) target.Target;
	                            if (CSharpGraph.FullnameResolved)
	                            {
	                                this.cachedFullName = target2.FullName + "." + Definition.Name;
	                            }
	                            return target2.FullName + "." + Definition.Name;
	                        }
	                    }
	                    // When the target's definition carries at least one Definition_Id, the
	                    // first id indexes GeneralAST.AllSymbols. A symbol found there that is a
	                    // different object from the definition itself supplies the name. A
	                    // definition that is not a Definition throws on the cast and ends in the
	                    // catch below.
	                    if (((Reference) expr).Definition != null && ((Definition) ((Reference) expr).Definition).Definition_Id.Count > 0)
	                    {
	                        int nextID = (int) ((Definition) ((Reference) expr).Definition).Definition_Id[0];
	                        Definition symbol = (Definition) GeneralAST.AllSymbols[nextID];
	                        if (symbol != null && symbol != ((Reference) expr).Definition)
	                        {
	                            if (CSharpGraph.FullnameResolved)
	                            {
	                                this.cachedFullName = symbol.FullName;
	                            }
	                            return symbol.FullName;
	                        }
	                    }
	                    // Each resolved name is stored in cachedFullName only once FullnameResolved is set;
	                    // before that, it is recomputed on every read.
	                    if (CSharpGraph.FullnameResolved)
	                    {
	                        this.cachedFullName = ((Reference) expr).FullName;
	                    }
	                    return ((Reference) expr).FullName;
	                }
	            }
	            // Reached when Target is null or its inner expression is missing or not a
	            // Reference. The location is logged once through problemPoints and an empty string
	            // is returned.
	            if (!problemPoints.Contains(this.LinePragma.ToString()))
	            {
	                problemPoints.Add(this.LinePragma.ToString());
	                Belvelio.Log.Write("No full name for MethodInvoke (1) in " + this.LinePragma.ToString());
	            }
                }catch(Exception){
                    if (!problemPoints2.Contains(this.LinePragma.ToString()))
	                {
	                    problemPoints2.Add(this.LinePragma.ToString());
	                    Belvelio.Log.Write("No full name for MethodInvoke (2) in " + this.LinePragma.ToString());
	                }
                }
	            return string.Empty;
            }
        }
        #endregion
        #region Target
        [CodeElement]
        public MethodRef Target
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
        #region Text
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            string text = GetType().Name;
	            // Target must be set before Text is read, since Target.Definition is accessed
	            // without a guard. The text is the class name, plus " - " and the definition's
	            // text when the MethodRef has one.
	            if (Target.Definition != null)
	            {
	                text = text + " - " + Target.Definition.ToString();
	            }
	            return text;
            }
        }
        #endregion
        #endregion Properties
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodInvokeExpr() {
            p_parameters                          = new ParamCollection();
        }
        #endregion Constructors
    }
}

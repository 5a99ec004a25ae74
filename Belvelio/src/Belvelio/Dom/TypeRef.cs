/*
 * Describes a type reference in the graph: a written type name, an optional symbol-table
 * definition and, for array types, an element TypeRef plus rank specifiers. TypeName and Text
 * prefer the definition whenever it has a non-empty name, and Text appends one bracket group per
 * rank specifier. The rank collection is created lazily, and IsRankSpecifierCollectionExists lets
 * callers test for it without causing that creation.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.Dom {
public class TypeRef : CSharpGraph, ISymbolRef, IDeclaration

    {
        #region PrivateMemberVariables
        private string                     p_typeName              ;
        private string                     p_extendedTypeName      ;
        private TypeRef                    p_arrayElementType      ;
        private RankSpecifierCollection    p_arrayRanks            ;
        private IDefinition                p_definition            ;
        #endregion PrivateMemberVariables
        
        #region Properties
        public override GraphTypes GraphType { [MethodImpl(MethodImplOptions.NoInlining)] get { return GraphTypes.TypeRef; } }
        #region TypeName
        [CodeElement]
        public string TypeName
        {
        [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // p_typeName is returned while the definition is null or named "", and the setter
	            // never touches the definition.
	            if (p_definition == null || p_definition.Name == "") {
	                return p_typeName;
	            }
	            return p_definition.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_typeName = value; }
        }
        #endregion
        #region ExtendedTypeName
        public string ExtendedTypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_extendedTypeName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_extendedTypeName = value; }
        }
        #endregion
        #region ArrayElementType
        [CodeElement]
        public TypeRef ArrayElementType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_arrayElementType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_arrayElementType = value; }
        }
        #endregion
        #region ArrayRank
        [CodeElement]
        public RankSpecifierCollection ArrayRanks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The first read creates an empty collection, so any read, including the one in
                // Text, makes IsRankSpecifierCollectionExists return true afterwards.
                if (p_arrayRanks == null)
                {
                    p_arrayRanks = new RankSpecifierCollection(1);
                }
                return p_arrayRanks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_arrayRanks = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRankSpecifierCollectionExists()
        {
            // Checks the field directly so that a caller can ask about ranks without allocating
            // them.
            if (p_arrayRanks == null)
            return false;
            else
            return true;
        }
        #endregion
        #region Definition
        public IDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return p_definition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { p_definition = value; }
        }
        #endregion
        #region Text
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
	            // Starts from TypeName but switches to the definition text whenever the definition
	            // has a name, as TypeName does.
	            StringBuilder builder = new StringBuilder(TypeName);
	            if (Definition != null && Definition.Name != "")
	            {
	                builder = new StringBuilder(Definition.ToString());
	            }

	            if (ArrayRanks == null)
	            {
	                return builder.ToString();
	            }

	            // Each specifier adds one bracket pair holding Dimensions minus one commas. For
	            // example, TypeName "int" with specifiers of 1 and 2 dimensions gives "int[][,]",
	            // and a Dimensions of 0 or less still gives "[]".
	            for (int i = 0; i < ArrayRanks.Count; i++)
	            {
	                builder.Append("[");
	                for (int j = 1; j < ArrayRanks[i].Dimensions; j++)
	                {
	                    builder.Append(",");
	                }
	
	                builder.Append("]");
	            }

	            return builder.ToString();
	
            }
        }
        #endregion
        #endregion Properties
        
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRef() {
           p_typeName              = @"";
           p_extendedTypeName      = string.Empty;
           // Every new TypeRef starts with its own fresh Definition object rather than null, so
           // the null checks in TypeName and Text only matter after the setter assigns null.
           p_definition            = new GARVILIO.CSharp.SymbolTable.Definition();
        }
        #endregion Constructors
    }
}

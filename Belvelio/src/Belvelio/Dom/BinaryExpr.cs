/*
 * Defines the expression nodes of a code-model DOM: binary, ternary, cast, parenthesized and
 * typeof expressions, plus reference nodes for this, base, a property setter's value, arguments,
 * locals and built-in types. Each class returns its own GraphTypes tag and keeps its child nodes
 * in properties marked with the CodeElement attribute. The Reference subclasses hold an optional
 * symbol-table IDefinition and a declared type. When a definition is present they take their name
 * and display text from it, and otherwise they fall back to a locally stored string. BinaryExpr
 * also converts between operator source text and the BinaryOperator enum in both directions.
 */
using System;

namespace Belvelio.Dom
{
    /// <summary>
    /// Binary operation node made of a left operand, an operator and a right operand, all of them
    /// settable independently and none checked for null.
    /// </summary>
    public class BinaryExpr : Expression
    {
        #region  Properties
        public override GraphTypes GraphType { get { return GraphTypes.BinaryExpr; } }
        private Expression p_left;
        [CodeElement]
        public Expression Left
        {
            get
            {
                return p_left;
            }
            set
            {
                p_left = value;
            }
        }
        private BinaryOperator p_operator;
        [CodeElement]
        public BinaryOperator Operator
        {
            get
            {
                return p_operator;
            }
            set
            {
                p_operator = value;
            }
        }
        private Expression p_right;
        [CodeElement]
        public Expression Right
        {
            get
            {
                return p_right;
            }
            set
            {
                p_right = value;
            }
        }
        /// <summary>
        /// Gives the operator symbol as the node's name only for comparison, logical, BitwiseOr, as
        /// and is operators. It returns an empty string for arithmetic, shift, BitwiseAnd and
        /// BitwiseXor. For example, Operator == IdentityEquality gives "==" and Operator == Add
        /// gives "". BitwiseOr is not in the list, so it gives "|". An Empty operator also gives
        /// "", because StringFromOperator has no case for it.
        /// </summary>
        public override string FullName
        {
            get
            {
                if (this.Operator == BinaryOperator.BitwiseAnd || this.Operator == BinaryOperator.BitwiseXor || this.Operator == BinaryOperator.Subtract 
                    || this.Operator == BinaryOperator.Add || this.Operator == BinaryOperator.Divide || this.Operator == BinaryOperator.Modulus
                    || this.Operator == BinaryOperator.Multiply || this.Operator == BinaryOperator.ShiftRight || this.Operator == BinaryOperator.ShiftLeft)
                {
                    return "";
                }
                return StringFromOperator(this.Operator);             
            }
        }
        #endregion

        #region  Static methods
        /// <summary>
        /// Maps operator text to the enum by exact, case-sensitive match, and several spellings
        /// share one value. For example "or" and "||" both give BooleanOr, "==", "===" and
        /// "&lt;=&gt;" give IdentityEquality, and "&lt;&gt;" gives IdentityInequality. Text that
        /// matches no case, including null or "OR", leaves the initial Empty value.
        /// </summary>
        public static BinaryOperator OperatorFromString(string txt)
        {
            BinaryOperator eOpResult;
            // Empty is the result whenever no case below matches, since the switch has no default
            // branch.
            eOpResult = BinaryOperator.Empty;
            switch (txt)
            {
                case "||":
                case "or":
                    eOpResult = BinaryOperator.BooleanOr;
                    break;
                case "&&":
                case "and":
                    eOpResult = BinaryOperator.BooleanAnd;
                    break;
                case "|":
                    eOpResult = BinaryOperator.BitwiseOr;
                    break;
                case "&":
                    eOpResult = BinaryOperator.BitwiseAnd;
                    break;
                case "^":
                    eOpResult = BinaryOperator.BitwiseXor;
                    break;
                case "==":
                case "===":
                case "<=>":
                    eOpResult = BinaryOperator.IdentityEquality;
                    break;
                case "!=":
                case "<>":
                    eOpResult = BinaryOperator.IdentityInequality;
                    break;
                case ">=":
                    eOpResult = BinaryOperator.GreaterThanOrEqual;
                    break;
                case "<=":
                    eOpResult = BinaryOperator.LessThanOrEqual;
                    break;
                case ">":
                    eOpResult = BinaryOperator.GreaterThan;
                    break;
                case "<":
                    eOpResult = BinaryOperator.LessThan;
                    break;
                case "-":
                    eOpResult = BinaryOperator.Subtract;
                    break;
                case "+":
                    eOpResult = BinaryOperator.Add;
                    break;
                case "%":
                    eOpResult = BinaryOperator.Modulus;
                    break;
                case "/":
                    eOpResult = BinaryOperator.Divide;
                    break;
                case "*":
                    eOpResult = BinaryOperator.Multiply;
                    break;
                case "as":
                    eOpResult = BinaryOperator.As;
                    break;
                case "is":
                    eOpResult = BinaryOperator.Is;
                    break;
                case ">>":
                    eOpResult = BinaryOperator.ShiftRight;
                    break;
                case "<<":
                    eOpResult = BinaryOperator.ShiftLeft;
                    break;
            }
            return eOpResult;
        }
        /// <summary>
        /// Reverse of OperatorFromString, which always emits one canonical spelling, so a round
        /// trip can change the text. For example "and" becomes BooleanAnd and then "&amp;&amp;",
        /// and "&lt;&gt;" comes back as "!=". Enum values without a case here, such as Empty, give
        /// "".
        /// </summary>
        public static string StringFromOperator(BinaryOperator bopEnum)
        {
            string sResult;
            // Starts as "" so that unhandled enum values return an empty string instead of null.
            sResult = "";
            switch (bopEnum)
            {
                case BinaryOperator.BooleanOr:
                    sResult = "||";
                    break;
                case BinaryOperator.BooleanAnd:
                    sResult = "&&";
                    break;
                case BinaryOperator.BitwiseOr:
                    sResult = "|";
                    break;
                case BinaryOperator.BitwiseAnd:
                    sResult = "&";
                    break;
                case BinaryOperator.BitwiseXor:
                    sResult = "^";
                    break;
                case BinaryOperator.IdentityEquality:
                    sResult = "==";
                    break;
                case BinaryOperator.IdentityInequality:
                    sResult = "!=";
                    break;
                case BinaryOperator.GreaterThanOrEqual:
                    sResult = ">=";
                    break;
                case BinaryOperator.LessThanOrEqual:
                    sResult = "<=";
                    break;
                case BinaryOperator.GreaterThan:
                    sResult = ">";
                    break;
                case BinaryOperator.LessThan:
                    sResult = "<";
                    break;
                case BinaryOperator.Subtract:
                    sResult = "-";
                    break;
                case BinaryOperator.Add:
                    sResult = "+";
                    break;
                case BinaryOperator.Modulus:
                    sResult = "%";
                    break;
                case BinaryOperator.Divide:
                    sResult = "/";
                    break;
                case BinaryOperator.Multiply:
                    sResult = "*";
                    break;
                case BinaryOperator.As:
                    sResult = "as";
                    break;
                case BinaryOperator.Is:
                    sResult = "is";
                    break;
                case BinaryOperator.ShiftRight:
                    sResult = ">>";
                    break;
                case BinaryOperator.ShiftLeft:
                    sResult = "<<";
                    break;
            }
            return sResult;
        }
        #endregion
    }
  
    #region TernaryExpr
    // <summary>
    // Summary description for TernaryExpr.
    // </summary>
    public class TernaryExpr : Expression
    {
        #region  Properties
        /// <summary>
        /// Conditional expression node holding the test and the two branch expressions, with no
        /// checks on any of them.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.TernaryExpr; } }
        private Expression p_test;
        [CodeElement]
        public Expression Test
        {
            get
            {
                return p_test;
            }
            set
            {
                p_test = value;
            }
        }
        private Expression p_true;
        [CodeElement]
        public Expression True
        {
            get
            {
                return p_true;
            }
            set
            {
                p_true = value;
            }
        }
        private Expression p_false;
        [CodeElement]
        public Expression False
        {
            get
            {
                return p_false;
            }
            set
            {
                p_false = value;
            }
        }
        #endregion
    }
    #endregion

    // <summary>
    // Summary description for CastExpr.
    // </summary>
    public class CastExpr : Expression
    {
        #region Properties
        /// <summary>
        /// Cast node pairing an inner expression with the TypeRef it is converted to.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.CastExpr; } }
        private Expression p_expression;
        [CodeElement]
        public Expression Expression
        {
            get
            {
                return p_expression;
            }
            set
            {
                p_expression = value;
            }
        }
        /// <summary>
        /// A cast takes the name of the expression it wraps, so casting a local keeps that local's
        /// FullName. Without an inner expression it falls back to the base Expression
        /// implementation.
        /// </summary>
        public override string FullName
        {
            get
            {
                if (this.Expression != null)
                {
                    return this.Expression.FullName;
                }
                return base.FullName;
            }
        }

        private TypeRef p_targetType;
        [CodeElement]
        public TypeRef TargetType
        {
            get
            {
                return p_targetType;
            }
            set
            {
                p_targetType = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Exposes the cast's target type as its result type, independent of the inner expression's
        /// own type, and it is null until TargetType is set.
        /// </summary>
        public virtual IDeclaration ResultType
        {
            get
            {
                return this.TargetType;
            }
        }
        #endregion
    }
   
    #region SubExpr
    // <summary>
    // Summary description for SubExpr.
    // </summary>
    public class SubExpr : Expression
    {
        #region  Properties
        /// <summary>
        /// Wraps a single inner expression, for example a parenthesized one.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.SubExpr; } }
        private Expression p_expression;
        [CodeElement]
        public Expression Expression
        {
            get
            {
                return p_expression;
            }
            set
            {
                p_expression = value;
            }
        }
        /// <summary>
        /// Passes the inner expression's name straight through, so a wrapped reference and an
        /// unwrapped one report the same FullName. It uses base.FullName when nothing is wrapped.
        /// </summary>
        public override string FullName
        {
            get
            {
                if(this.Expression != null)
                {
                    return this.Expression.FullName;
                }
                return base.FullName;
            }
            
        }
        #endregion
    }
    #endregion

    #region Reference
    // <summary>
    // Summary description for Reference.
    // </summary>
    public abstract class Reference : Expression, GARVILIO.CSharp.SymbolTable.ISymbolRef, IDeclaration
    {
        #region Properties
        /// <summary>
        /// Symbol-table definition this reference resolves to, and it stays null until something
        /// assigns it.
        /// </summary>
        private GARVILIO.CSharp.SymbolTable.IDefinition p_definition;
        /// <summary>
        /// Virtual so that ThisRef and BaseRef can derive the definition from the enclosing class.
        /// Those overrides replace only the getter, so assigning this property on them stores a
        /// value that their getter consults only as a fallback.
        /// </summary>
        public virtual GARVILIO.CSharp.SymbolTable.IDefinition Definition
        {
            get
            {
                return p_definition;
            }
            set
            {
                p_definition = value;
            }
        }
        /// <summary>
        /// Declared type of the referenced entity, stored as given and never computed here.
        /// </summary>
        private IDeclaration p_declType;
        public IDeclaration DeclaredType
        {
            get
            {
                return p_declType;
            }
            set
            {
                p_declType = value;
            }
        }
        /// <summary>
        /// Default display text is the runtime class name, and the concrete references below
        /// override it with richer text.
        /// </summary>
        public override string Text
        {
            get
            {
                return GetType().Name;
            }
        }
        #endregion
    }
    #endregion
   
    #region ThisRef
    // <summary>
    // Summary description for ThisRef.
    // </summary>
    public class ThisRef : Reference
    {
        #region  Properties
        /// <summary>
        /// Reference to the current instance, resolved through the containing class and not through
        /// a stored definition.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.ThisRef; } }
        /// <summary>
        /// Prefers the definition of the enclosing Class and falls back to any value assigned
        /// directly. It returns null when neither exists.
        /// </summary>
        public override GARVILIO.CSharp.SymbolTable.IDefinition Definition
        {
            get
            {
                if (this != null && this.Class != null && this.Class.Definition != null)
                {
                    return this.Class.Definition;
                }
                return base.Definition;
            }
        }
        /// <summary>
        /// Names the enclosing class, or gives "" when there is no class or its FullName is null.
        /// </summary>
        public override string FullName
        {
            get
            {
                if (this != null && this.Class != null && this.Class.FullName != null)
                {
                    return this.Class.FullName;
                }
                return "";
            }
        }

        /// <summary>
        /// Shows the resolved definition after "this : " when one exists, otherwise just "this".
        /// </summary>
        public override string Text
        {
            get
            {
                if (this.Definition != null)
                {
                    return "this : " + this.Definition.ToString();
                }
                return "this";
            }
        }
        #endregion
    }
    #endregion
    
    #region BaseRef
    // <summary>
    // Summary description for BaseRef.
    // </summary>
    public class BaseRef : Reference
    {
        #region Properties
        public override GraphTypes GraphType { get { return GraphTypes.BaseRef; } }
        /// <summary>
        /// Resolves base to the definition of the first entry in Class.BaseTypes, which must be
        /// castable to IDeclaration or the cast throws. Any further base types are ignored. When
        /// the class has no base types, or the first one has no definition, the directly assigned
        /// definition is used.
        /// </summary>
        public override GARVILIO.CSharp.SymbolTable.IDefinition Definition
        {
            get
            {
                if (this != null && this.Class != null && this.Class.BaseTypes != null && this.Class.BaseTypes.Count > 0 && ((IDeclaration)this.Class.BaseTypes[0]).Definition != null)
                {
                    return ((IDeclaration)this.Class.BaseTypes[0]).Definition;
                }
                return base.Definition;
            }
        }
        /// <summary>
        /// Uses the same first base type as Definition. It returns "" when the class, its base type
        /// list or that type's FullName is missing.
        /// </summary>
        public override string FullName
        {
            get
            {
                if (this != null && this.Class != null && this.Class.BaseTypes != null && this.Class.BaseTypes.Count > 0 && ((IDeclaration)this.Class.BaseTypes[0]).FullName != null)
                {
                    return ((IDeclaration)this.Class.BaseTypes[0]).FullName;
                }
                return "";
            }
        }

        /// <summary>
        /// Mirrors ThisRef.Text with a "base" prefix, falling back to just "base" when unresolved.
        /// </summary>
        public override string Text
        {
            get
            {
                if (this.Definition != null)
                {
                    return "base  : " + this.Definition.ToString();
                }
                return "base";
            }
        }
        #endregion
    }
    #endregion
 
    #region PropertySetValueRef
    // <summary>
    // Summary description for PropertySetValueRef.
    // </summary>
    public class PropertySetValueRef : Reference
    {
        #region Properties
        /// <summary>
        /// Reference to the implicit value parameter inside a property setter, and its text is
        /// always the fixed word "value".
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.PropertySetValueRef; } }
        public override string Text
        {
            get
            {
                return "value";
            }
        }
        #endregion
    }
    #endregion
  
    #region ArgumentRef
    // <summary>
    // Summary description for ArgumentRef.
    // </summary>
    public class ArgumentRef : Reference
    {
        #region  Properties
        /// <summary>
        /// Reference to a method parameter by name.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.ArgumentRef; } }
        private string p_parameterName;
        [CodeElement]
        public string ParameterName
        {
            get
            {
                // A resolved definition with a non-empty name overrides the stored name. So once
                // Definition is set, the setter below has no visible effect. If Definition.Name is
                // null rather than "", the check fails and null is returned.
                if (this.Definition == null || this.Definition.Name == "")
                {
                    return p_parameterName;
                }
                return this.Definition.Name;
            }
            set
            {
                p_parameterName = value;
            }
        }
        public override string Text
        {
            get
            {
                // For example, an unresolved argument named x displays as "Arg: x", while a
                // resolved one shows the definition's ToString after the prefix.
                string sResult = "Arg: ";
                if (this.Definition != null)
                {
                    sResult += this.Definition.ToString();
                }
                else
                {
                    sResult += this.ParameterName;
                }
                return sResult;
            }
        }
        #endregion
  
        #region  Constructors (1)
        public ArgumentRef()
        {
            // Starts the stored name as "" so an unresolved, never-named argument reads as ""
            // instead of null.
            this.p_parameterName = "";
        }
        #endregion
    }
    #endregion
   
    #region LocalRef
    // <summary>
    // Summary description for LocalRef.
    // </summary>
    public class LocalRef : Reference
    {
        #region  Properties
        /// <summary>
        /// Reference to a local variable by name, following the same resolution rules as
        /// ArgumentRef.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.LocalRef; } }
        private string p_variableName;
        [CodeElement]
        public string VariableName
        {
            get
            {
                // As with ParameterName, a non-empty definition name wins and the stored variable
                // name is only the fallback.
                if (this.Definition == null || this.Definition.Name == "")
                {
                    return p_variableName;
                }
                return this.Definition.Name;
            }
            set
            {
                p_variableName = value;
            }
        }
        public override string Text
        {
            get
            {
                // For example, an unresolved local named count displays as "local: count".
                string sResult = "local: ";
                if (this.Definition != null)
                {
                    sResult += this.Definition.ToString();
                }
                else
                {
                    sResult += this.VariableName;
                }
                return sResult;
            }
        }
        #endregion
  
        #region  Constructors (1)
        public LocalRef()
        {
            // Initialized to "" so VariableName is never null before resolution unless it is
            // explicitly set to null.
            this.p_variableName = "";
        }
        #endregion
    }
    #endregion
    
    #region BuiltInType
    // <summary>
    // Summary description for BuiltInType.
    // </summary>
    public class BuiltInType : Reference
    {
        #region Properties
        /// <summary>
        /// Reference to a built-in type such as a primitive keyword, with a name that can live
        /// either locally or on its definition.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.BuiltInType; } }
        /// <summary>
        /// Not initialized, so TypeName is null until it is set or a named definition is attached.
        /// </summary>
        private string p_name;
        [CodeElement]
        public string TypeName
        {
            // Reads the definition's name when it is non-empty, otherwise the stored name.
            get
            {
                if (this.Definition == null || this.Definition.Name == "")
                {
                    return p_name;
                }
                return this.Definition.Name;
            }
            // Unlike the other references, setting the name while a definition is attached renames
            // the definition itself and leaves the stored field untouched. Only without a
            // definition does the value go into the local field.
            set
            {
                if (this.Definition != null)
                {
                    this.Definition.Name = value;
                }
                else
                    p_name = value;
            }
        }
        /// <summary>
        /// Accepts an empty definition name here, while TypeName treats "" as missing. So with
        /// Definition.Name == "", FullName is "" but TypeName returns the stored name.
        /// </summary>
        public override string FullName
        {
            get
            {
                if (this != null && this.Definition != null && this.Definition.Name != null)
                {
                    return this.Definition.Name;
                }
                return base.FullName;
            }
        }
        /// <summary>
        /// Displays the definition's ToString when resolved, otherwise the bare type name, with no
        /// prefix, unlike the argument and local references.
        /// </summary>
        public override string Text
        {
            get
            {
                if (this.Definition != null)
                {
                    return this.Definition.ToString();
                }
                return this.TypeName;
            }
        }
        #endregion
    }
    #endregion

    #region TypeOfExpr
    // <summary>
    // Summary description for TypeOfExpr.
    // </summary>
    public class TypeOfExpr : Expression
    {
        #region Properties
        /// <summary>
        /// typeof operator node whose only child is the TypeRef being queried.
        /// </summary>
        public override GraphTypes GraphType { get { return GraphTypes.TypeOfExpr; } }
        private TypeRef p_type;
        [CodeElement]
        public TypeRef Type
        {
            get
            {
                return p_type;
            }
            set
            {
                p_type = value;
            }
        }
        #endregion
    }
    #endregion

}

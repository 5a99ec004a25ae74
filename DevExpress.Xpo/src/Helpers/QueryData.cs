/*
 * Defines XML-serializable parts of a query description. It has operator subclasses for sets,
 * groups, projections and member assignments, lazily evaluated constants and In lists, and
 * XPQueryData, which holds the criteria, grouping, projection, sorting, type name and Top of one
 * query. The set and projection operators only carry data: their Accept and CloneCommon throw, so
 * they cannot go through criteria visitors or cloning. MemberInitOperator and XPMemberAssignment
 * look up reflection members and constructors by name when first needed and cache them.
 * InOperatorCompiler and ConstantCompiler hold a LINQ expression and evaluate it on first read.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using System.Collections.Generic;
	using System.Collections;
	using System.Text;
	using System.Xml.Serialization;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo;
	using DevExpress.Xpo.Metadata;
    using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;

    public class QuerySet : CriteriaOperator {
		public CriteriaOperator Condition;
		public OperandProperty Property;
		public MemberInitOperator Projection;
		public QuerySet() { }
		/// <summary>
		/// A null name leaves Property null, so the set has no property operand.
		/// </summary>
		public QuerySet(string name) {
			if(name != null)
				Property = new OperandProperty(name);
		}
		public QuerySet(OperandProperty property, CriteriaOperator condition) {
			Property = property;
			Condition = condition;
		}
		public QuerySet(MemberInitOperator projection) {
			Projection = projection;
		}
		public override object Accept(ICriteriaVisitor visitor) {
			throw new InvalidOperationException();
		}
		protected override CriteriaOperator CloneCommon() {
			throw new InvalidOperationException();
		}
	}
	public class GroupSet : QuerySet {
		public CriteriaOperator Key;
		public GroupSet() { }
		public GroupSet(MemberInitOperator projection, CriteriaOperator key) : base(projection) {
			Key = key;
		}
		public override object Accept(ICriteriaVisitor visitor) {
			throw new InvalidOperationException();
		}
		protected override CriteriaOperator CloneCommon() {
			throw new InvalidOperationException();
		}
	}
	public class MemberInitOperator : CriteriaOperator {
		private ConstructorInfo constructor;
		[XmlAttribute]
		public bool UseConstructor;
		public XPMemberAssignmentCollection Members;
		/// <summary>
		/// Members that are not fields, properties or methods, such as events, throw
		/// ArgumentException.
		/// </summary>
		internal static Type GetMemberType(MemberInfo mi) {
			switch(mi.MemberType) {
				case MemberTypes.Field: return ((FieldInfo)mi).FieldType;
				case MemberTypes.Property: return ((PropertyInfo)mi).PropertyType;
				case MemberTypes.Method: return ((MethodInfo)mi).ReturnType;
				default: throw new ArgumentException();
			}
		}
		/// <summary>
		/// When UseConstructor is set, the parameter types are the member types in the same order
		/// as Members. For example, members X (int) and Name (string) look up ctor(int, string).
		/// Otherwise the parameterless constructor is looked up. A constructor that is found is
		/// cached, and later calls return it whatever type they pass.
		/// </summary>
		public ConstructorInfo GetConstructor(Type type) {
			if(constructor == null) {
				if(type == null)
					throw new ArgumentException("type");
				Type[] types = new Type[UseConstructor ? Members.Count : 0]; 
				if(UseConstructor) {
					for(int i = 0; i < types.Length; ++i) {
						MemberInfo mi = Members[i].GetMember(type);
						types[i] = GetMemberType(mi);
					}
				}
				constructor = type.GetConstructor(types);
			}
			return constructor;
		}
		public MemberInitOperator() { }
		public MemberInitOperator(XPMemberAssignmentCollection members) {
			Members = members;
		}
		public MemberInitOperator(bool useConstructor, XPMemberAssignmentCollection members, ConstructorInfo constructor) {
			Members = members;
			this.constructor = constructor;
			this.UseConstructor = useConstructor;
		}
		public override object Accept(ICriteriaVisitor visitor) {
			throw new InvalidOperationException();
		}
		protected override CriteriaOperator CloneCommon() {
			throw new InvalidOperationException();
		}
	}
	public class XPMemberAssignmentCollection : List<XPMemberAssignment> {
		public XPMemberAssignmentCollection() { }
	}
	public class XPMemberAssignment {
		private MemberInfo member;
		private string memberName;
		private CriteriaOperator property;
		/// <summary>
		/// The member is looked up by memberName on the first call that passes a type, taking the
		/// first match, and is cached after that. With nothing cached and a null type, this throws
		/// InvalidOperationException.
		/// </summary>
		public MemberInfo GetMember(Type type) {
			if(member == null && type != null)
				member = type.GetMember(memberName)[0];
			if(member == null)
				throw new InvalidOperationException();
			return member;
		}
		[XmlAttribute]
		public string MemberName {
			get { return memberName; }
			set { memberName = value; }
		}
		public CriteriaOperator Property {
			get { return property; }
			set { property = value; }
		}
		public XPMemberAssignment() { }
		public XPMemberAssignment(MemberInfo member, CriteriaOperator property) {
			this.member = member;
			memberName = member.Name;
			this.property = property;
		}
		/// <summary>
		/// Reuses the source's member and name but binds them to a new property operand.
		/// </summary>
		public XPMemberAssignment(XPMemberAssignment source, CriteriaOperator property) {
			member = source.member;
			memberName = source.memberName;
			Property = property;
		}
		public XPMemberAssignment(CriteriaOperator property) {
			this.property = property;
		}
	}
    public class QueryProviderEx {
        /// <summary>
        /// The signature matches CreateQuery&lt;T&gt;, so a constructed CreateQuery&lt;T&gt; can be
        /// bound to this delegate without knowing T at the call site.
        /// </summary>
        public delegate IQueryable CreateQueryHandler(IQueryProvider provider, Expression e);
        public static IQueryable CreateQuery<T>(IQueryProvider provider, Expression e) {
            return provider.CreateQuery<T>(e);
        }
    }
    public class ConstantValue : OperandValue {
        public ConstantValue() { }
        public ConstantValue(object value) : base(value) { }
    }
    public class InOperatorCompiler : InOperator {
        Expression e;
        XPDictionary dictionary;
        bool compiled;
        /// <summary>
        /// Marks the instance as already compiled, so Operands returns whatever list it holds
        /// without evaluating an expression.
        /// </summary>
        public InOperatorCompiler() {
            compiled = true;
        }
        public InOperatorCompiler(XPDictionary dictionary, CriteriaOperator leftOperand, Expression expression) : base(leftOperand, new CriteriaOperator[] { }) {
            this.e = expression;
            this.dictionary = dictionary;
        }
        public Expression Expression {
            get { return e; }
        }
        public override CriteriaOperatorCollection Operands {
            get {
                // On first read, the expression is wrapped in a parameterless lambda, compiled and
                // run. Each result becomes an OperandValue: objects of a class with a key property
                // are replaced by their id, so two persistent objects with ids 5 and 7 become
                // values 5 and 7. Later reads return the stored list and do not run the expression
                // again.
                if(!compiled) {
                    Expression<Func<IEnumerable>> exp = Expression.Lambda<Func<IEnumerable>>(e);
                    IEnumerable values = exp.Compile().Invoke();
                    foreach(object value in values) {
                        XPClassInfo ci = dictionary.QueryClassInfo(value);
                        base.Operands.Add(new OperandValue(ci != null && ci.KeyProperty != null ? ci.GetId(value) : value));
                    }
                    compiled = true;
                }
                return base.Operands;
            }
        }
    }
    public class ConstantCompiler : OperandValue {
        Expression e;
        bool compiled;
        XPDictionary dictionary;
        public Expression Expression {
            get { return e; }
        }
        /// <summary>
        /// Marks the instance as already compiled, so Value returns the stored value without
        /// evaluating an expression.
        /// </summary>
        public ConstantCompiler() {
            compiled = true;
        }
        public ConstantCompiler(XPDictionary dictionary, Expression expression) {
            e = expression;
            this.dictionary = dictionary;
        }
        public override object Value {
            get {
                if(!compiled) {
                    // The expression is converted to object so that value-type results, such as an
                    // int, fit Func<object> as boxed values.
                    Expression<Func<object>> exp = Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object)));
                    object value = exp.Compile().Invoke();
                    XPClassInfo ci = dictionary.QueryClassInfo(value);
                    // A persistent object is replaced by its key value. Other values, including
                    // ones with no class info, are stored unchanged.
                    if(ci != null && ci.KeyProperty != null)
                        value = ci.GetId(value);
                    base.Value = value;
                    compiled = true;
                }
                return base.Value;
            }
        }
    }
	/// <summary>
	/// These attributes let XmlSerializer write and read the listed operator subclasses wherever
	/// they appear in properties typed as CriteriaOperator.
	/// </summary>
	[XmlInclude(typeof(ConstantValue))]
	[XmlInclude(typeof(GroupSet))]
	[XmlInclude(typeof(InOperatorCompiler))]
	[XmlInclude(typeof(QuerySet))]
    [XmlInclude(typeof(ConstantCompiler))]
    public class XPQueryData {
		private CriteriaOperator criteria;
		private CriteriaOperator groupKey;
		private CriteriaOperator groupCriteria;
		private MemberInitOperator projection;
		private SortingCollection sorting;
		private string objectTypeName;
		private int top;
		public CriteriaOperator Criteria {
			get { return criteria; }
			set { criteria = value; }
		}
		public CriteriaOperator GroupKey {
			get { return groupKey; }
			set { groupKey = value; }
		}
		public CriteriaOperator GroupCriteria {
			get { return groupCriteria; }
			set { groupCriteria = value; }
		}
		public MemberInitOperator Projection {
			get { return projection; }
			set { projection = value; }
		}
		public SortingCollection Sorting {
			get { return sorting; }
			set { sorting = value; }
		}
		[XmlAttribute]
		public string ObjectTypeName {
			get { return objectTypeName; }
			set { objectTypeName = value; }
		}
		[XmlAttribute]
		public int Top {
			get { return top; }
			set { top = value; }
		}
	}
}

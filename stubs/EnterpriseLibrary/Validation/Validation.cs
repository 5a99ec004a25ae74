// Stand-in for Enterprise Library Validation: validators built from the validator attributes on
// a type's public properties and fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>One failed rule.</summary>
    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key)
        {
            Message = message;
            Target = target;
            Key = key;
        }

        public string Message { get; private set; }
        public object Target { get; private set; }
        public string Key { get; private set; }
    }

    /// <summary>The failed rules of one validation; valid when there are none.</summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public bool IsValid
        {
            get { return results.Count == 0; }
        }

        public int Count
        {
            get { return results.Count; }
        }

        public void AddResult(ValidationResult result)
        {
            results.Add(result);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return results.GetEnumerator();
        }
    }

    /// <summary>Validates objects of one type by the validator attributes on its members.</summary>
    public class Validator<T>
    {
        public ValidationResults Validate(object target)
        {
            ValidationResults results = new ValidationResults();
            if (target == null)
            {
                results.AddResult(new ValidationResult("The object to validate is null.", null, typeof(T).Name));
            }
            else
            {
                MemberValidation.ValidateMembers(typeof(T), target, results, new HashSet<object>());
            }
            return results;
        }
    }

    /// <summary>Makes validators.</summary>
    public static class ValidationFactory
    {
        public static Validator<T> CreateValidator<T>()
        {
            return new Validator<T>();
        }
    }

    internal static class MemberValidation
    {
        /// <summary>Applies each validator attribute of type's public instance properties and fields to target.</summary>
        internal static void ValidateMembers(Type type, object target, ValidationResults results, HashSet<object> visited)
        {
            if (!type.IsValueType && !visited.Add(target))
            {
                return;
            }
            // Only public instance properties and fields are read here, with no rule sets,
            // configuration-defined rules or self-validation methods, all of which Enterprise
            // Library Validation also applies.
            foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object[] attributes = member.GetCustomAttributes(typeof(ValueValidatorAttribute), true);
                if (attributes.Length == 0)
                {
                    continue;
                }
                object value;
                PropertyInfo property = member as PropertyInfo;
                if (property != null)
                {
                    if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    value = property.GetValue(target, null);
                }
                else if (member is FieldInfo)
                {
                    value = ((FieldInfo)member).GetValue(target);
                }
                else
                {
                    continue;
                }
                foreach (ValueValidatorAttribute attribute in attributes)
                {
                    attribute.Validate(value, target, member.Name, results, visited);
                }
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>How a range bound is applied.</summary>
    public enum RangeBoundaryType
    {
        Ignore,
        Inclusive,
        Exclusive
    }

    /// <summary>Base of the attributes that put a rule on a property or field.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public abstract class ValueValidatorAttribute : Attribute
    {
        internal abstract void Validate(object value, object target, string key, ValidationResults results, HashSet<object> visited);
    }

    /// <summary>The value (when not null) is validated by the rules of its own type.</summary>
    public sealed class ObjectValidatorAttribute : ValueValidatorAttribute
    {
        internal override void Validate(object value, object target, string key, ValidationResults results, HashSet<object> visited)
        {
            if (value != null)
            {
                MemberValidation.ValidateMembers(value.GetType(), value, results, visited);
            }
        }
    }

    /// <summary>The value's text must contain a match of the pattern.</summary>
    public sealed class RegexValidatorAttribute : ValueValidatorAttribute
    {
        private readonly string pattern;

        public RegexValidatorAttribute(string pattern)
        {
            this.pattern = pattern;
        }

        internal override void Validate(object value, object target, string key, ValidationResults results, HashSet<object> visited)
        {
            if (value == null || !System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), pattern))
            {
                results.AddResult(new ValidationResult("The value does not match the pattern \"" + pattern + "\".", target, key));
            }
        }
    }

    /// <summary>The value must lie within the bounds.</summary>
    public sealed class RangeValidatorAttribute : ValueValidatorAttribute
    {
        private readonly IComparable lowerBound;
        private readonly RangeBoundaryType lowerBoundType;
        private readonly IComparable upperBound;
        private readonly RangeBoundaryType upperBoundType;

        public RangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
            : this((IComparable)lowerBound, lowerBoundType, upperBound, upperBoundType)
        {
        }

        public RangeValidatorAttribute(float lowerBound, RangeBoundaryType lowerBoundType, float upperBound, RangeBoundaryType upperBoundType)
            : this((IComparable)lowerBound, lowerBoundType, upperBound, upperBoundType)
        {
        }

        public RangeValidatorAttribute(Type boundsType, string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType)
            : this((IComparable)Convert.ChangeType(lowerBound, boundsType, System.Globalization.CultureInfo.InvariantCulture), lowerBoundType,
                (IComparable)Convert.ChangeType(upperBound, boundsType, System.Globalization.CultureInfo.InvariantCulture), upperBoundType)
        {
        }

        private RangeValidatorAttribute(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType)
        {
            this.lowerBound = lowerBound;
            this.lowerBoundType = lowerBoundType;
            this.upperBound = upperBound;
            this.upperBoundType = upperBoundType;
        }

        internal override void Validate(object value, object target, string key, ValidationResults results, HashSet<object> visited)
        {
            bool inRange = value != null;
            if (inRange)
            {
                object converted = Convert.ChangeType(value, lowerBound.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                int lower = lowerBound.CompareTo(converted);
                int upper = upperBound.CompareTo(converted);
                inRange = (lowerBoundType == RangeBoundaryType.Ignore || lower < 0 || (lower == 0 && lowerBoundType == RangeBoundaryType.Inclusive))
                    && (upperBoundType == RangeBoundaryType.Ignore || upper > 0 || (upper == 0 && upperBoundType == RangeBoundaryType.Inclusive));
            }
            if (!inRange)
            {
                results.AddResult(new ValidationResult("The value must fall within the range \"" + lowerBound + "\" - \"" + upperBound + "\".", target, key));
            }
        }
    }
}

// Stand-in for the maker's Obrotro.Console.CommonControls library: the observable model base
// (ModelBase) with its expression-keyed property bag and property-changed notification.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Obrotro.Console.CommonControls
{
    /// <summary>
    /// Stores property values by property name (taken from a lambda such as <c>() => Name</c>) and
    /// reports each change of a value to its owner.
    /// </summary>
    public class ObservablePropertyBag
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Action<string> _onChanged;

        public ObservablePropertyBag(Action<string> onChanged)
        {
            _onChanged = onChanged;
        }

        /// <summary>The stored value, default(T) when it was never set.</summary>
        public T Get<T>(Expression<Func<T>> property)
        {
            return _values.TryGetValue(ExpressionHelper.GetMemberName(property), out var value) && value is T typed
                ? typed
                : default(T);
        }

        /// <summary>Stores the value; the owner is told when it differs from the stored one.</summary>
        public void Set<T>(Expression<Func<T>> property, T value)
        {
            var name = ExpressionHelper.GetMemberName(property);
            var old = Get(property);
            var known = _values.ContainsKey(name);
            _values[name] = value;
            if (!known || !EqualityComparer<T>.Default.Equals(old, value))
            {
                _onChanged?.Invoke(name);
            }
        }
    }

    public class ModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, List<string>> _dependents = new Dictionary<string, List<string>>();
        private readonly HashSet<string> _raising = new HashSet<string>();

        public ModelBase()
        {
            PropertyBag = new ObservablePropertyBag(OnPropertyChanged);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected ObservablePropertyBag PropertyBag { get; }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(ExpressionHelper.GetMemberName(property));
        }

        /// <summary>Raises PropertyChanged for the property and for every property linked to it.</summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (!_raising.Add(propertyName ?? string.Empty))
            {
                return; // a cycle of linked properties
            }
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName != null && _dependents.TryGetValue(propertyName, out var dependents))
                {
                    foreach (var dependent in dependents.ToArray())
                    {
                        OnPropertyChanged(dependent);
                    }
                }
            }
            finally
            {
                _raising.Remove(propertyName ?? string.Empty);
            }
        }

        /// <summary>Each change of <paramref name="source"/> is also reported for <paramref name="dependent"/>.</summary>
        protected void LinkDependentProperty<T1, T2>(Expression<Func<T1>> source, Expression<Func<T2>> dependent)
        {
            var sourceName = ExpressionHelper.GetMemberName(source);
            var dependentName = ExpressionHelper.GetMemberName(dependent);
            if (!_dependents.TryGetValue(sourceName, out var list))
            {
                _dependents[sourceName] = list = new List<string>();
            }
            if (!list.Contains(dependentName))
            {
                list.Add(dependentName);
            }
        }
    }

    internal static class ExpressionHelper
    {
        private static Expression StripConvert(Expression expression)
        {
            while (expression is UnaryExpression unary &&
                   (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                expression = unary.Operand;
            }
            return expression;
        }

        public static string GetMemberName(LambdaExpression property)
        {
            if (StripConvert(property.Body) is MemberExpression member)
            {
                return member.Member.Name;
            }
            throw new ArgumentException("The expression must name a property, as in () => Name.", nameof(property));
        }

        /// <summary>
        /// Splits <c>() => A.B.C</c> into the object the path starts from and the member names A, B, C.
        /// </summary>
        public static IList<MemberInfo> GetMemberPath(LambdaExpression property, out object root)
        {
            var members = new List<MemberInfo>();
            var expression = StripConvert(property.Body);
            while (expression is MemberExpression member)
            {
                members.Insert(0, member.Member);
                expression = StripConvert(member.Expression);
            }
            if (members.Count == 0)
            {
                throw new ArgumentException("The expression must name a property, as in () => A.B.", nameof(property));
            }
            root = expression is ConstantExpression constant
                ? constant.Value
                : Expression.Lambda(expression).Compile().DynamicInvoke();
            return members;
        }

        public static object GetValue(object source, MemberInfo member)
        {
            if (source == null)
            {
                return null;
            }
            switch (member)
            {
                case PropertyInfo property:
                    return property.GetValue(source, null);
                case FieldInfo field:
                    return field.GetValue(source);
                default:
                    return null;
            }
        }
    }
}

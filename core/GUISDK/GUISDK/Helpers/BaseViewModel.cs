using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Base of the view models: keeps the values of the properties declared through
    /// NotifyPropertyGet/NotifyPropertySet and raises PropertyChanged when one of them changes.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The view model's [InjectableField] fields get the program's services.
        /// </summary>
        protected BaseViewModel()
        {
            FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property's stored value; default(T) until it is first set.
        /// </summary>
        protected T NotifyPropertyGet<T>(Expression<Func<T>> property)
        {
            return _values.TryGetValue(PropertyName(property), out object value) ? (T)value : default(T);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the stored one.
        /// </summary>
        protected void NotifyPropertySet<T>(Expression<Func<T>> property, T value)
        {
            string name = PropertyName(property);
            if (_values.TryGetValue(name, out object old) && Equals(old, value))
            {
                return;
            }

            _values[name] = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Tells the views that the property changed (one that was changed in place).</summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        /// <summary>
        /// True while no property is marked invalid.
        /// </summary>
        public bool AreAllPropertiesValid => _errors.Count == 0;

        /// <summary>
        /// Raised when AreAllPropertiesValid turns.
        /// </summary>
        public event Action AreAllPropertiesValidChanged;

        /// <summary>
        /// Clears the property's invalid mark.
        /// </summary>
        protected void MarkPropertyValid<T>(Expression<Func<T>> property)
        {
            bool wasValid = AreAllPropertiesValid;
            _errors.Remove(PropertyName(property));
            OnValidityChanged(wasValid);
        }

        /// <summary>
        /// Marks the property invalid, with the text that tells the user why.
        /// </summary>
        protected void MarkPropertyInvalid<T>(Expression<Func<T>> property, string error = null)
        {
            bool wasValid = AreAllPropertiesValid;
            _errors[PropertyName(property)] = error ?? string.Empty;
            OnValidityChanged(wasValid);
        }

        private void OnValidityChanged(bool wasValid)
        {
            if (wasValid != AreAllPropertiesValid)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AreAllPropertiesValid)));
                AreAllPropertiesValidChanged?.Invoke();
            }
        }

        private static string PropertyName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}

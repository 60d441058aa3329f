using System;
using System.Reflection;
using Gardalor;

namespace GUISDK.Helpers
{
    /// <summary>
    /// Fills the empty [InjectableField] fields of an object with the services of their types.
    /// </summary>
    public class FieldDependenciesInjector : IFieldDependenciesInjector
    {
        private readonly Func<Type, object> _getService;

        /// <param name="getService">The service of a type, or null when there is none.</param>
        public FieldDependenciesInjector(Func<Type, object> getService)
        {
            _getService = getService;
        }

        public void InjectDependencies(object target)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(InjectableFieldAttribute), true) && field.GetValue(target) == null)
                    {
                        field.SetValue(target, _getService(field.FieldType));
                    }
                }
            }
        }
    }
}

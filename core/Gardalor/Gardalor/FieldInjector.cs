using System;
using System.Reflection;

namespace Gardalor
{
    /// <summary>
    /// Fills the [InjectableField] fields of an object the program made: with the service the locator
    /// has for the field's type, else with a new instance when the type has a parameterless constructor.
    /// </summary>
    public static class FieldInjector
    {
        public static void Inject(object target, IServiceLocator services = null)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsDefined(typeof(InjectableFieldAttribute), true) || field.GetValue(target) != null)
                        continue;

                    object value = services?.GetService(field.FieldType);
                    if (value == null && !field.FieldType.IsAbstract && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
                        value = Activator.CreateInstance(field.FieldType);
                    field.SetValue(target, value);
                }
            }
        }
    }
}

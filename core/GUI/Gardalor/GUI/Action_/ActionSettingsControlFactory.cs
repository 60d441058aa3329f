using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gardalor.Action_;

namespace Gardalor.GUI.Action_
{
    /// <summary>
    /// Makes an action's settings panel: the control marked [RegisterSettingsControl] with the action's
    /// type (or, failing that, one of its base types) in any loaded assembly, plug-ins included. The
    /// control gets the action as its DataContext, so its bindings edit the action itself.
    /// </summary>
    public class ActionSettingsControlFactory : IActionSettingsControlFactory
    {
        private readonly object _sync = new object();
        private readonly HashSet<Assembly> _scanned = new HashSet<Assembly>();
        private readonly Dictionary<Type, Type> _controlTypes = new Dictionary<Type, Type>();

        public object CreateSettingsControlFor(IAction action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));

            Type controlType = FindControlType(action.GetType());
            if (controlType == null)
                throw new SettingsControlNotFoundException(action.GetType());

            object control = Activator.CreateInstance(controlType);
            // WPF elements (and any control with a DataContext) are bound to the action; the property is
            // set by name so that finding panels needs no WPF runtime.
            PropertyInfo dataContext = controlType.GetProperty("DataContext", typeof(object));
            if (dataContext != null && dataContext.CanWrite)
                dataContext.SetValue(control, action);
            return control;
        }

        private Type FindControlType(Type actionType)
        {
            lock (_sync)
            {
                // Plug-ins load after the start, so assemblies not yet seen are scanned on every call.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (_scanned.Add(assembly))
                        Register(assembly);
                }

                for (Type type = actionType; type != null; type = type.BaseType)
                {
                    if (_controlTypes.TryGetValue(type, out Type controlType))
                        return controlType;
                }
                return null;
            }
        }

        private void Register(Assembly assembly)
        {
            if (assembly.IsDynamic)
                return;
            // Only this assembly and those referencing it can carry the attribute.
            Assembly own = typeof(RegisterSettingsControlAttribute).Assembly;
            if (assembly != own && assembly.GetReferencedAssemblies().All(name => name.Name != own.GetName().Name))
                return;

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(type => type != null).ToArray();
            }

            foreach (Type type in types)
            {
                object[] attributes;
                try
                {
                    attributes = type.GetCustomAttributes(typeof(RegisterSettingsControlAttribute), false);
                }
                catch (Exception)
                {
                    // An attribute whose types can't load names no usable control.
                    continue;
                }

                foreach (RegisterSettingsControlAttribute attribute in attributes)
                {
                    if (!_controlTypes.ContainsKey(attribute.ActionType))
                        _controlTypes.Add(attribute.ActionType, type);
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// Collects the modules of a start in registration order, each module type once; a module's nested
    /// modules come before the module itself, so its own bindings override theirs.
    /// </summary>
    public class ModuleRegistry : IModuleRegistry, IModuleRegistrator
    {
        private readonly BindingContext _context;
        private readonly HashSet<Type> _seen = new HashSet<Type>();

        public ModuleRegistry(BindingContext context)
        {
            _context = context;
        }

        public List<ModuleBase> Modules { get; } = new List<ModuleBase>();

        public void Add<TModule>() where TModule : ModuleBase, new()
        {
            Register<TModule>();
        }

        public void RegisterModule<TModule>() where TModule : ModuleBase, new()
        {
            Register<TModule>();
        }

        public void Register<TModule>() where TModule : ModuleBase, new()
        {
            if (!_seen.Add(typeof(TModule)))
            {
                return;
            }
            var module = new TModule();
            module.RegisterModules(this, _context);
            Modules.Add(module);
        }
    }
}

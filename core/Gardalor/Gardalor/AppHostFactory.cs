using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Gardalor
{
    /// <summary>
    /// The application host. Create names the program's root module and its application object; Start
    /// walks the modules (each once, nested modules first), builds the service locator from what they
    /// register, then calls the application's Construct and Run. Shutdown calls Release and disposes the
    /// services the locator created. The terminator handed to Run shuts the host down and ends the process.
    /// </summary>
    public class AppHostFactory : IAppTerminator
    {
        private readonly Action<ModuleRegistry> _registerRootModule;
        private readonly CommandLineArgs2 _commandLineArgs;
        private readonly Action<IServiceLocator> _construct;
        private readonly Action<AppHostFactory> _run;
        private readonly Action _release;
        private ServiceContainer _container;
        private bool _running;

        private AppHostFactory(Action<ModuleRegistry> registerRootModule, CommandLineArgs2 commandLineArgs,
            Action<IServiceLocator> construct, Action<AppHostFactory> run, Action release)
        {
            _registerRootModule = registerRootModule;
            _commandLineArgs = commandLineArgs ?? new CommandLineArgs2(null, false);
            _construct = construct;
            _run = run;
            _release = release;
        }

        public static AppHostFactory Create<TModule>(IApplication application, CommandLineArgs2 commandLineArgs)
            where TModule : ModuleBase, new()
        {
            return new AppHostFactory(modules => modules.Register<TModule>(), commandLineArgs,
                application.Construct, host => application.Run(host), application.Release);
        }

        public static AppHostFactory Create<TModule>(IApplicationConstructor application, CommandLineArgs2 commandLineArgs)
            where TModule : ModuleBase, new()
        {
            return new AppHostFactory(modules => modules.Register<TModule>(), commandLineArgs,
                application.Construct, host => application.Run(host), application.Release);
        }

        /// <summary>The locator built by Start.</summary>
        public IServiceLocator ServiceLocator
        {
            get { return _container; }
        }

        /// <summary>The request processor types the modules registered, in registration order.</summary>
        public IReadOnlyList<Type> Processors { get; private set; } = new Type[0];

        public void Start()
        {
            var context = new BindingContext();
            var modules = new ModuleRegistry(context);
            _registerRootModule(modules);

            var binder = new ServiceBinder();
            binder.RegisterInstance(_commandLineArgs);
            binder.RegisterInstance<IAppTerminator>(this);
            binder.RegisterInstance<IApplicationTerminator>(this);
            foreach (ModuleBase module in modules.Modules)
            {
                module.RegisterTypeMappings(binder, context);
                module.RegisterInstances(binder, context);
                module.RegisterProcessors(binder, context);
            }
            Processors = binder.Processors.ToArray();

            _container = new ServiceContainer(binder);
            foreach (ServiceRegistrarBase registrar in context.ServiceRegistrars)
            {
                registrar.ConfigurePreRegistration(new PreRegistrationContext(), context);
                registrar.RegisterServices(_container, context);
            }
            _construct(_container);
            _running = true;
            _run(this);
        }

        public void Shutdown(string reason)
        {
            if (!_running)
            {
                return;
            }
            _running = false;
            Trace.WriteLine("Application shutdown: " + reason);
            try
            {
                _release();
            }
            finally
            {
                _container.Dispose();
            }
        }

        public void Terminate(string reason)
        {
            TerminateApplication(0, reason);
        }

        public void TerminateApplication(int exitCode, string reason)
        {
            Shutdown(reason);
            Environment.Exit(exitCode);
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace Gardalor.GUI
{
    /// <summary>
    /// The services every video viewer of the program takes (decoding, config readers, rendering, ...),
    /// set once at the start; a viewer finds the one it needs by type.
    /// </summary>
    public class VideoViewerInitParamsDependencyInjector
    {
        private readonly List<object> _dependencies;

        public VideoViewerInitParamsDependencyInjector(params object[] dependencies)
        {
            _dependencies = dependencies.Where(d => d != null).ToList();
        }

        public static VideoViewerInitParamsDependencyInjector Instance { get; private set; }

        public static void InitSingleton(VideoViewerInitParamsDependencyInjector injector)
        {
            Instance = injector;
        }

        /// <summary>The first dependency that is a T, or null.</summary>
        public T Get<T>() where T : class
        {
            return _dependencies.OfType<T>().FirstOrDefault();
        }

        /// <summary>Fills the target's empty [InjectableField] fields with the dependencies of their types.</summary>
        public void InjectDependencies(object target)
        {
            new GUISDK.Helpers.FieldDependenciesInjector(type => _dependencies.FirstOrDefault(type.IsInstanceOfType)).InjectDependencies(target);
        }
    }
}

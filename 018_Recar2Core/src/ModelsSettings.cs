using Recar2.Algorithms;

namespace Recar2.Core
{
    /// <summary>The kernel's plate models.</summary>
    public sealed class ModelsSettings
    {
        internal ModelsSettings(IModelProvider provider)
        {
            Provider = provider;
            Models = new ModelCollection(provider.PlateModels);
        }

        internal IModelProvider Provider { get; }

        public ModelCollection Models { get; }
    }
}

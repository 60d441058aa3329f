using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Recar2.Algorithms;

namespace Recar2.Core
{
    /// <summary>The plate models (countries) the kernel knows, each with its stencils.</summary>
    public sealed class ModelCollection : IReadOnlyCollection<PlateModel>
    {
        private readonly PlateModel[] _models;

        public ModelCollection(IEnumerable<PlateModel> models)
        {
            _models = models.ToArray();
        }

        public int Count => _models.Length;

        public PlateModel this[string id] => _models.FirstOrDefault(m => m.Id == id);

        public IEnumerator<PlateModel> GetEnumerator() => ((IEnumerable<PlateModel>)_models).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

using Dalledor.Storage;

namespace Dalledor.AppServices
{
    /// <summary>Reads and writes parameters of one type.</summary>
    public interface IParametersSerializer<T> where T : class
    {
        T Load(IObjectStorageReader reader);

        void Save(T parameters, IObjectStorageWriter writer);
    }
}

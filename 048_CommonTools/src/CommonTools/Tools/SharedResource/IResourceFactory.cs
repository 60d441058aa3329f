/*
 * Declares an asynchronous, cancellable factory that builds a resource from settings; the
 * IDisposable constraint guarantees each result can be disposed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CommonTools.Tools.SharedResource {
    /// <summary>
    /// Because the settings type is contravariant, a factory taking a base settings type can be
    /// used where a derived settings type is expected.
    /// </summary>
    public interface IResourceFactory<TResourceType, in TSettingsType> where TResourceType: IDisposable {
        Task<TResourceType> CreateResourceAsync(TSettingsType settings, CancellationToken cancellationToken);
    }
}

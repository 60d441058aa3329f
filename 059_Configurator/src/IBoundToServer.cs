/*
 * Binds an object to regular, reserved and replication servers, each by a settable Guid with a
 * read-only state string.
 */
using Gardalor.Config;
using GUI.Services;

namespace Configurator
{
    public interface IBoundToServer
    {
        System.Guid ServerId { get; set; }

        System.Guid ReservedServerId { get; set; }
        
        System.Guid ReplicationServerId { get; set; }

         string RegularServerBindingState { get;}

        string ReservedServerBindingState { get; }

        string ReplicationServerBindingState { get; }
    }
}

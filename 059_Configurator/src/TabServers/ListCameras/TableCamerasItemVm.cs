using System;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabServers.ListCameras
{
    /// <summary>A row of the selected server's cameras table: the camera, its folder path and how it is bound to the server.</summary>
    internal class TableCamerasItemVm : BaseViewModel
    {
        public TableCamerasItemVm(SecChannel secChannel, BindingToServerType bindingType, string serverName, string fullPath)
        {
            ChannelId = secChannel.Id;
            Name = secChannel.Name;
            BindingType = bindingType;
            ServerName = serverName;
            FullPath = fullPath;
        }

        public Guid ChannelId { get; }

        public string Name { get; }

        public BindingToServerType BindingType { get; }

        public string ServerName { get; }

        /// <summary>The folders from the root down to the camera, the camera's name last.</summary>
        public string FullPath { get; }
    }
}

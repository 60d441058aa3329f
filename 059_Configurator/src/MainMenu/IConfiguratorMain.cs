using System;
using System.Windows.Controls;
using Gardalor.Config;

using Configurator.Authentication;

namespace Configurator.MainMenu
{
    /// <summary>
    /// Opens the configuration editor page for one server with its credentials.
    /// </summary>
    internal interface IConfiguratorMain
    {
        void ShowCommonConfigEditorPage(CommonConfig cmnConfig, SecConnection credentials, Guid serverId, CommonConfigEditorVm editorVm);
    }
}

/*
 * Opens the common config editor page for one server, given its config, credentials, id and editor
 * view model.
 */
using System;
using System.Windows.Controls;
using Gardalor.Config;


namespace Configurator.MainMenu
{
    internal interface IConfiguratorMain
    {
        void ShowCommonConfigEditorPage(CommonConfig cmnConfig, ServerCredentials credentials, Guid serverId, CommonConfigEditorVm editorVm);
    }
}

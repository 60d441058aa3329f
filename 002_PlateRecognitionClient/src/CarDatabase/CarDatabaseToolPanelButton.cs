/*
 * Menu items that open the car database window. The abstract base supplies the header, a fixed
 * image name and a rights check. Each subclass fixes a plugin id, sets its localized header and
 * opens the database through a CarContext made for that plugin. A subclass is offered only when
 * the configuration has channels for its plugin and the user may use the database.
 */
namespace PlateRecognition.Client.CarDatabase
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Gardalor;
    using Gardalor.GUI;
    using Common;

    [Guid("50d5a26a-367e-4668-a4d9-6a3d4cfab2ca")]
    internal abstract class CarDatabaseToolPanelButton : IClientPluginMenuItem
    {
        public abstract void ShowWindow(IPluginClientToolSet pluginToolSet);

        public string Header { get; protected set; }

        public string ImageName => $"AutoDatabase";

        /// <summary>
        /// Base rule: the item is available when the client rights allow database use.
        /// </summary>
        public virtual bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
             return pluginToolSet.PluginClientRights.CanUseDatabase;
        }
    }

    [Guid("05934455-B771-4008-8713-2B079DC5599C")]
    internal class AutoMarshalCarDatabaseToolPanelButton : CarDatabaseToolPanelButton
    {
        /// <summary>
        /// Identifies the plugin whose channels and database this item serves.
        /// </summary>
        private readonly Guid _pluginId = Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31");

        public AutoMarshalCarDatabaseToolPanelButton()
        {
            Header = Localization.Strings.AutoVPRSPlugin.CarCatalog.CatalogHeaderAutoMarshal;
        }

        public override void ShowWindow(IPluginClientToolSet pluginToolSet)
        {
            // Guid.Empty is passed as the middle argument, beside the plugin id. ShowDatabase then
            // opens or reactivates the window with no record selected.
            CarContext.Create(pluginToolSet, Guid.Empty, _pluginId)
                .DatabasePresenter.ShowDatabase();
        }

        public override bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
            // Channels are checked first. When the configuration has none for this plugin, the
            // rights check is skipped and false is returned.
            return CarUtils.GetPluginChannels(pluginToolSet.ConfigReader.RootSecObjectDescription, _pluginId).Any()
                    && base.HasActivePlugins(pluginToolSet);
        }
    }

    [Guid("144162AB-EA38-4E7B-B5E8-E7F45F90FD14")]
    internal class VitCarDatabaseToolPanelButton : CarDatabaseToolPanelButton
    {
        private readonly Guid _pluginId = Guid.Parse("B102C212-4E53-3BA0-83A3-E761274BCBA9");

        public VitCarDatabaseToolPanelButton()
        {
            Header = Localization.Strings.AutoVPRSPlugin.CarCatalog.CatalogHeaderVit;
        }

        public override void ShowWindow(IPluginClientToolSet pluginToolSet)
        {
            CarContext.Create(pluginToolSet, Guid.Empty, _pluginId)
                .DatabasePresenter.ShowDatabase();
        }

        public override bool HasActivePlugins(IPluginClientToolSet pluginToolSet)
        {
            // Same rule as the other subclass, using this class's plugin id.
            return CarUtils.GetPluginChannels(pluginToolSet.ConfigReader.RootSecObjectDescription, _pluginId).Any()
                    && base.HasActivePlugins(pluginToolSet);
        }
    }
}

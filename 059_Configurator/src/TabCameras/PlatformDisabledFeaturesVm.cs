/*
 * Drives a dialog that lists the ids of features the server platform does not support, with a
 * header that says whether one camera or a group of cameras is affected.
 */
using GUISDK.GuiEngine;
using Localization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Configurator.TabCameras
{
    [View(typeof(PlatformDisabledFeaturesView))]
	internal class PlatformDisabledFeaturesVm : ViewModelWithOkCancelOptions
	{
        public PlatformDisabledFeaturesVm(IEnumerable<System.Guid> unsupportedFeaturesIds, bool isGroupSettings)
            :base(Strings.Configurator.ChannelTab.PlatformDisabledFeaturesWindowTitle, "")
		{
            // The ObservableCollection copies the given ids when it is created, so later changes
            // to the source sequence do not show in the dialog.
            UnsupportedFeaturesIds = new ObservableCollection<System.Guid>(unsupportedFeaturesIds);
            // The header is chosen once here; isGroupSettings is not kept.
            PlatformDisabledFeaturesViewHeader = isGroupSettings 
                ? Strings.Configurator.ChannelTab.PlatformDisabledFeaturesWindowHeaderGroupCameras
                : Strings.Configurator.ChannelTab.PlatformDisabledFeaturesWindowHeaderOneCamera;
        }

        public string PlatformDisabledFeaturesViewHeader
        {
            get { return NotifyPropertyGet(() => PlatformDisabledFeaturesViewHeader); }
            set { NotifyPropertySet(() => PlatformDisabledFeaturesViewHeader, value); }
        }


        public ObservableCollection<System.Guid> UnsupportedFeaturesIds
        {
            get { return NotifyPropertyGet(() => UnsupportedFeaturesIds); }
            set { NotifyPropertySet(() => UnsupportedFeaturesIds, value); }
        }
    }
}

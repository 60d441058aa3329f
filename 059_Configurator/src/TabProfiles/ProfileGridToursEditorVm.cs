/*
 * Wraps a ProfileItemSelectorVm as the profile editor's content. The constructor builds the
 * selector from the given services and only then invokes the optional finishLoading callback.
 * Dispose hands the same cleanup on to that selector. The property goes through the base class's
 * NotifyPropertyGet/NotifyPropertySet helpers rather than a plain backing field.
 */
using System;
using Configurator.Common;
using GUISDK;
using GUISDK.GuiEngine;

namespace Configurator.TabProfiles
{
    internal class ProfileGridToursEditorVm :
        ConfigEditorVm, IDisposable
    {
        public void Dispose()
        {
            ProfileItemSelectorVm.Dispose();
        }

        public ProfileGridToursEditorVm(
            ProfilesProvider profilesProvider,
            Action finishLoading,
            IUserInteractiveService userInteractiveService,
            IWindowPresenter windowPresenter,
            DisabledFeaturesInfo disabledFeaturesInfo)
        {
            ProfileItemSelectorVm = new ProfileItemSelectorVm(
                profilesProvider,
                userInteractiveService,
                windowPresenter,
                disabledFeaturesInfo);
            // Called after the selector exists, so a caller signalled here can already reach
            // ProfileItemSelectorVm; a null callback is skipped.
            finishLoading?.Invoke();
        }

        public ProfileItemSelectorVm ProfileItemSelectorVm
        {
            get { return NotifyPropertyGet(() => ProfileItemSelectorVm); }
            set { NotifyPropertySet(() => ProfileItemSelectorVm, value); }
        }
    }
}

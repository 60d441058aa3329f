using System;
using System.Collections.Generic;
using System.Linq;
using Configurator.TabGis;
using Configurator.TabProfiles;
using Configurator.TabProfiles.GridsAutoSwitching;
using Configurator.TabProfiles.Profiles;
using Configurator.TabPermissions;
using Gardalor.Config;
using Gardalor.Gis;
using Gardalor.GUI.Gis.ChannelsSelector;
using Gardalor.GUI.Gis.ContentPermissionsProvider;
using Gardalor.GUI.Gis.Controllers;
using Gardalor.GUI.Gis.OverlaysProvider;
using Gardalor.GUI.Gis.UIServices.Finder;
using GUISDK;
using Xunit;

[Collection("UserSession")]
public class ProfilesAndGisTests : IDisposable
{
    private readonly CommonConfig _config = new CommonConfig();
    private readonly SecMap _lobby = new SecMap { Name = "lobby" };
    private readonly SecMap _yard = new SecMap { Name = "yard" };
    private readonly SecMapsSwitcher _tour = new SecMapsSwitcher { Name = "night tour", Interval = 5 };

    public ProfilesAndGisTests()
    {
        var group = new UserGroup { Id = Guid.NewGuid(), Name = "guards", AllowedSecMaps = { _lobby.Id, _yard.Id } };
        _config.UserGroups.Add(group);
        _config.SecMaps.AddRange(new[] { _lobby, _yard });
        _tour.Maps.Add(_yard);
        _config.SecMapsSwitchers.Add(_tour);
        UserSession.CurrentUser = new User { Name = "ann", Group = group };
    }

    public void Dispose()
    {
        UserSession.CurrentUser = null;
    }

    private ProfileItemSelectorVm OpenProfilesTab(IUserInteractiveService userInteractiveService = null)
    {
        // As ViewModelsFactory.CreateProfileGridToursEditorVm builds the tab.
        bool loaded = false;
        var editor = new ProfileGridToursEditorVm(new ProfilesProvider(_config), () => loaded = true,
            userInteractiveService, null, new DisabledFeaturesInfo());
        Assert.True(loaded);
        return editor.ProfileItemSelectorVm;
    }

    private static void Run(OneGridInSequenceVm step, ContextMenuAction action)
    {
        step.ContextMenuItems.Single(item => item.Action == action).Execute(null);
    }

    [Fact]
    public void ProfilesTabListsLayoutsAndToursAndEditsToursInTheConfig()
    {
        var selector = OpenProfilesTab();

        Assert.Equal(new[] { "lobby", "yard", "night tour" }, selector.Items.Select(item => item.ItemContentVm.Name));
        var tour = (GridsSequenceVm)selector.Items[2].ItemContentVm;
        Assert.Equal(new[] { "yard" }, tour.GridsSequence.Select(step => step.SelectedGridItem.SecMap.Name));

        // Adding a step takes the first layout the tour does not show yet.
        tour.AddCommand.Execute(null);
        Assert.Equal(new[] { _yard, _lobby }, _tour.Maps);

        selector.CreateProfileTourCommand.Execute(null);
        var created = Assert.Single(_config.SecMapsSwitchers, switcher => switcher != _tour);
        Assert.Equal(10, created.Interval);
        Assert.Same(created, ((GridsSequenceVm)selector.SelectedItem.ItemContentVm).SecMapsSwitcher);

        tour.Name = "day tour";
        Assert.Equal("day tour", _tour.Name);
    }

    [Fact]
    public void TourStepsAndTheirMapsMoveAndGoTogether()
    {
        _tour.Maps.Add(_lobby);
        var tour = (GridsSequenceVm)OpenProfilesTab().Items[2].ItemContentVm;
        tour.SelectedItem = tour.GridsSequence[1];

        Run(tour.SelectedItem, ContextMenuAction.MoveUp);
        Assert.Equal(new[] { _lobby, _yard }, _tour.Maps);
        Assert.Equal(new[] { "lobby", "yard" }, tour.GridsSequence.Select(step => step.SelectedGridItem.SecMap.Name));

        // The first step can't move further up.
        tour.SelectedItem = tour.GridsSequence[0];
        Run(tour.SelectedItem, ContextMenuAction.MoveUp);
        Assert.Equal(new[] { _lobby, _yard }, _tour.Maps);

        // Picking another layout for a step replaces the map in the same place.
        tour.GridsSequence[0].SelectedGridItem = tour.GridsSequence[1].SelectedGridItem;
        Assert.Equal(new[] { _yard, _yard }, _tour.Maps);

        Run(tour.SelectedItem, ContextMenuAction.Remove);
        Assert.Single(tour.GridsSequence);
        Assert.Same(tour.GridsSequence[0], tour.SelectedItem);
    }

    [Fact]
    public void DeletedLayoutLeavesEveryTourAndTheConfigOnlyWhenTheUserAgrees()
    {
        var answers = new Answers();
        var selector = OpenProfilesTab(answers);
        var yardItem = selector.Items[1];
        selector.SelectedItem = yardItem;

        yardItem.ProfileItemContextMenuVm.ContextMenuItems.Single(item => item.Action == ContextMenuAction.Delete).Execute(null);
        Assert.Contains(_yard, _config.SecMaps);

        answers.MayDelete = true;
        yardItem.ProfileItemContextMenuVm.ContextMenuItems.Single(item => item.Action == ContextMenuAction.Delete).Execute(null);
        Assert.DoesNotContain(_yard, _config.SecMaps);
        Assert.Empty(_tour.Maps);
        Assert.Empty(((GridsSequenceVm)selector.Items.Last().ItemContentVm).GridsSequence);
        Assert.DoesNotContain(yardItem, selector.Items);
    }

    [Fact]
    public void DeletedLayoutShownTwiceInATourLeavesNoMapOfItBehind()
    {
        var selector = OpenProfilesTab(new Answers { MayDelete = true });
        var tour = (GridsSequenceVm)selector.Items[2].ItemContentVm;
        // The second add repeats lobby, as every layout is already shown.
        tour.AddCommand.Execute(null);
        tour.AddCommand.Execute(null);
        selector.SelectedItem = selector.Items[0];

        selector.Items[0].ProfileItemContextMenuVm.ContextMenuItems.Single(item => item.Action == ContextMenuAction.Delete).Execute(null);
        Assert.Equal(new[] { _yard }, _tour.Maps);
    }

    [Fact]
    public void MoveDownAfterTheSelectedStepLostItsLayoutChangesNothing()
    {
        _tour.Maps.Add(_lobby);
        var selector = OpenProfilesTab(new Answers { MayDelete = true });
        var tour = (GridsSequenceVm)selector.Items[2].ItemContentVm;
        selector.SelectedItem = selector.Items[1];
        selector.Items[1].ProfileItemContextMenuVm.ContextMenuItems.Single(item => item.Action == ContextMenuAction.Delete).Execute(null);

        Run(tour.GridsSequence[0], ContextMenuAction.MoveDown);
        Assert.Equal(new[] { _lobby }, _tour.Maps);
    }

    [Fact]
    public void RemovingTheLaterOfTwoEqualStepsKeepsTheOtherMapsInPlace()
    {
        _tour.Maps.AddRange(new[] { _lobby, _yard });
        var tour = (GridsSequenceVm)OpenProfilesTab().Items[2].ItemContentVm;
        tour.SelectedItem = tour.GridsSequence[2];

        Run(tour.SelectedItem, ContextMenuAction.Remove);
        Assert.Equal(new[] { _yard, _lobby }, _tour.Maps);
    }

    [Fact]
    public void CancelledRightsDialogLeavesNoNewLayoutInTheConfig()
    {
        _config.UserGroups[0].IsAdmin = true;
        var selector = new ProfileGridToursEditorVm(new ProfilesProvider(_config), () => { }, null,
            new Moq.Mock<GUISDK.GuiEngine.IWindowPresenter>().Object, new DisabledFeaturesInfo()).ProfileItemSelectorVm;

        selector.CreateProfileGridCommand.Execute(null);
        Assert.Equal(new[] { _lobby, _yard }, _config.SecMaps);
    }

    [Fact]
    public void ProfileRightsDialogGivesTheLayoutToCheckedGroupsOnly()
    {
        var admins = new UserGroup { Id = Guid.NewGuid(), Name = "admins", IsAdmin = true };
        _config.UserGroups.Add(admins);
        var guards = _config.UserGroups[0];

        // A licence without every feature locks the administrators' rights.
        var dialog = new ViewsPermissionEditorVm(new ProfilesProvider(_config), _lobby.Id, "lobby", new DisabledFeaturesInfo { VideowallDisabled = true });
        var header = dialog.GroupsList[0];
        Assert.True(header.IsHeader);
        Assert.False(dialog.GroupsList.Single(row => row.GroupId == admins.Id).AllowedToChangePermissions);
        Assert.Null(header.IsChecked);

        header.IsChecked = false;
        Assert.False(dialog.GroupsList.Single(row => row.GroupId == guards.Id).IsChecked);
        dialog.GroupsList.Single(row => row.GroupId == guards.Id).IsChecked = true;
        Assert.Null(header.IsChecked);

        Assert.True(dialog.ProcessOkAsync().Result);
        Assert.True(dialog.NeedCreateView);
        Assert.Contains(_lobby.Id, guards.AllowedSecMaps);
        Assert.DoesNotContain(_lobby.Id, admins.AllowedSecMaps);
    }

    [Fact]
    public void GisTabPlacesChannelsOnThePlanAndSavesItIntoTheConfig()
    {
        var gate = new SecChannel { Id = Guid.NewGuid(), Name = "gate" };
        var hall = new SecChannel { Id = Guid.NewGuid(), Name = "hall" };
        _config.ChannelsConfig.RootSecObject.childObjects.Add(new SecObject { channels = { gate, hall } });
        _config.GisConfig.GisPlan.Objects.Add(new BaseObject { Id = hall.Id });

        // As GisEditor.Initialize joins the map's parts.
        var overlaysProvider = new GisOverlaysProvider(GisOverlaysProvider.LoadStaticSettings(_config.GisConfig.GisPlan, new FilePathProvider(_config.ChannelsConfig)));
        var channels = new ChannelsViewModel(new OverlaysController(overlaysProvider), new ConfiguratorContentPermissionsProvider(),
            _config.ChannelsConfig.RootSecObject, null, new ObjectsFinder(overlaysProvider.GisPlanModel).FindAllIos(),
            _config.ChannelsConfig.RootSecObject.GetAllChannels().Select(channel => channel.Id).ToList());
        Assert.Equal(new[] { hall.Id }, channels.ChannelsOnPlan);

        channels.PlaceOnPlan(gate.Id);
        channels.PlaceOnPlan(gate.Id);
        channels.PlaceOnPlan(Guid.NewGuid());
        channels.RemoveFromPlan(hall.Id);

        // Nothing reaches the config until the tab saves.
        Assert.Equal(new[] { hall.Id }, _config.GisConfig.GisPlan.Objects.Select(o => o.Id));
        // The tab's view reports loading finished once it has joined the map, not the view model.
        bool loaded = false;
        var gisEditorVm = new GisEditorVm(() => loaded = true, _config, null);
        Assert.False(loaded);
        gisEditorVm.GisConfigSaved += () => _config.GisConfig.GisPlan = overlaysProvider.GisPlanModel.Serialize();
        gisEditorVm.SaveConfigSettings();
        Assert.Equal(new[] { gate.Id }, _config.GisConfig.GisPlan.Objects.Select(o => o.Id));
    }

    private class Answers : IUserInteractiveService
    {
        public bool MayDelete { get; set; }

        public bool CanDeleteElement() => MayDelete;

        public bool CanDeleteTask(string taskName) => MayDelete;

        public bool CanDeleteAction(string actionName) => MayDelete;

        public bool CanSaveWithSomeUnavaliablePortsForCamera() => false;

        public bool CanTurnOffSyncDeviceArchiveAndMc() => false;

        public void ShowInfo(string message) { }

        public bool GetUserConfirmation(string message, string caption) => false;

        public bool CanMakeServerMain(string serverUrl) => false;

        public bool CanCloseWithoutSavingConfig() => false;

        public void ShowError(string message) { }

        public bool GetUserConfirmation(string message) => false;

        public bool CanCloseAfterConfigApplyingIsDone() => false;

        public bool CanDetachChannelFromServer(string channelName, string serverType) => false;

        public bool CanDetachServerWithChannels(int channelsCount, int reservedChannelsCount, int replicationChannelsCount) => false;

        public bool CanDetachServerWithNetworkLicense() => false;

        public bool CanDetachServerWithUnsavedState() => false;

        public bool CanDetachServerWhenDetachedServerUnavailable() => false;

        public bool CanDistributeCamerasBetweenServersAutomatically() => false;

        public bool CanDistributeCamerasBetweenReservedServersAutomatically() => false;

        public bool CanDoOperationRequiringRestart() => false;

        public bool CanOpenServerSettingsWithoutSavingFullConfig() => false;

        public bool CanRemoveUser(string userName) => false;

        public bool CanRemoveUserGroup(string groupName, bool containsUsers, bool isBotServiceIntegrationActive, bool containsUnionUsers) => false;
    }
}

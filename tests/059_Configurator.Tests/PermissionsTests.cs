using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Configurator;
using Configurator.Common;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabPermissions;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.BotService.ResponseHandlers;
using Configurator.TabPermissions.Masters;
using Configurator.TabPermissions.ObjectAndCamerasTree;
using ConfigureChannelsTreeBuilder = Configurator.TabPermissions.ObjectAndCamerasTree.ChannelsTreeBuilder;
using Configurator.TabPermissions.SystemTree;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;
using Configurator.SettingsValidator;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Xunit;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

[Collection("UserSession")]
public class PermissionsTests : IDisposable
{
    private readonly CommonConfig _config = new CommonConfig();
    private readonly UserGroup _admins = new UserGroup { Id = Guid.NewGuid(), Name = "admins", IsAdmin = true, CanConfigure = true };
    private readonly UserGroup _operators = new UserGroup { Id = Guid.NewGuid(), Name = "operators" };
    private readonly User _ann;
    private readonly User _bob;
    private readonly Services _services = new Services();
    private readonly UserAnswers _answers = UserAnswers.Create();
    private readonly DisabledFeaturesInfo _features = new DisabledFeaturesInfo();
    private BotServiceMonitoringVm _monitoring;

    public PermissionsTests()
    {
        _ann = new User { Id = Guid.NewGuid(), Name = "ann", Group = _admins };
        _bob = new User { Id = Guid.NewGuid(), Name = "bob", Group = _operators };
        _config.UserGroups.AddRange(new[] { _operators, _admins });
        _config.Users.AddRange(new[] { _ann, _bob });
        _services.CurrentUser = _ann;
        FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type =>
            type == typeof(IUserInteractiveService) ? _answers.Service : type.IsInstanceOfType(_services) ? _services : null));
    }

    public void Dispose()
    {
        FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type => null));
    }

    /// <summary>As ViewModelsFactory.CreatePermissionsEditorVm builds the tab and PermissionsEditorWrapper gives it its tree.</summary>
    private PermissionsEditorVm OpenUsersTab(TreeViewModel root, string botServiceUrl = "http://127.0.0.1:1/")
    {
        var botServiceClient = new BotServiceProvider(new Uri(botServiceUrl));
        var botUsersStorage = new BotUsersStorage(botServiceClient, new ConfigReader(_config));
        var factory = Factory(botServiceClient, botUsersStorage);
        var emailValidator = new EmailValidator();
        var errorResponseHandler = new ErrorResponseHandler(_answers.Service);
        _monitoring = new BotServiceMonitoringVm(botServiceClient, _answers.Service, _config, emailValidator,
            new BotUsersEmailsValidator(botUsersStorage, emailValidator), new PasswordValidator(), botUsersStorage, _services, _services, errorResponseHandler);
        bool loaded = false;
        var editor = new PermissionsEditorVm(_config, _features, _monitoring, () => loaded = true, _services, errorResponseHandler, factory);
        Assert.True(loaded);
        editor.UserAndGroupsTreeBuilder = new UsersAndGroupsTreeBuilder(root, _config, _features);
        return editor;
    }

    private PermissionsViewModelsFactory Factory(BotServiceProvider botServiceClient, BotUsersStorage botUsersStorage)
    {
        return new PermissionsViewModelsFactory(_config, _services, _services, _features, _answers.Service, botServiceClient, botUsersStorage, _services);
    }

    private static UsersAndGroupsTreeViewModel Node(TreeViewModel root, string name)
    {
        return root.Children.Concat(root.Children.SelectMany(group => group.Children)).OfType<UsersAndGroupsTreeViewModel>().Single(node => node.Name == name);
    }

    private static void Run(TreeViewModel node, ContextMenuAction action)
    {
        node.ContextMenuItems.Single(item => item.Action == action).Execute(null);
    }

    [Fact]
    public void UsersTabShowsTheSelectedUserAndDeletesAUserThroughTheTreeMenu()
    {
        var root = new TreeViewModel(string.Empty);
        var editor = OpenUsersTab(root);

        Assert.Equal(new[] { "admins", "operators" }, root.Children.Select(node => node.Name));
        Assert.Equal("admins", editor.SelectedItem.Name);
        Node(root, "bob").IsSelected = true;
        Assert.Equal(new[] { "bob", "operators" }, editor.UserInfo.Take(2).Select(row => row.Value));
        Assert.True(editor.SelectedItem.CanDeleteUser);
        Node(root, "ann").IsSelected = true;
        Assert.False(editor.SelectedItem.CanDeleteUser);

        Run(Node(root, "bob"), ContextMenuAction.Delete);
        Assert.Contains(_bob, _config.Users);
        _answers.Answer = true;
        Run(Node(root, "bob"), ContextMenuAction.Delete);

        Assert.DoesNotContain(_bob, _config.Users);
        Assert.Empty(root.Children.Single(node => node.Name == "operators").Children);
        Assert.Equal(new[] { "CanRemoveUser bob", "CanRemoveUser bob" }, _answers.Questions);
    }

    [Fact]
    public void ASelectionChangeWithNoItemLeavesNoInfoRows()
    {
        var editor = OpenUsersTab(new TreeViewModel(string.Empty));

        editor.ChangeSelectedUserOrGroup(null);

        Assert.Null(editor.SelectedItem);
        Assert.Empty(editor.UserInfo);
    }

    [Fact]
    public void AGroupIsAddedThroughItsWizardWithTheRightsOfANewGroup()
    {
        var root = new TreeViewModel(string.Empty);
        var editor = OpenUsersTab(root);

        _services.OnShow = dialog => Assert.True(((GroupsEditorVm)dialog).ProcessCancel());
        editor.AddGroupCommand.Execute(null);
        Assert.Equal(2, _config.UserGroups.Count);

        _services.OnShow = dialog =>
        {
            var groupEditor = (GroupsEditorVm)dialog;
            Assert.False(groupEditor.ProcessOkAsync().Result);
            groupEditor.GeneralSettingStage.GroupName = "night shift";
            Assert.True(groupEditor.ProcessOkAsync().Result);
        };
        editor.AddGroupCommand.Execute(null);

        UserGroup added = _config.UserGroups.Single(group => group.Name == "night shift");
        Assert.True(added.CanAccessReports);
        Assert.True(added.IsOperator);
        Assert.False(added.FullConfigAccess);
        Assert.Contains("night shift", root.Children.Select(node => node.Name));
    }

    [Fact]
    public void ACopyOfAGroupTakesTheChannelRightsOfItsSource()
    {
        Guid camera = Guid.NewGuid();
        _config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = camera, Name = "gate" });
        _config.ChannelsBindings[camera] = new ChannelBindings { RealTimeForbiddenGroups = { _operators.Id } };
        // The basic edition: no configure pages (their channel tree draws WPF icons, which Mono lacks).
        _features.IsConfigRightDisabled = true;
        var root = new TreeViewModel(string.Empty);
        OpenUsersTab(root);

        _services.OnShow = dialog =>
        {
            var groupEditor = (GroupsEditorVm)dialog;
            groupEditor.GeneralSettingStage.GroupName = "night shift";
            Assert.True(groupEditor.ProcessOkAsync().Result);
        };
        Run(Node(root, "operators"), ContextMenuAction.Copy);

        UserGroup copy = _config.UserGroups.Single(group => group.Name == "night shift");
        Assert.NotEqual(_operators.Id, copy.Id);
        Assert.Contains(copy.Id, _config.ChannelsBindings[camera].RealTimeForbiddenGroups);
        Assert.DoesNotContain(copy.Id, _config.ChannelsBindings[camera].ArchiveForbiddenGroups);
    }

    [Fact]
    public void ARightIsGivenToTheCheckedGroupsAtOnceButAdministratorsKeepTheirs()
    {
        var tree = new Tree();
        var rights = new ReadOnlySystemPermissionsTreeVm(_features, _config, _services) { PermissionsTreeBuilder = new PermissionsTreeBuilder(tree, false) };
        rights.InitializeReadonlyTree(_operators.Id);
        var reports = new PermissionsTreeBuilder(tree, false).GetAllNodes<ReadOnlySystemPermissionsTreeViewModel>()
            .Single(node => ((SystemRight)node.ModelContent).Name == Localization.Strings.Configurator.PermissionsEditor.ReportAccess);
        Assert.False(reports.IsGranted);

        _services.OnShow = dialog =>
        {
            var allGroups = ((SystemPermissionsEditorVm)dialog).GroupsList.Single();
            Assert.False(allGroups.Items.Single(item => item.Name == "admins").AllowedToChangePermissions);
            allGroups.IsChecked = true;
            Assert.True(((SystemPermissionsEditorVm)dialog).ProcessOkAsync().Result);
        };
        Run(reports, ContextMenuAction.EditPermission);

        Assert.True(_operators.CanAccessReports);
        Assert.False(_admins.CanAccessReports);
    }

    [Fact]
    public void AnUnknownGroupLeavesTheRightsTreeAndItsGroupAsTheyWere()
    {
        var tree = new Tree();
        var rights = new ReadOnlySystemPermissionsTreeVm(_features, _config, _services) { PermissionsTreeBuilder = new PermissionsTreeBuilder(tree, false) };
        rights.InitializeReadonlyTree(_operators.Id);
        rights.InitializeReadonlyTree(Guid.NewGuid());
        var reports = new PermissionsTreeBuilder(tree, false).GetAllNodes<ReadOnlySystemPermissionsTreeViewModel>()
            .Single(node => ((SystemRight)node.ModelContent).Name == Localization.Strings.Configurator.PermissionsEditor.ReportAccess);

        var shown = new List<ViewModelWithOkCancelOptions>();
        _services.OnShow = shown.Add;
        Run(reports, ContextMenuAction.EditPermission);

        Assert.Single(shown);
    }

    [Fact]
    public void ThePlansRightIsOfferedWhenTheLicenceLeavesPlansIn()
    {
        var rights = SystemTreeBuilder.CreateSystemTree(_features, _operators).SelectMany(header => header.Children).Select(right => right.Name);

        Assert.Contains(PermissionsEditorStrings.PlanAccess, rights);
    }

    [Fact]
    public void ANewPasswordGoesToTheUserEditorOnlyWhenBothEntriesMatch()
    {
        // As UserPermissionsEditorVm.ChangePassword opens it (the user editor itself holds a WPF control).
        var password = new ChangeUserPasswordVm(new PasswordValidator(), PermissionsEditorStrings.AddPassword);
        var handedOn = new List<string>();
        password.NewPasswordNoHash += handedOn.Add;
        password.UserPasswordNoHash = "secret";
        password.UserPasswordConfirmNoHash = "secrets";
        password.ChangePasswordCommand.Execute(null);
        Assert.Empty(handedOn);
        Assert.False(password.IsOkPressed);

        password.UserPasswordConfirmNoHash = "secret";
        password.ChangePasswordCommand.Execute(null);

        Assert.Equal(new[] { "secret" }, handedOn);
        Assert.True(password.IsOkPressed);
        Assert.Equal(new[] { PermissionsEditorStrings.PasswordAreNotEquals }, _answers.Messages);
    }

    [Fact]
    public void AGroupsRightsToAChannelAreWrittenAsTheyChangeButAdministratorsKeepTheirs()
    {
        Guid camera = Guid.NewGuid();
        var factory = Factory(new BotServiceProvider(new Uri("http://127.0.0.1:1/")), null);
        var rights = factory.CreateGroupsPermissionsToOneChannelEditorVm(true, null, new PermissionsToOneChannelSettings(camera, _config));
        var allGroups = rights.GroupsTreeVm.Single();
        Assert.False(allGroups.Items.Single(group => group.Name == "admins").AllowedToChangePermissions);

        allGroups.IsArchiveTimeChecked = false;
        allGroups.Items.Single(group => group.Name == "operators").IsRealTimeChecked = false;

        Assert.Equal(new[] { _operators.Id }, _config.ChannelsBindings[camera].ArchiveForbiddenGroups);
        Assert.Equal(new[] { _operators.Id }, _config.ChannelsBindings[camera].RealTimeForbiddenGroups);
        Assert.Null(allGroups.IsRealTimeChecked);
    }

    [Fact]
    public void TheGroupEditorsRightsTreeSavesCheckedRightsAndTheChosenOption()
    {
        var tree = new Tree();
        var stage = new EditableSystemPermissionsTreeVm(_operators, _features) { PermissionsTreeBuilder = new PermissionsTreeBuilder(tree, false) };
        stage.Reinitialize();
        var nodes = stage.PermissionsTreeBuilder.GetAllNodes<EditableSystemPermissionsTreeViewModel>();
        EditableSystemPermissionsTreeViewModel Right(string name) => nodes.Single(node => node.Name == name);
        Assert.False(Right(Localization.Strings.Configurator.PermissionsEditor.AllSystemRigths).IsChecked);

        Right(Localization.Strings.Configurator.PermissionsEditor.CanReceiveSound).IsChecked = true;
        var chat = Right(Localization.Strings.Configurator.PermissionsEditor.ChatAccess);
        chat.IsChecked = true;
        chat.SelectedPermissionOption = chat.PermissionOptions.Single(option => option.Name == Localization.Strings.Configurator.PermissionsEditor.ReadAndWriteAccess);
        stage.SaveChanges();

        Assert.Null(Right(Localization.Strings.Configurator.PermissionsEditor.AllSystemRigths).IsChecked);
        Assert.True(_operators.CanReceiveSound);
        Assert.True(_operators.MessengerCanSendMessages);
        Assert.True(_operators.MessengerCanReceiveMessages);
        Assert.False(_operators.CanTransmitSound);
    }

    [Fact]
    public void ChannelFlagsThatNoPresetMatchesOpenInTheGroupEditorAndAreSavedUnchanged()
    {
        var fitters = new UserGroup { Id = Guid.NewGuid(), Name = "fitters", CanConfigureChannels = true, CanRemoveChannels = true };
        _config.UserGroups.Add(fitters);
        var stage = new ChannelsConfigureStage(fitters, new SimpleTreeVm(new ConfigureChannelsTreeBuilder(new SelectedGroup(fitters.Id), _config, false), "cameras"), "cameras");

        stage.SaveChanges();

        Assert.True(fitters.CanConfigureChannels);
        Assert.True(fitters.CanRemoveChannels);
    }

    private class SelectedGroup : ISelectedItemProvider
    {
        public SelectedGroup(Guid id) => Id = id;

        public Guid Id { get; }
    }

    [Fact]
    public async Task SigningInToTheBotServiceReadsTheSubscriptionAndTheBotUsers()
    {
        var token = Guid.NewGuid();
        var asked = new List<string>();
        using (var botService = new LoopbackHttpServer((request, body) =>
        {
            asked.Add(request.HttpMethod + " " + request.Url.PathAndQuery + " " + request.Headers["Authorization"]);
            if (request.Url.AbsolutePath == "/api/v2/accounts/boss@example.com/" + token)
                return Tuple.Create(200, "{\"Login\":\"boss@example.com\",\"CurrentUsersCount\":1,\"MaxUserCount\":5,\"ExpirationDateTimeUtc\":\"2030-01-01T00:00:00Z\"}");
            if (request.Url.AbsolutePath == "/api/v2/systems/" + token + "/users")
                return Tuple.Create(200, "[{\"Token\":\"" + Guid.NewGuid() + "\",\"Name\":\"cat\",\"Email\":\"cat@example.com\",\"GroupToken\":\"" + _operators.Id + "\"}]");
            return Tuple.Create(404, string.Empty);
        }))
        {
            var editor = OpenUsersTab(new TreeViewModel(string.Empty), botService.Url + "/");
            var monitoring = _monitoring;
            var account = new AccountCredential { UserName = "boss@example.com", PasswordHash = "hash" };

            await monitoring.AccountAuthorizedCallback(new BotServiceSettings(account, token, null));

            Assert.True(monitoring.IsAuthorized);
            Assert.Same(account, _config.BotServiceSettings.CompanyAccount);
            Assert.True(_config.IsBotServiceIntegrationActive());
            Assert.Equal(new[] { "boss@example.com", "1", "5" }, monitoring.BotServiceInfoViewModels.Take(3).Select(row => row.Info));
            Assert.Equal(new[] { "cat" }, editor.BotUserListVm.Users.Select(row => row.BotUserItem.Name));
            Assert.All(asked, request => Assert.EndsWith("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("boss@example.com:hash")), request));
            Assert.Empty(_answers.Messages);
        }
    }

    [Fact]
    public async Task ARefusedOrUnreachableBotServiceIsToldToTheUser()
    {
        using (var botService = new LoopbackHttpServer((request, body) => Tuple.Create(403, string.Empty)))
        {
            var editor = OpenUsersTab(new TreeViewModel(string.Empty), botService.Url + "/");
            var monitoring = _monitoring;

            await monitoring.AccountAuthorizedCallback(new BotServiceSettings(new AccountCredential { UserName = "boss@example.com" }, Guid.NewGuid(), null));

            Assert.False(monitoring.IsAuthorized);
            Assert.Equal(new[] { Localization.Strings.Configurator.BotService.ResponseError.LicenceParametersForbidden }, _answers.Messages);
        }
        var unreachable = await new BotServiceProvider(new Uri("http://127.0.0.1:1/")).ValidateConfirmationCodeAsync("boss@example.com", 1);
        Assert.Equal(ResultStatus.ConnectionError, unreachable.GetResultStatus());
        Assert.True(new ErrorResponseHandler(_answers.Service).HandleErrors(unreachable));
        Assert.Equal(Localization.Strings.Configurator.BotService.ResponseError.ConnectionError, _answers.Messages.Last());
    }

    [Fact]
    public void AConfirmationCodeThatIsNoNumberIsToldToTheUserWhenTheBotServicePasswordChanges()
    {
        OpenUsersTab(new TreeViewModel(string.Empty));
        _services.OnShow = dialog =>
        {
            var signIn = (BotServiceAuthorizingVm)dialog;
            signIn.Login = "boss@example.com";
            signIn.Password = signIn.PasswordConfirmation = "secret";
            signIn.IsPasswordUpdating = true;
            signIn.ConfirmationCodeVm.ConfirmationCode = string.Empty;
            signIn.AuthorizeCommand.Execute(null);
        };

        _monitoring.AuthorizeCommand.Execute(null);

        Assert.Equal(new[] { Localization.Strings.Configurator.BotService.ConfirmationCodeIsNotANumber }, _answers.Messages);
    }

    private class ConfigReader : ICommonConfigReader
    {
        private readonly CommonConfig _config;

        public ConfigReader(CommonConfig config)
        {
            _config = config;
        }

        public event Action ConfigOnServerChanged;

        public CommonConfig GetCommonConfig() => _config;
    }

    /// <summary>A tree control without WPF: the builders fill its collection.</summary>
    private class Tree : IExtendedTree
    {
        private readonly TreeViewModel _root = new TreeViewModel(string.Empty);

        public ObservableCollection<TreeViewModel> Collection => _root.Children;

        public TreeViewModel GetRoot() => _root;

        public void ExpandAllTree(bool isExpanded) => _root.SetExpandRecursiveFromParent(isExpanded);
    }

    /// <summary>The dialogs the tab opens are handed to OnShow; the signed-in user; the wait dialog shows nothing; no analytics modules.</summary>
    private class Services : IWindowPresenter, IUserAuthenticationService, IWaitDialog, IAnalystMapProvider
    {
        public Action<ViewModelWithOkCancelOptions> OnShow { get; set; } = dialog => { };

        public User CurrentUser { get; set; }

        public bool ShowOkCancel(ViewModelWithOkCancelOptions viewModel, WindowPresenterOptions options)
        {
            OnShow(viewModel);
            return viewModel.IsOkPressed;
        }

        public List<IPluginDefinition> GetAllPluginDefinitions() => new List<IPluginDefinition>();

        public Dictionary<Guid, IPluginDefinition> GetIdPluginDefinitionDictionary() => new Dictionary<Guid, IPluginDefinition>();

        public void Show(bool showLoadingIndicator = true) { }

        public void ShowAndRun(int countOfLongOperations, string firstOperationName, bool showLoadingIndicator = true, string defaultOperationDescription = "") { }

        public void Close() { }

        public void PrepareForLongOperations(int iterationCount, string mainOperationText = "") { }

        public void StartLongOperation(string text) { }

        public void Hide() { }

        public void ReShow() { }
    }
}

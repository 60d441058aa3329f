using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.TabPermissions.Analytics;
using Configurator.TabPermissions.SecMaps;
using Configurator.TabPermissions.Servers;
using Configurator.TabPermissions.SystemTree;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.Masters
{
	/// <summary>
	/// Description values are localisation keys, not display text.
	/// </summary>
	internal enum GroupCategory
	{
		[Description("Configurator.PermissionsEditor.JuniourAdmin")]
		JuniorAdmininstartor,
		[Description("Configurator.PermissionsEditor.Operator")]
		Operator
	}

	/// <summary>
	/// None is last, so adding an error before it changes the values after it.
	/// </summary>
	internal enum ErrorState
	{
		EmptyName,
		NameAlreadyExist,
		InvalidCharactersInName,
		None
	}

	/// <summary>
	/// The group editor: its stages (name and role, system rights, analytics, maps if any, servers) edit one
	/// group. A group the config doesn't hold yet is added to it at once, so the stages find it by id;
	/// a copy takes the channel rights of the group it came from. OK saves every stage and tells
	/// whether the group was added or edited.
	/// </summary>
	[View(typeof(GroupsEditorView))]
	internal class GroupsEditorVm : ViewModelWithOkCancelOptions
	{
		private readonly CommonConfig _config;
		private readonly UserGroup _group;
		private readonly bool _isNewGroup;

		public GroupsEditorVm(CommonConfig config, DisabledFeaturesInfo disabledFeaturesInfo, UserGroup userGroup, bool saveRights, Guid fromGroup,
			string title, string selectedStage, AnalyticsStageVm analyticsStageVm)
			: base(title)
		{
			_config = config;
			_group = userGroup;
			_isNewGroup = config.GetGroupById(userGroup.Id) == null;
			if (_isNewGroup)
			{
				config.AddUserGroup(userGroup);
				if (saveRights && fromGroup != Guid.Empty)
				{
					CopyChannelRights(fromGroup);
				}
			}

			GeneralSettingStage = new GroupPropertiesVm(userGroup, config, disabledFeaturesInfo);
			var systemRightsStage = new EditableSystemPermissionsTreeVm(userGroup, disabledFeaturesInfo);
			Stages = new List<IStage> { GeneralSettingStage, systemRightsStage };
			if (!disabledFeaturesInfo.AnalyticsManagementWindowDisabled)
			{
				analyticsStageVm.FillModulesList(userGroup);
				Stages.Add(analyticsStageVm);
			}
			if (config.SecMaps.Count > 0)
			{
				var secMapsStage = new SecMapsStageVm(false, config);
				secMapsStage.FillSecMapsList(userGroup);
				Stages.Add(secMapsStage);
			}
			if (!disabledFeaturesInfo.MutationServerAuthenticationDisabled)
			{
				var serversStage = new ServersStageVm(false, config);
				serversStage.FillServersList(userGroup);
				Stages.Add(serversStage);
			}

			ChangeStageCommand = new RelayCommand(stage => ChangeStage((IStage)stage));
			ChangeStage(Stages.FirstOrDefault(stage => stage.GetType().FullName == selectedStage) ?? GeneralSettingStage);
		}

		/// <summary>Raised after OK, when the group and its rights are saved.</summary>
		public event Action Finished;

		public event Action<Guid> GroupAdded;

		public event Action<Guid> GroupEdited;

		public GroupPropertiesVm GeneralSettingStage { get; }

		public List<IStage> Stages { get; }

		public ICommand ChangeStageCommand { get; }

		public IStage CurrentStage
		{
			get { return NotifyPropertyGet(() => CurrentStage); }
			private set { NotifyPropertySet(() => CurrentStage, value); }
		}

		protected override bool CanProcessOk(object parameter)
		{
			return GeneralSettingStage.ErrorState == ErrorState.None;
		}

		protected override Task<bool> TryProcessOkAsync()
		{
			foreach (IStage stage in Stages)
			{
				stage.SaveChanges();
			}
			if (_isNewGroup)
				GroupAdded?.Invoke(_group.Id);
			else
				GroupEdited?.Invoke(_group.Id);
			Finished?.Invoke();
			return Task.FromResult(true);
		}

		/// <summary>The stage left keeps what was entered in it; the one opened is read anew.</summary>
		private void ChangeStage(IStage stage)
		{
			if (CurrentStage != null)
			{
				CurrentStage.SaveChanges();
				CurrentStage.IsStageChecked = false;
				stage.Reinitialize();
			}
			CurrentStage = stage;
			stage.IsStageChecked = true;
		}

		/// <summary>Each channel the source group may not view live, in the archive or configure is forbidden to the copy too.</summary>
		private void CopyChannelRights(Guid fromGroup)
		{
			foreach (ChannelBindings bindings in _config.ChannelsBindings.Values)
			{
				foreach (List<Guid> forbidden in new[] { bindings.RealTimeForbiddenGroups, bindings.ArchiveForbiddenGroups, bindings.ConfigureForbiddenGroups })
				{
					if (forbidden.Contains(fromGroup) && !forbidden.Contains(_group.Id))
					{
						forbidden.Add(_group.Id);
					}
				}
			}
		}
	}
}

/*
 * Holds the car report's filter state (dates, directions, groups, plate text, last name, channels,
 * database) and turns it into archive query options. GetQueryOptions resolves the group and
 * last-name filters into car id sets from the client cache and expands them through
 * CarReportSettingsHelper. It then adds the direction and plate conditions to every option.
 * _channelsTreeBuilder is set only by InitializeChannelTree, so that method must run before
 * IsSearchReady, GetSelectedChannels or CopyReportSettings. Groups are reloaded each time the car
 * database closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Reports;
using PlateRecognition.Client.CarDatabase;
using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using static PlateRecognition.Common.LocalizationManager;
using CarRecord = PlateRecognition.Common.CarRecord;

namespace PlateRecognition.Client.Report
{
	class CarReportSettingsVm : BaseViewModel
	{
		private readonly ICarContext _carContext;
		private readonly Guid _pluginId;
		/// <summary>
		/// Null until InitializeChannelTree runs; every channel query goes through it.
		/// </summary>
		private CheckableChannelTreeBuilder _channelsTreeBuilder;

		#region Public members

		/// <summary>
		/// ShouldStartBuildReport is raised after ClearAutoVprsFilters; ReportChanging is raised on
		/// every use of the CurrentDatabase setter.
		/// </summary>
		public event Action ShouldStartBuildReport;
		public event Action ReportChanging;

		/// <summary>
		/// Set to true only when InitGroups catches a CarCommandLicenseException; this class never
		/// resets it.
		/// </summary>
		public bool IsLicenseError { get; private set; }
		public ComboWithCheckBoxesItems<CarDirectionComboWithCheckBoxesVm> FilterDirections
		{
			get { return NotifyPropertyGet(() => FilterDirections); }
			set { NotifyPropertySet(() => FilterDirections, value); }
		}
		public ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm> FilterGroups
		{
			get { return NotifyPropertyGet(() => FilterGroups); }
			set { NotifyPropertySet(() => FilterGroups, value); }
		}
		public DateTime FilterDateTimeLocalStart
		{
			get { return NotifyPropertyGet(() => FilterDateTimeLocalStart); }
			set { NotifyPropertySet(() => FilterDateTimeLocalStart, value); }
		}
		public DateTime FilterDateTimeLocalEnd
		{
			get { return NotifyPropertyGet(() => FilterDateTimeLocalEnd); }
			set { NotifyPropertySet(() => FilterDateTimeLocalEnd, value); }
		}
		public bool FilterIsUseBackwardOrder
		{
			get { return NotifyPropertyGet(() => FilterIsUseBackwardOrder); }
			set { NotifyPropertySet(() => FilterIsUseBackwardOrder, value); }
		}
		public string FilterPlateString
		{
			get { return NotifyPropertyGet(() => FilterPlateString); }
			set { NotifyPropertySet(() => FilterPlateString, value); }
		}
		public string FilterLastName
		{
			get { return NotifyPropertyGet(() => FilterLastName); }
			set { NotifyPropertySet(() => FilterLastName, value); }
		}
		public ICommand ClearCarFiltersCommand { get; }
		public bool IsAnyCarFilterApplied
		{
			get { return NotifyPropertyGet(() => IsAnyCarFilterApplied); }
			set { NotifyPropertySet(() => IsAnyCarFilterApplied, value); }
		}
		public bool IsUseTimeFilter
		{
			get { return NotifyPropertyGet(() => IsUseTimeFilter); }
			set { NotifyPropertySet(() => IsUseTimeFilter, value); }
		}
		public PlateDatabaseDescription CurrentDatabase
		{
			get { return NotifyPropertyGet(() => CurrentDatabase); }
			set
			{
				NotifyPropertySet(() => CurrentDatabase, value);
				// Raised after the change notification; the constructor sets the initial value
				// through NotifyPropertySet directly, so construction does not raise it.
				ReportChanging?.Invoke();
			}
		}
		public IReadOnlyCollection<PlateDatabaseDescription> Databases { get; }

		public CarReportSettingsVm(ICarContext carContext, Guid pluginId)
		{
			FilterGroups = new ComboWithCheckBoxesItems<CarGroupComboWithCheckBoxesVm>();
			// Three direction entries, built with the values 0, -1 and 1, all unselected.
			FilterDirections = new ComboWithCheckBoxesItems<CarDirectionComboWithCheckBoxesVm>
			{
				new CarDirectionComboWithCheckBoxesVm(0),
				new CarDirectionComboWithCheckBoxesVm(-1),
				new CarDirectionComboWithCheckBoxesVm(1)
			};
			ClearCarFiltersCommand = new RelayCommand(ClearAutoVprsFilters);
			_carContext = carContext;
			_pluginId = pluginId;
			// InitGroups is async void and is not awaited, so FilterGroups may still be filling
			// when the constructor returns.
			InitGroups();
			carContext.DatabasePresenter.CarDatabaseClosed += InitGroups;
			// The default range covers the last 24 hours in local time; for example, at 10:00 the
			// start is 10:00 the previous day.
			FilterDateTimeLocalEnd = DateTime.Now;
			FilterDateTimeLocalStart = DateTime.Now.AddDays(-1);

			PlateDatabaseDescriptionProvider plateDatabaseDescriptionProvider = new PlateDatabaseDescriptionProvider(carContext.PluginToolSet, pluginId);
			Databases = plateDatabaseDescriptionProvider.GetAllDescriptions();

			NotifyPropertySet(() => CurrentDatabase, _carContext.ClientCache.PlateDatabaseDescription);
		}

		/// <summary>
		/// Builds the tree from this plugin's channels, checks all of them and expands every node.
		/// </summary>
		public void InitializeChannelTree(IExtendedTree extendedTree)
		{
			_channelsTreeBuilder = new CheckableChannelTreeBuilder();
			var channels = CarUtils.GetPluginChannels(_carContext.PluginToolSet.ConfigReader.RootSecObjectDescription, _pluginId);
			_channelsTreeBuilder.BuildChannelsTree(extendedTree, _carContext.PluginToolSet.ConfigReader.RootSecObjectDescription, channels, false);
			_channelsTreeBuilder.SetCheckedChannelsByGuid(channels);
			extendedTree.ExpandAllTree(true);
		}

		public async Task<List<RawQueryOptions>> GetQueryOptions()
		{
			var queryOptionsList = new List<RawQueryOptions>();

			var searchCarByGroup = FilterGroups.Count > 0 && FilterGroups.Any(a => a.IsSelected);

			var searchCarByPlate = !string.IsNullOrEmpty(FilterPlateString);
			var searchCarByPlateLastName = !string.IsNullOrEmpty(FilterLastName);
			var searchCarByDirection = FilterDirections.Any(a=>a.IsSelected);

			// True only when none of the four car filters is set; its negation is published as
			// IsAnyCarFilterApplied.
			bool useClientCache = !searchCarByGroup && !searchCarByPlate && !searchCarByDirection && !searchCarByPlateLastName;
			IsAnyCarFilterApplied = !useClientCache;

			// The group and last-name filters cannot be expressed directly, so they become car id
			// sets taken from every cached record.
			if (searchCarByGroup || searchCarByPlateLastName)
			{
				var allRecords = await _carContext.ClientCache.GetRecordsAsync();
				HashSet<string> groupFilterCarIds = new HashSet<string>();
				if (searchCarByGroup)
				{
					var groupIds = FilterGroups.Where(g => g.IsSelected).Select(g => g.GroupVm.Id).ToList();
					groupFilterCarIds = CarReportSettingsHelper.GetGroupFilterCarIds(allRecords, groupIds);
				}

				HashSet<string> lastNameFilterCarIds = new HashSet<string>();
				if (searchCarByPlateLastName)
				{
					lastNameFilterCarIds = CarReportSettingsHelper.GetLastNameFilterCarIds(allRecords, FilterLastName);
				}

				IEnumerable<string> resultCarIds;
				// With both filters the ids must match both. With one filter, the other set is
				// empty and the union is just that set. For example, groups {A,B} and last name
				// {B,C} give {B}.
				if (searchCarByGroup && searchCarByPlateLastName)
				{
					resultCarIds = groupFilterCarIds.Intersect(lastNameFilterCarIds);
				}
				else
				{
					resultCarIds = groupFilterCarIds.Union(lastNameFilterCarIds);
				}
				CarReportSettingsHelper.FillGroupOptions(resultCarIds.ToList(), queryOptionsList);
			}
			else
			{
				// Without id filters, a single empty option is added so the direction and plate
				// conditions have something to attach to.
				queryOptionsList.Add(new RawQueryOptions());
			}

			if (searchCarByDirection)
			{
				var directions = FilterDirections.Where(d => d.IsSelected).Select(d => d.Direction).ToList();
				CarReportSettingsHelper.AddDirectionOptions(queryOptionsList, directions);
			}
			
			if (searchCarByPlate)
			{
				// Spaces are removed and the text is wrapped for a Like match; for example, "AB
				// 123" becomes "%AB123%" on every option.
				var preparedPlateString = PlateNumberHelper.RemoveSpaces(FilterPlateString);
				foreach (var queryOptions in queryOptionsList)
				{
					queryOptions.AddComparison(1, ArchiveDbDataComparisonTypes.Like, "%" + preparedPlateString + "%");
				} 
			}

			return queryOptionsList;
		} 

		/// <summary>
		/// Ready only when at least one item of type Channel is checked; otherwise the out
		/// exception carries a localized message.
		/// </summary>
		public bool IsSearchReady(out ReportBuildingException exception)
		{
			if (GetCheckedChannelsList().Count > 0)
			{
				exception = null;
				return true;
			}
			else
			{
				exception = new ReportBuildingException(LocManager.Translate("GUI.Report.MessageNoChannels"));
				return false;
			}
		}

		public SelectedItemsStrict<Guid> GetSelectedChannels()
		{
			return SelectedItemsStrict<Guid>.CreateStrictSelective(GetCheckedChannelsList());
		}

		/// <summary>
		/// The direction and group collections are assigned by reference, so both view models then
		/// share them. CurrentDatabase goes through its setter and raises ReportChanging.
		/// </summary>
		public void CopyReportSettings(CarReportSettingsVm reportSettingsVm)
		{
			FilterDateTimeLocalEnd = reportSettingsVm.FilterDateTimeLocalEnd;
			FilterDateTimeLocalStart = reportSettingsVm.FilterDateTimeLocalStart;
			CurrentDatabase = reportSettingsVm.CurrentDatabase;
			FilterDirections = reportSettingsVm.FilterDirections;
			FilterGroups = reportSettingsVm.FilterGroups;
			FilterLastName = reportSettingsVm.FilterLastName;
			FilterPlateString = reportSettingsVm.FilterPlateString;

			IsUseTimeFilter = reportSettingsVm.IsUseTimeFilter;
			FilterIsUseBackwardOrder = reportSettingsVm.FilterIsUseBackwardOrder;

			var channels = reportSettingsVm.GetCheckedChannelsList();
			// Needs the channel trees of both this instance and the source to be initialized.
			_channelsTreeBuilder.SetCheckedChannelsByGuid(channels);
		}

		#endregion

		private List<Guid> GetCheckedChannelsList()
		{
			// Folder and other non-channel tree items are dropped; only the channel ids remain.
			return _channelsTreeBuilder.GetCheckedChannels().Where(item => item.TreeItemType == TreeItemType.Channel).Select(item => item.Description.Id).ToList();
		}

		/// <summary>
		/// Clears the plate text, last name, group marks and direction marks, but not the dates,
		/// database or channels, then asks for the report to be rebuilt.
		/// </summary>
		private void ClearAutoVprsFilters(object o)
		{
			FilterPlateString = String.Empty;
			FilterLastName = String.Empty;
			foreach (CarGroupComboWithCheckBoxesVm g in FilterGroups)
			{
				g.IsSelected = false;
			}
			foreach (CarDirectionComboWithCheckBoxesVm dir in FilterDirections)
			{
				dir.IsSelected = false;
			}
			ShouldStartBuildReport?.Invoke();
		}

		private async void InitGroups()
		{
			try
			{
				// Clearing first keeps reloads after each database close from duplicating entries.
				FilterGroups.Clear();
				var groups = await _carContext.ClientCache.GetGroupsAsync();
				foreach (CarGroup group in groups)
				{
					FilterGroups.Add(new CarGroupComboWithCheckBoxesVm(group, false, group.Color.GetColorFromInt()));
				}
			}
			catch (CarCommandLicenseException e)
			{
				// Exceptions are caught and logged here because an async void method cannot pass
				// them to the caller; a license failure also sets IsLicenseError.
				IsLicenseError = true;
				PlateRecognitionCommon.Logger.LogException(e, "ReportSettings-InitGroups");
			}
			catch (Exception e)
			{
				PlateRecognitionCommon.Logger.LogException(e, "ReportSettings-InitGroups");
			}
		}
	}
}

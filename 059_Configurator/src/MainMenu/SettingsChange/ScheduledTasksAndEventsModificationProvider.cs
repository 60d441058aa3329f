/*
 * Finds cameras whose automation setup differs between the initial and current configuration. It
 * compares each camera's scheduled tasks, event handlers, attached event processors and processor
 * settings. Each changed camera is reported as a Changed Automation entry under the Channels
 * stage. Both configurations are stored in fields by GetModifications before GetChangedCameras
 * reads them, so the two calls must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Schedule;
using Gardalor.Scenario;
using Gardalor.Util;
using CommonTools;

namespace Configurator.MainMenu.SettingsChange
{
	internal class ScheduledTasksAndEventsModificationProvider : IModificationsProvider
	{
		private CommonConfig _initialConfig;
		private List<SecChannel> _currentCameras;

		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig, CommonConfig initialConfig)
		{
			_initialConfig = initialConfig;
			// The camera list is copied here, so the comparison walks a fixed snapshot.
			_currentCameras = currentConfig.ChannelsConfig.SecChannels.ToList();

			var changedCameras = GetChangedCameras();
			var modificationInfoList = GetChangedModificationInfoList(changedCameras);

			var result = new List<ModificationInfo>();
			result.AddRange(modificationInfoList);

			// Copying into a new list forces the lazy Select to run now, while the stored fields
			// still hold this call's configurations.
			return result;
		}

		private IEnumerable<SecChannel> GetChangedCameras()
		{
			var changedCameras = new List<SecChannel>();

			try
			{
				foreach (var currentCamera in _currentCameras)
				{
					var initialCamera = _initialConfig.ChannelsConfig.GetChannel(currentCamera.Id);

					// Cameras missing from the initial configuration are skipped, so new cameras
					// never appear in this provider's results.
					if (initialCamera == null)
					{
						continue;
					}

					var currentHandlersGroup = currentCamera.EventHandlers.Select(a => a.Value).ToList();
					var initialHandlersGroup = initialCamera.EventHandlers.Select(a => a.Value).ToList();

					// Despite its name, this flag ends up true for any scheduled task difference,
					// not only a different count. A count mismatch also stops the loop before
					// ElementAt can index past the shorter list.
					var scheduledTaskCountChanged = currentCamera.SheduledTasksList.Count != initialCamera.SheduledTasksList.Count;

					for (var i = 0; i < currentCamera.SheduledTasksList.Count; i++)
					{
						if (scheduledTaskCountChanged)
						{
							break;
						}
						var currentScheduledTask = currentCamera.SheduledTasksList.ElementAt(i);
						var initialScheduledTask = initialCamera.SheduledTasksList.ElementAt(i);

						try
						{
							// Tasks are paired by position, so the same tasks in a different order
							// count as changed. Id and DescrForLog are left out of the reflection
							// comparison, and DescrForLog is then compared on its own.
							scheduledTaskCountChanged =
								!currentScheduledTask.AreObjectsEqualViaReflection(initialScheduledTask, "Id", "DescrForLog") ||
								currentScheduledTask.DescrForLog != initialScheduledTask.DescrForLog;
						}
						catch
						{
							// If the reflection comparison throws, the camera is treated as
							// changed.
							scheduledTaskCountChanged = true;
						}
					}

					var eventHandlersChanged = currentHandlersGroup.Count != initialHandlersGroup.Count;

					// Handler groups are also paired by index. A group count mismatch, or a
					// mismatch in any group's size, ends the comparison as changed before any
					// deeper index is read.
					for (var i = 0; i < currentHandlersGroup.Count; i++)
					{
						if (eventHandlersChanged)
						{
							break;
						}

						eventHandlersChanged = currentHandlersGroup[i].Count != initialHandlersGroup[i].Count;

						for (var j = 0; j < currentHandlersGroup[i].Count; j++)
						{
							if (eventHandlersChanged)
							{
								break;
							}

							eventHandlersChanged = !EqualityHelper.AreObjectsTheSame(currentHandlersGroup[i][j], initialHandlersGroup[i][j]);
						}
					}

					var eventProcessorChanged = !currentCamera.AttachedEventProcessors.AreObjectsEqualViaReflection(
						initialCamera.AttachedEventProcessors);
					var eventProcessorSettingsChanged = !currentCamera.EventProcessorsSettings.AreObjectsEqualViaReflection(
						initialCamera.EventProcessorsSettings);

					// For example, identical tasks and handlers but different processor settings
					// still mark the camera as changed.
					var scenarioConfigurationChanged = scheduledTaskCountChanged || eventHandlersChanged || eventProcessorChanged || eventProcessorSettingsChanged;

					if (scenarioConfigurationChanged)
					{
						changedCameras.Add(currentCamera);
					}
				}
			}
			catch (Exception e)
			{
				// An exception outside the per-task catch is logged, and the cameras found before
				// it are still returned. Later cameras go unchecked.
				e.LogException("Error while try get changed automation configurtion");
			}

			return changedCameras;
		}

		private IEnumerable<ModificationInfo> GetChangedModificationInfoList(IEnumerable<SecChannel> modifiedCameras)
		{
			return modifiedCameras.Select(GetModificationInfo);
		}

		private static ModificationInfo GetModificationInfo(SecChannel channel)
		{
			return new ModificationInfo(SettingsCategory.Automation, ConfigStages.Channels, ModificationType.Changed, channel.Id, channel.Name);
		}
	}
}

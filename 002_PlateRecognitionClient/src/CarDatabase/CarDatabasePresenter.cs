/*
 * Opens and manages one car database window per plate database description. GetService returns one
 * cached presenter per description. The Add, Update and Show calls all go through
 * ShowModalInternal, which either reuses the open window or builds a new view model, view and
 * styled window, wires their events and shows it. Records load in background tasks, so the window
 * appears before the data does. When the window closes, its content is disposed, the window and
 * view model references are cleared and CarDatabaseClosed is raised, so the next call builds
 * everything again.
 */
namespace PlateRecognition.Client.CarDatabase
{
    using System;
    using System.Collections.Concurrent;
    using System.Windows;
    using Gardalor;
    using Common;
    using GUISDK;
    using GUISDK.Controls;
    using GUISDK.Helpers;
    using GUISDK.Styles;
    using Localization.Strings.AutoVPRSPlugin;
    using PlateRecognition.Common;

    internal class CarDatabasePresenter : ICarDatabasePresenter
    {
        /// <summary>
        /// Static, so presenters are shared across the process. A later request for the same
        /// description reuses the first presenter, along with the tool set and plugin id it was
        /// built with.
        /// </summary>
        private static readonly ConcurrentDictionary<PlateDatabaseDescription, ICarDatabasePresenter> AnalystByServiceMap =
            new ConcurrentDictionary<PlateDatabaseDescription, ICarDatabasePresenter>();

        private readonly IPluginClientToolSet _pluginToolSet;

        private readonly Guid _carAnalystId;
        private readonly PlateDatabaseClientCache _databaseCache;
        private McStyledWindow _activeOrDefault;
        private CarDatabaseVm _carDatabaseVm;
        private CarDatabaseView _carDatabaseView;

        public event Action CarDatabaseModified;
        public event Action CarDatabaseClosed;

        private CarDatabasePresenter(IPluginClientToolSet pluginToolSet, PlateDatabaseClientCache databaseCache, Guid pluginId)
        {
            _pluginToolSet = pluginToolSet;
            _databaseCache = databaseCache;
            _carAnalystId = pluginId;
        }

        public static ICarDatabasePresenter GetService(IPluginClientToolSet pluginToolSet,
                                                     PlateDatabaseClientCache databaseCache, Guid pluginId)
        {
            // The factory ignores its argument, which is the description key despite its name.
            // Under contention ConcurrentDictionary may run the factory more than once, but it
            // stores and returns only one presenter.
            return AnalystByServiceMap.GetOrAdd(databaseCache.PlateDatabaseDescription,
                guid => new CarDatabasePresenter(pluginToolSet, databaseCache, pluginId));
        }

        public void AddNewRecord(string plateNumber)
        {
            ShowModalInternal(plateNumber, isNewRecord: true, needSelect: true);
        }

        public void UpdateRecord(string plateNumber)
        {
            ShowModalInternal(plateNumber, isNewRecord: false, needSelect: true);
        }

        public void ShowDatabase()
        {
            // Passes an empty plate with no selection, so a new window just lists records and an
            // open one is activated and reloaded.
            ShowModalInternal(string.Empty, false);
        }

        private void ShowModalInternal(string plateNumber, bool isNewRecord, bool needSelect = false)
        {
            // While a window is open nothing is rebuilt. Only a new-record request uses the plate;
            // the update case just reloads records.
            if (_activeOrDefault != null)
            {
                ShowModalInternalIfItExist(isNewRecord, plateNumber);

                return;
            }

            // Detaches handlers from the previous view model and view before they are replaced.
            UnSubscribe();

            _carDatabaseVm = new CarDatabaseVm(_pluginToolSet, _databaseCache, _carAnalystId);

            // Loading runs unawaited on the thread pool, so failures are only logged and the
            // window shows before the records arrive.
            _ = System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    await _carDatabaseVm.ReloadRecordsAsync();
                }
                catch (Exception e)
                {
                    PlateRecognitionCommon.Logger.LogException(e, $"Failed to reload record");
                }
            });

            _carDatabaseView = new CarDatabaseView { DataContext = _carDatabaseVm };

            // Selection is prepared on the new view model before the window exists. Add and Update
            // pass needSelect true; ShowDatabase does not.
            if (needSelect)
            {
                SelectRecord(isNewRecord, plateNumber);
            }

            _activeOrDefault = CreateNewActiveWindow();

            // Must come after window creation, because it hooks the view model's close event to
            // this window's Close method.
            SubScribe();

            _activeOrDefault.Show();
        }

        /// <summary>
        /// A new record opens the editor in the background and returns at once. An existing plate
        /// is prepared for editing synchronously.
        /// </summary>
        private void SelectRecord(bool isNewRecord, string plateNumber)
        {
            if (isNewRecord)
            {
                _ = System.Threading.Tasks.Task.Run(async () =>
                {
                    try
                    {
                        await _carDatabaseVm.OpenRecordEditorWithNewRecordAsync(plateNumber);
                    }
                    catch (Exception e)
                    {
                        PlateRecognitionCommon.Logger.LogException(e, $"Failed to reload record");
                    }
                });

                return;
            }
            _carDatabaseVm.PrepareDatabaseToEditingRecord(plateNumber);
        }

        private void SubScribe()
        {
            _carDatabaseVm.ShowInfo += _carDatabaseView.ShowInfo;
            _carDatabaseVm.CarDatabaseModified += RaiseCarDatabaseModified;
            _carDatabaseView.ActivateGroupsEditor += OnActivateGroupsEditor;
            _carDatabaseVm.CarDatabaseClosed += _activeOrDefault.Close;
            _carDatabaseVm.CarDatabaseUpdated += OnCarDatabaseUpdated;
        }

        /// <summary>
        /// Runs when the view model reports a database change. It builds a context for the selected
        /// database, closes this window, then lets that context's presenter show the database.
        /// </summary>
        private void OnCarDatabaseUpdated()
        {
            var nexContext = CarContext.Create(_carDatabaseVm.SelectedCarDatabase, _pluginToolSet,
                _carAnalystId);
            _activeOrDefault.Close();
            nexContext.DatabasePresenter.ShowDatabase();
        }

        /// <summary>
        /// Closed and Back are hooked here rather than in SubScribe, but UnSubscribe removes them
        /// with the rest. Minimize is disabled, and the owner is whichever window is active at
        /// creation.
        /// </summary>
        private McStyledWindow CreateNewActiveWindow()
        {
            var wnd = new McStyledWindow
            {
                MinWidth = 800,
                MinHeight = 600,
                Width = 1024,
                Height = 700,
                Content = _carDatabaseView,
                Title = CarCatalog.CatalogHeader,
               
                Owner = AncestorHelper.FindActiveWindow()
            };
            wnd.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);
            wnd.Closed += WndOnClosed;
            wnd.Back += OnActiveWindowBack;
            return wnd;
        }

        private void ShowModalInternalIfItExist(bool isNewRecord, string plateNumber)
        {
            // The catch covers only Activate and starting the task; the work inside the task is
            // not awaited here.
            try
            {
                _activeOrDefault?.Activate();
                _ = System.Threading.Tasks.Task.Run(async () =>
                {
                    if (isNewRecord)
                    {
                        await _carDatabaseVm?.OpenRecordEditorWithNewRecordAsync(plateNumber);
                    }
                    else
                    {
                        await _carDatabaseVm?.ReloadRecordsAsync();
                    }
                });
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "CarDatabaseWindowCreator->ShowModal");
            }
        }

        private void OnActiveWindowBack()
        {
            _carDatabaseView.CloseGroupsEditor();
        }

        private void RaiseCarDatabaseModified()
        {
            CarDatabaseModified?.Invoke();
        }

        /// <summary>
        /// Refreshes groups before the window switches to its back-button header for group editing.
        /// </summary>
        private void OnActivateGroupsEditor()
        {
            _carDatabaseVm.RefreshGroups();
            _activeOrDefault.ShowBackButtonWithSecondHeader(CarCatalog.GroupsEditing);
        }

        private void UnSubscribe()
        {
            if (_carDatabaseVm == null || _carDatabaseView == null)
            {
                return;
            }
            _carDatabaseVm.ShowInfo -= _carDatabaseView.ShowInfo;
            _carDatabaseVm.CarDatabaseModified -= RaiseCarDatabaseModified;
            _carDatabaseView.ActivateGroupsEditor -= OnActivateGroupsEditor;
            _carDatabaseVm.CarDatabaseClosed -= _activeOrDefault.Close;
            _activeOrDefault.Closed -= WndOnClosed;
            _activeOrDefault.Back -= OnActiveWindowBack;
            _carDatabaseVm.CarDatabaseUpdated -= OnCarDatabaseUpdated;
        }

        /// <summary>
        /// Disposes the content if it is closeable. It then clears the window and view model so the
        /// next show builds new ones, and finally notifies listeners.
        /// </summary>
        private void WndOnClosed(object sender, EventArgs eventArgs)
        {
            if (((McStyledWindow)sender).Content is ICloseableContent disposable)
                disposable.Dispose();
            _activeOrDefault = null;
            _carDatabaseVm = null;
            CarDatabaseClosed?.Invoke();
        }
    }
}

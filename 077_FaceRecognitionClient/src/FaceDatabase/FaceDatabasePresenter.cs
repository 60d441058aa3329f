/*
 * Opens and manages the face database window for each face database description. Requests to add a
 * record, add a photo to the selected record, select a record or just browse all go through one
 * shared method. A static map hands out one presenter per description, and each presenter keeps a
 * reference to its open window and view model. The requested record id, bitmap and new-record flag
 * are stored in fields and applied by Load. Load runs at once when the window already exists, or
 * once a fresh view model reports its records loaded. Closing the window detaches the handlers
 * wired at creation and clears the window reference.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using Gardalor;
using FaceRecognition.Client.Common;
using GUISDK;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    internal class FaceDatabasePresenter : IFaceDatabasePresenter
    {
        /// <summary>
        /// Private, process-wide map with one presenter per database description; this code never
        /// removes entries.
        /// </summary>
        private static readonly ConcurrentDictionary<FaceDatabaseDescription, IFaceDatabasePresenter>
            AnalystByServiceMap =
                new ConcurrentDictionary<FaceDatabaseDescription, IFaceDatabasePresenter>();

        private readonly IPluginClientToolSet _pluginToolSet;

        private readonly Guid _faceAnalystId;

        private readonly FaceDatabaseClientCache _faceDatabaseCache;

        /// <summary>
        /// Request parameters kept for Load, which may run after ShowModalInternal has returned.
        /// </summary>
        private Guid _recordIdOrDefault;
        private System.Windows.Media.Imaging.BitmapFrame _faceBitmapOrDefault;
        private bool _isNewRecord;
        private McStyledWindow _mcStyledWindow;
        private FaceDatabaseVm _faceDatabaseVm;

        public event Action FaceDatabaseModified;

        public event Action FaceDatabaseClosed;

        public static IFaceDatabasePresenter GetService(
            IPluginClientToolSet pluginToolSet, Guid faceAnalystId, FaceDatabaseClientCache faceDatabaseCache)
        {
            // The factory ignores its key and uses the captured arguments, so when a presenter for
            // this description already exists, the tool set, analyst id and cache passed now are
            // not used.
            return AnalystByServiceMap.GetOrAdd(faceDatabaseCache.FaceDatabaseDescription,
                guid => new FaceDatabasePresenter(pluginToolSet, faceAnalystId, faceDatabaseCache));
        }

        private FaceDatabasePresenter(IPluginClientToolSet pluginToolSet,
            Guid faceAnalystId, FaceDatabaseClientCache faceDatabaseCache)
        {
            _pluginToolSet = pluginToolSet;
            _faceAnalystId = faceAnalystId;
            _faceDatabaseCache = faceDatabaseCache;
        }

        /// <summary>
        /// Opens the editor for a new record with the given id and face image.
        /// </summary>
        public void AddNewRecord(Guid recordId, System.Windows.Media.Imaging.BitmapFrame faceBitmap)
        {
            ShowModalInternal(true, recordId, faceBitmap);
        }

        /// <summary>
        /// Offers the image as a new photo for the currently selected record.
        /// </summary>
        public void UpdateRecord(System.Windows.Media.Imaging.BitmapFrame faceBitmap)
        {
            ShowModalInternal(false, Guid.Empty, faceBitmap);
        }

        /// <summary>
        /// Opens the database without a target record; with the flag set, it switches on the
        /// unrecognized filter and enters the search state.
        /// </summary>
        public void ShowFaceDatabase(bool applyUnrecognitionFilter = false)
        {
            ShowModalInternal(false, Guid.Empty, null, applyUnrecognitionFilter);
        }

        public void SelectRecord(Guid recordId)
        {
            ShowModalInternal(false, recordId, null);
        }

        /// <summary>
        /// Reuses the open window when there is one; otherwise it creates the view model, view and
        /// window and wires their events.
        /// </summary>
        private void ShowModalInternal(bool isNewRecord, Guid recordIdOrDefault,
            System.Windows.Media.Imaging.BitmapFrame faceBitmapOrDefault, bool applyUnrecognitionFilter = false)
        {
            _recordIdOrDefault = recordIdOrDefault;
            _faceBitmapOrDefault = faceBitmapOrDefault;
            _isNewRecord = isNewRecord;

            try
            {
                // Reuse path: brings the window to the front, resets the state to record editing,
                // makes any selected record read-only and runs Load without waiting for
                // RecordsLoaded.
                if (_mcStyledWindow != null)
                {
                    _mcStyledWindow?.Activate();

                    _faceDatabaseVm.FaceDatabaseState = FaceDatabaseState.EditingRecord;
                    _faceDatabaseVm.IsLoadingData = false;
                    _faceDatabaseVm.SelectedRecord?.GotoReadonlyMode();
                    if (_faceDatabaseVm.FaceDatabaseState == FaceDatabaseState.EditingGroups)
                    {
                        _mcStyledWindow.BackCommand.Execute(null);
                    }

                    if (applyUnrecognitionFilter)
                    {
                        _faceDatabaseVm.FiltersVm.IsUnrecognizedFilterApplied = true;
                        _faceDatabaseVm.SelectedRecord = null;
                        _faceDatabaseVm.FaceDatabaseState = FaceDatabaseState.Search;
                        _faceDatabaseVm.AreFiltersApplied = true;
                    }

                    Load();
                    return;
                }
            }
            catch (Exception e)
            {
                // An exception here is logged, and execution falls through to build a new window
                // and view model.
                LogManager.LogException(e, "FaceDatabaseWindowCreator->AddNewRecord");
            }

            // Detaches the previous view model so it can no longer raise FaceDatabaseModified
            // through this presenter.
            if (_faceDatabaseVm != null)
                _faceDatabaseVm.FaceDatabaseModified -= RaiseFaceDatabaseModified;

            var windowPresenter = new WindowPresenter();
            _faceDatabaseVm = new FaceDatabaseVm(_faceDatabaseCache, _pluginToolSet, _faceAnalystId,
                windowPresenter);
            // Subscribed before Initialize so that records loaded during initialization still
            // trigger Load.
            _faceDatabaseVm.RecordsLoaded += Load;
            _faceDatabaseVm.Initialize();
            if (applyUnrecognitionFilter)
            {
                _faceDatabaseVm.FiltersVm.IsUnrecognizedFilterApplied = true;
                _faceDatabaseVm.SelectedRecord = null;
                _faceDatabaseVm.FaceDatabaseState = FaceDatabaseState.Search;
                _faceDatabaseVm.AreFiltersApplied = true;
            }

            var content = new FaceDatabaseView
            {
                DataContext = _faceDatabaseVm
            };

            _faceDatabaseVm.FaceDatabaseModified += RaiseFaceDatabaseModified;

            var title = Localization.Strings.FaceRecognitionPlugin.Catalog.DataBaseComplete;
            // The light analyst gets its own title; every other analyst id uses the
            // complete-database title.
            if (_faceAnalystId == ClientFaceUtils.LightAnalystId)
                title = Localization.Strings.FaceRecognitionPlugin.Catalog.DataBaseLight;

            _mcStyledWindow = new McStyledWindow
            {
                MinWidth = 960,
                MinHeight = 610,
                Width = 1024,
                Height = 720,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
                Content = content,
                Title = title,
                Owner = AncestorHelper.FindActiveWindow()
            };
            _mcStyledWindow.SetValue(GUISDK.Styles.WindowStyleDependencyObject.MinimizeEnabledProperty, false);

            _faceDatabaseVm.GroupOperationModeModeActivated += OnGroupOperationsModeActivated;
            _faceDatabaseVm.GroupOperationsModeDeactivated += OnGroupOperationsModeDeactivated;

            _faceDatabaseVm.FaceDatabaseUpdated += OnFaceDatabaseUpdated;
            _mcStyledWindow.Closing += OnClosing;
            // Lets the view model close the window; OnClosing then undoes this and the other
            // subscriptions.
            _faceDatabaseVm.FaceDatabaseClosed += _mcStyledWindow.Close;
            _mcStyledWindow.Back += content.CloseGroupsEditorAsync;

            // Show is modeless in WPF, so this returns immediately while the window stays open.
            _mcStyledWindow.Show();
        }

        /// <summary>
        /// Switches databases by closing this window, which runs OnClosing and clears the
        /// reference, then opening the window of the presenter for the newly selected database.
        /// </summary>
        private void OnFaceDatabaseUpdated()
        {
            _mcStyledWindow.Close();
            var faceContext = FaceContext.Create(_faceDatabaseVm.SelectedFaceDatabase, _pluginToolSet);
            faceContext.DatabasePresenter.ShowFaceDatabase();
        }

        private void OnGroupOperationsModeActivated()
        {
            var headerText = string.Empty;
            // States without a case here get an empty second header.
            switch (_faceDatabaseVm.FaceDatabaseState)
            {
                case FaceDatabaseState.SearchInGroupMode:
                    headerText = Localization.Strings.FaceRecognitionPlugin.Catalog.GroupOperations;
                    break;
                case FaceDatabaseState.GroupInclusionMode:
                    headerText = Localization.Strings.FaceRecognitionPlugin.Catalog.AddInGroups;
                    break;
                case FaceDatabaseState.GroupExclusionMode:
                    headerText = Localization.Strings.FaceRecognitionPlugin.Catalog.RemoveFromGroups;
                    break;
                case FaceDatabaseState.EditingGroups:
                    headerText = Localization.Strings.FaceRecognitionPlugin.Catalog.GroupsEditing;
                    break;
            }

            _mcStyledWindow.ShowBackButtonWithSecondHeader(headerText);
        }

        private void OnGroupOperationsModeDeactivated()
        {
            _mcStyledWindow.HideBackButton();
        }

        private void RaiseFaceDatabaseModified()
        {
            FaceDatabaseModified?.Invoke();
        }

        /// <summary>
        /// Applies the stored request. A new record opens the editor; with no bitmap, the stored id
        /// is prepared for editing; with a bitmap, it is offered as a photo for the selected
        /// record. The handler then removes itself from RecordsLoaded.
        /// </summary>
        private void Load()
        {
            if (_isNewRecord)
            {
                _faceDatabaseVm.OpenRecordEditorWithNewRecordAsync(_recordIdOrDefault, _faceBitmapOrDefault);
            }
            else
            {
                if (_faceBitmapOrDefault == null)
                    _faceDatabaseVm.PrepareDatabaseToEditingRecord(_recordIdOrDefault);
                else
                    _faceDatabaseVm.PreparePhotoForAddingForSelectedRecord(_faceBitmapOrDefault);
            }

            _faceDatabaseVm.RecordsLoaded -= Load;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Cancel is held true while handlers are detached and set back to false at the end, so
            // the close goes ahead.
            e.Cancel = true;
            var contentControl = _mcStyledWindow.Content as FaceDatabaseView;
            if (contentControl != null)
            {
                _mcStyledWindow.Back -= contentControl.CloseGroupsEditorAsync;
            }
            _mcStyledWindow.Closing -= OnClosing;
            _faceDatabaseVm.FaceDatabaseClosed -= _mcStyledWindow.Close;
            _faceDatabaseVm.FaceDatabaseUpdated -= OnFaceDatabaseUpdated;
            _faceDatabaseVm.RecordsLoaded -= Load;
            _faceDatabaseVm.FaceDatabaseModified -= RaiseFaceDatabaseModified;
            _faceDatabaseVm.GroupOperationModeModeActivated -= OnGroupOperationsModeActivated;
            _faceDatabaseVm.GroupOperationsModeDeactivated -= OnGroupOperationsModeDeactivated;
            _mcStyledWindow.Owner?.Activate();
            // Clearing the reference makes the next ShowModalInternal call create a fresh window
            // and view model.
            _mcStyledWindow = null;

            FaceDatabaseClosed?.Invoke();
            e.Cancel = false;

            // Stops the closed view model from receiving the cache's loading-state changes.
            _faceDatabaseCache.IsCacheLoadingChanged -= _faceDatabaseVm.NotifyCacheLoadingChangedAsync;
        }
    }
}

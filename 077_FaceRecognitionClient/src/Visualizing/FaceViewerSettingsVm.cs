using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Visualizing
{
    /// <summary>The face viewer's settings dialog: edits a copy of the settings; Save hands the copy on, Cancel drops it.</summary>
    internal class FaceViewerSettingsVm : BaseViewModel
    {
        public FaceViewerSettingsVm(FaceVisualizerParams faceVisualizerParams)
        {
            Params = new FaceVisualizerParams
            {
                ViewMode = faceVisualizerParams.ViewMode,
                AdditionalInfoType = faceVisualizerParams.AdditionalInfoType,
                ShowAge = faceVisualizerParams.ShowAge,
                ShowGender = faceVisualizerParams.ShowGender,
                ShowEmotion = faceVisualizerParams.ShowEmotion,
                ShowOnlyIdentified = faceVisualizerParams.ShowOnlyIdentified
            };
            SaveCommand = new RelayCommand(o => SettingsSaved?.Invoke(Params));
            CancelCommand = new RelayCommand(o => SettingsCanceled?.Invoke());
        }

        public event Action<FaceVisualizerParams> SettingsSaved;
        public event Action SettingsCanceled;

        public FaceVisualizerParams Params { get; }

        public IReadOnlyList<FacePanelViewModes> ViewModes { get; } = Enum.GetValues(typeof(FacePanelViewModes)).Cast<FacePanelViewModes>().ToList();

        public IReadOnlyList<FacePanelAdditionalInfoTypes> AdditionalInfoTypes { get; } =
            Enum.GetValues(typeof(FacePanelAdditionalInfoTypes)).Cast<FacePanelAdditionalInfoTypes>().ToList();

        public ICommand SaveCommand { get; }

        public ICommand CancelCommand { get; }

        public bool IsAgeAvailable { get; set; }

        public bool IsGenderAvailable { get; set; }

        public bool IsEmotionAvailable { get; set; }

        public bool IsOnlyIdentifiedAvailable { get; set; }
    }
}

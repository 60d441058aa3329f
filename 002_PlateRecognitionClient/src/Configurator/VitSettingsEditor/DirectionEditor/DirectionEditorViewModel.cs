/*
 * View model for a dialog that chooses a motion direction over a live video background. Incoming
 * frames pass through the model into BackgroundFrame unless playback is paused. The play/pause
 * command sets that paused flag. Dir holds the direction that the view's radio buttons bind to.
 */
using System.Windows.Input;
using System.Windows.Media.Imaging;
using AutoVPRSPlugin.Util;
using Gardalor.GUI;
using GUISDK.GuiEngine;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor
{
    [View(typeof(DirectionEditorView))]
    internal class DirectionEditorViewModel : ViewModelWithOkCancelOptions
    {
        private readonly DirectionEditorModel _model = new DirectionEditorModel();
        private bool _paused;

        public WriteableBitmap BackgroundFrame
        {
            get { return NotifyPropertyGet(() => BackgroundFrame); }
            set { NotifyPropertySet(() => BackgroundFrame, value); }
        }

        public VodiMotiondir Dir
        {
            get { return NotifyPropertyGet(() => Dir); }
            set { NotifyPropertySet(() => Dir, value); }
        }

        public ICommand PlayPauseCommand { get; }

        public DirectionEditorViewModel(VodiMotiondir dir)
            : base(Localization.Strings.AutoVPRSPlugin.WindowPluginSettings.SetDirection, "")
        {
            PlayPauseCommand = new RelayCommand(PlayPauseStatusChange);
            Dir = dir;
            _paused = false;
        }

        public void OnNewFrameCame(int width, int height, int offset, int stride, byte[] pixels, int bpp)
        {
            // While paused, frames are dropped rather than buffered, so resuming shows the next
            // frame that arrives.
            if(!_paused)
            {
                var frame = _model.OnNewFrameCame(width, height, offset, stride, pixels, bpp);
                if (frame != null)
                    BackgroundFrame = frame;
            }
            
        }

        void PlayPauseStatusChange(object sender)
        {
            // The command parameter must be a boxed bool, such as a toggle's checked state; any
            // other value throws when unboxed.
            var pause = (bool) sender;
            _paused = pause;
        }
    }
}

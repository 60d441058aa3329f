/*
 * Tool window that shows one video channel through a FrameImage filling the client area; the
 * window can be dragged by the image while it is unlocked. The display controller is created in
 * the form's Load handler and disposed on close. LoadConfiguration and SaveConfiguration therefore
 * rely on Load having run first. Position and display options are stored under a child named after
 * the channel Id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalledor;
using Dalledor.Imaging;
using Dalledor.Storage;
using Recar2.Core;
using Recar2.Core.UI;

namespace Recar2.UI
{
	internal sealed partial class VideoChannelForm : Form
	{
		private readonly FrameImage _image;
		private readonly IVideoChannel _videoChannel;

		/// <summary>
		/// These hold the cursor position, in image coordinates, where the left button went down;
		/// MouseMove shifts the form by the offset from this point.
		/// </summary>
		private int _mdX;
		private int _mdY;
		private bool _windowLocked;
		private bool _mouseButtonPressed;

		private FrameImageVideoDisplayController _displayController;
		private readonly FrameImageVideoDisplayControllerConfiguration _displayControllerConfguration;
		private readonly KernelUIConfiguration _kernelUIConfiguration;

		public VideoChannelForm(IVideoChannel videoChannel)
		{
			Argument.IsNotNull(videoChannel, "videoChannel");

			_videoChannel = videoChannel;
			InitializeComponent();

			_kernelUIConfiguration = new KernelUIConfiguration();
			_displayControllerConfguration = new FrameImageVideoDisplayControllerConfiguration();

			_image = new FrameImage
			{
				FastDraw = false,
				SizeMode = ImageSizeMode.Scale | ImageSizeMode.Retain,
				DoubleBuffer = true,
				Size = ClientSize,
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left,
				Parent = this
			};
			_image.MouseDown += _image_MouseDown;
			_image.MouseUp += _image_MouseUp;
			_image.MouseMove += _image_MouseMove;
		}

		public void SetWindowLocked(bool value)
		{
			_windowLocked = value;

			// Locking pins both the minimum and maximum size to the current size so the window
			// cannot be resized; Size.Empty removes both limits again.
			if (value)
			{
				MinimumSize = Size;
				MaximumSize = Size;
			}
			else
			{
				MinimumSize = Size.Empty;
				MaximumSize = Size.Empty;
			}
		}

		public void LoadConfiguration(IObjectStorageReader reader)
		{
			Argument.IsNotNull(reader, "reader");

			// Each channel has its own child, so Id 2 reads "VideoChannelForm2"; when that child
			// is absent nothing is changed.
			var videoChannelFormReader = reader.TryGetChildStorage(string.Format("VideoChannelForm{0}", _videoChannel.Id));

			if (videoChannelFormReader != null)
			{
				var positionClasterReader = videoChannelFormReader.TryGetChildStorage("Position");

				if (positionClasterReader != null)
				{
					// Fallbacks for missing attributes stagger windows by channel: Id 3 without X
					// or Y lands at (60, 60), sized 384x288 by default. With no Position child the
					// bounds stay as they are.
					var x = positionClasterReader.TryReadAttribute("X", 20*_videoChannel.Id);
					var y = positionClasterReader.TryReadAttribute("Y", 20*_videoChannel.Id);
					var width = positionClasterReader.TryReadAttribute("Width", 384);
					var height = positionClasterReader.TryReadAttribute("Height", 288);

					SetBounds(x, y, width, height, BoundsSpecified.All);
				}

				// Display options live in the same child as Position. ApplyTo is given
				// _displayController, which exists only after the Load handler has run.
				_displayControllerConfguration.Load(videoChannelFormReader);
				_displayControllerConfguration.ApplyTo(_displayController);
			}
		}

		public void SaveConfiguration(IObjectStorageWriter writer)
		{
			Argument.IsNotNull(writer, "writer");

            var videoChannelFormWriter = writer.BeginChildObject(string.Format("VideoChannelForm{0}", _videoChannel.Id));
            var positionClasterWriter = videoChannelFormWriter.BeginChildObject("Position");

            positionClasterWriter.WriteAttribute("X", Location.X);
            positionClasterWriter.WriteAttribute("Y", Location.Y);
            positionClasterWriter.WriteAttribute("Width", Width);
            positionClasterWriter.WriteAttribute("Height", Height);

            videoChannelFormWriter.EndChildObject(positionClasterWriter);

            // Reads the controller's live state first, so Save writes the current values rather
            // than those last loaded.
            _displayControllerConfguration.FetchFrom(_displayController);
            _displayControllerConfguration.Save(videoChannelFormWriter);
            writer.EndChildObject(videoChannelFormWriter);
		}

		private void VideoChannelForm_Load(object sender, EventArgs args)
		{
            _displayController = new FrameImageVideoDisplayController(_image, _kernelUIConfiguration)
			{
				VideoChannel = _videoChannel,
				ShowContextMenu = true
			};
		}

		private void VideoChannelForm_FormClosed(object sender, FormClosedEventArgs args)
		{
			_displayController.Dispose();
		}

		private void _image_MouseDown(object sender, MouseEventArgs e)
		{
			if (!_windowLocked && e.Button == MouseButtons.Left)
			{
				_mdX = e.X;
				_mdY = e.Y;
				_mouseButtonPressed = true;
			}
		}

		private void _image_MouseUp(object sender, MouseEventArgs e)
		{
			if (!_windowLocked && e.Button == MouseButtons.Left)
			{
				_mouseButtonPressed = false;
			}
		}

		private void _image_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_windowLocked && _mouseButtonPressed)
			{
				if (e.Button == MouseButtons.Left)
				{
					// The image moves with the form, so after the shift the cursor is back at the
					// pressed point in image coordinates. Pressing at (10, 10) and moving to (15,
					// 12) moves the form 5 right and 2 down.
					Left += e.X - _mdX;
					Top += e.Y - _mdY;
				}
			}
		}
	}
}

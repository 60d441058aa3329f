/*
 * Holds the display options of a FrameImageVideoDisplayController, copies them from and to a
 * controller, and persists them through the object storage reader and writer. Values start at the
 * Default constants. Save writes only the options that differ from them, and Load reads each
 * option with its default as the fallback, so omitted entries come back as defaults. The image
 * contrast bounds are stored only alongside an enabled contrast overlay, as a child object with X,
 * Y, Width and Height attributes.
 */
using System.Drawing;
using Dalledor;
using Dalledor.Diagnostics;
using Dalledor.Imaging;
using Dalledor.Storage;
using Recar2.Core.UI;

namespace Recar2.UI
{
	internal sealed class FrameImageVideoDisplayControllerConfiguration
	{
		public bool ShowChannelName { get; set; }

		public bool ShowFps { get; set; }

		public OverlayVisibility VideoSourceWidgetsVisibility { get; set; }

		public bool ShowVideoStream { get; set; }

		public bool ShowImageContrast { get; set; }

		public bool ShowRecognitionStage { get; set; }

		public bool ShowRecognizedNumber { get; set; }

		public Rectangle ImageContrastBounds { get; set; }

		public bool ShowMotionData { get; set; }

		/// <summary>
		/// True when any option differs from the default values, which are written inline here
		/// rather than taken from Default; ImageContrastBounds is not consulted.
		/// </summary>
		public bool IsNotDefault
		{
			get
			{
				return !ShowChannelName ||
				       !ShowFps ||
				       !ShowVideoStream ||
				       ShowImageContrast ||
				       ShowRecognitionStage ||
				       ShowMotionData ||
				       !ShowRecognizedNumber ||
				       VideoSourceWidgetsVisibility != OverlayVisibility.Request;
			}
		}

		/// <summary>
		/// Starts from the Default constants, the values Save skips and Load falls back to.
		/// </summary>
		public FrameImageVideoDisplayControllerConfiguration()
		{
			ShowChannelName = Default.ShowChannelName;
			ShowFps = Default.ShowFps;
			ShowRecognizedNumber = Default.ShowRecognizedNumber;
			ShowVideoStream = Default.ShowVideoStream;
			ShowImageContrast = Default.ShowImageContrast;
			ShowRecognitionStage = Default.ShowRecognitionStage;
			ShowMotionData = Default.ShowMotionData;

			VideoSourceWidgetsVisibility = Default.VideoSourceWidgetsVisibility;
		}

		public void FetchFrom(FrameImageVideoDisplayController controller)
		{
			Argument.IsNotNull(controller, "controller");

			ShowVideoStream = controller.ShowVideoStream;
			ShowChannelName = controller.ShowChannelName;
            // FPS visibility lives on the controller's Image, not on the controller itself.
            ShowFps = controller.Image.FPSVisible;
			ShowImageContrast = controller.ShowImageContrast;
			ImageContrastBounds = controller.ImageContrastBounds;
			ShowRecognitionStage = controller.ShowRecognitionStage;
			ShowMotionData = controller.ShowMotionData;
			ShowRecognizedNumber = controller.ShowRecognizedNumber;
			VideoSourceWidgetsVisibility = controller.VideoSourceWidgetsVisibility;
		}

		public void ApplyTo(FrameImageVideoDisplayController controller)
		{
			Argument.IsNotNull(controller, "controller");

			controller.ShowChannelName = ShowChannelName;
			controller.Image.FPSVisible = ShowFps;
			controller.ShowVideoStream = ShowVideoStream;
			controller.ShowRecognitionStage = ShowRecognitionStage;
			controller.ShowMotionData = ShowMotionData;
			controller.ShowRecognizedNumber = ShowRecognizedNumber;
			controller.VideoSourceWidgetsVisibility = VideoSourceWidgetsVisibility;

			// The stored bounds replace the controller's only when the overlay is on and the
			// rectangle is non-empty; otherwise the controller keeps its current bounds. The
			// bounds are assigned before the overlay flag.
			if (ShowImageContrast && ImageContrastBounds.IsEmpty == false)
				controller.ImageContrastBounds = ImageContrastBounds;
			controller.ShowImageContrast = ShowImageContrast;
		}

		/// <summary>
		/// These defaults are shared by the constructor, Save and Load, so changing one changes
		/// both what Save omits and what Load assumes. IsNotDefault repeats the same values inline.
		/// </summary>
		private static class Default
		{
			public const bool ShowChannelName = true;
			public const bool ShowFps = true;
			public const OverlayVisibility VideoSourceWidgetsVisibility = OverlayVisibility.Request;
			public const bool ShowVideoStream = true;
			public const bool ShowImageContrast = false;
			public const bool ShowRecognitionStage = false;
			public const bool ShowRecognizedNumber = true;
			public const bool ShowMotionData = false;
		}

		/// <summary>
		/// Compares with object.Equals on boxed values, which for a bool or an enum is ordinary
		/// value equality.
		/// </summary>
		private static void SaveIfNotDefault<T>(IObjectStorageWriter writer, string name, T value, T defaultValue)
		{
			if (!Equals(value, defaultValue))
				writer.WriteParameter(name, value);
		}

		public void Save(IObjectStorageWriter writer)
		{
			Argument.IsNotNull(writer, "writer");

            SaveIfNotDefault(writer, "ShowChannelName", ShowChannelName, Default.ShowChannelName);
            SaveIfNotDefault(writer, "ShowFps", ShowFps, Default.ShowFps);
			SaveIfNotDefault(writer, "VideoSourceWidgetsVisibility", VideoSourceWidgetsVisibility, Default.VideoSourceWidgetsVisibility);
            SaveIfNotDefault(writer, "ShowVideoStream", ShowVideoStream, Default.ShowVideoStream);
			SaveIfNotDefault(writer, "ShowRecognitionStage", ShowRecognitionStage, Default.ShowRecognitionStage);
			SaveIfNotDefault(writer, "ShowMotionData", ShowMotionData, Default.ShowMotionData);

			// ShowImageContrast is written only together with non-empty bounds, so an enabled
			// overlay with Rectangle.Empty bounds is not stored and loads back as false.
			if (ShowImageContrast && ImageContrastBounds.IsEmpty == false)
			{
				writer.WriteParameter("ShowImageContrast", ShowImageContrast);

				var imageContrastBoundsWriter = writer.BeginChildObject("ImageContrastBounds");
				imageContrastBoundsWriter.WriteAttribute("X", ImageContrastBounds.X);
				imageContrastBoundsWriter.WriteAttribute("Y", ImageContrastBounds.Y);
				imageContrastBoundsWriter.WriteAttribute("Width", ImageContrastBounds.Width);
				imageContrastBoundsWriter.WriteAttribute("Height", ImageContrastBounds.Height);
				writer.EndChildObject(imageContrastBoundsWriter);
			}

			SaveIfNotDefault(writer, "ShowRecognizedNumber", ShowRecognizedNumber, Default.ShowRecognizedNumber);
		}

		/// <summary>
		/// Every option is read by name with its default as the fallback, so a record written by
		/// Save, which omits defaults, restores the same values.
		/// </summary>
		public void Load(IObjectStorageReader reader)
		{
			Argument.IsNotNull(reader, "reader");

			ShowChannelName = reader.TryReadParameter("ShowChannelName", Default.ShowChannelName);
			ShowFps = reader.TryReadParameter("ShowFps", Default.ShowFps);
			ShowVideoStream = reader.TryReadParameter("ShowVideoStream", Default.ShowVideoStream);
			ShowRecognitionStage = reader.TryReadParameter("ShowRecognitionStage", Default.ShowRecognitionStage);
			ShowMotionData = reader.TryReadParameter("ShowMotionData", Default.ShowMotionData);

		    ShowImageContrast = reader.TryReadParameter("ShowImageContrast", Default.ShowImageContrast);
		    ShowRecognizedNumber = reader.TryReadParameter("ShowRecognizedNumber", Default.ShowRecognizedNumber);

			VideoSourceWidgetsVisibility = reader.TryReadParameter("VideoSourceWidgetsVisibility",
				Default.VideoSourceWidgetsVisibility);

			// Bounds are read only when the overlay is enabled. A missing child gives
			// Rectangle.Empty, which ApplyTo then ignores. With the overlay off,
			// ImageContrastBounds keeps its previous value.
			if (ShowImageContrast)
			{
				var imageContrastBoundsReader = reader.TryGetChildStorage("ImageContrastBounds");

				if (imageContrastBoundsReader != null)
				{
					ImageContrastBounds = new Rectangle(imageContrastBoundsReader.ReadAttribute<int>("X"),
						imageContrastBoundsReader.ReadAttribute<int>("Y"), imageContrastBoundsReader.ReadAttribute<int>("Width"),
						imageContrastBoundsReader.ReadAttribute<int>("Height"));
				}
				else
				{
					ImageContrastBounds = Rectangle.Empty;
				}
			}
		}
	}
}

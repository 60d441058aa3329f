/*
 * Packs and unpacks colors as 32-bit ARGB integers and paints a list of colors as equal-width
 * vertical stripes inside one drawing brush.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace PlateRecognition.Client.Common
{
	public static class BrushColorIntConverterHelper
	{
		public static Color GetColorFromInt(this int color)
		{
			// Alpha sits in the top byte, then red, green and blue; for example 0x80FF0000 gives
			// A=128, R=255, G=0, B=0.
			return Color.FromArgb((byte)(color >> 24),
			                      (byte)((color >> 16) & 0xFF),
			                      (byte)((color >> 8) & 0xFF),
			                      (byte)(color & 0xFF));
		}

		public static int GetIntFromColor(Color color)
		{
			return(color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
		}

		public static DrawingBrush GetBrushFromColor(this List<Color> colors)
		{

			var width = 200.0;
			var height = 200.0;
			int i = 0;
			DrawingBrush dBrush = new DrawingBrush();
			DrawingGroup dGroup = new DrawingGroup();
			var partWisth = width;
			// The 200-unit square is split evenly, so four colors give 50-unit stripes, with
			// stripe i starting at x = 50 * i.
			if(colors.Count > 0)
				partWisth = width/colors.Count;
			var partHeight = height;
			// An empty list still gets one zero-size transparent rectangle, so the group is never
			// left without a drawing.
			if (colors.Count == 0)
			{
				var gd = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(Brushes.Black, 0),
					new RectangleGeometry(new System.Windows.Rect(0, 0, 0, 0)));
				dGroup.Children.Add(gd);
			}
			foreach (var color in colors)
			{
				var gDraw = new GeometryDrawing(new SolidColorBrush(color), new Pen(Brushes.Black, 0),
					new RectangleGeometry(new System.Windows.Rect(i*partWisth, 0, partWisth, partHeight)));
				dGroup.Children.Add(gDraw);
				i++;
			}
			dBrush.Opacity = 1;
			dBrush.Drawing = dGroup;
			return dBrush;
		}
	}
}

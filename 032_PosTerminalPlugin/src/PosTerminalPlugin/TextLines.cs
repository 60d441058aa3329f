using System.Collections.Generic;
using System.Linq;

namespace PosTerminalPlugin
{
	/// <summary>
	/// Printable text read from the printer stream, and whether the printer cut the paper after it
	/// (the end of a receipt).
	/// </summary>
	internal class TextLines
	{
		public TextLines(string text, bool isReceiptEnd)
		{
			Text = text;
			IsReceiptEnd = isReceiptEnd;
		}

		public string Text { get; }

		public bool IsReceiptEnd { get; }

		/// <summary>
		/// The text up to and with its last line break; false when the text holds no line break.
		/// </summary>
		public bool TryGetCompleteLines(out string completeLines)
		{
			var end = Text.LastIndexOf('\n');
			completeLines = end < 0 ? string.Empty : Text.Substring(0, end + 1);
			return end >= 0;
		}

		/// <summary>
		/// The lines of the text without their line breaks (a carriage return before a break is
		/// dropped with it).
		/// </summary>
		public IEnumerable<string> SplitLines()
		{
			return Text.Split('\n').Select(line => line.TrimEnd('\r'));
		}
	}
}

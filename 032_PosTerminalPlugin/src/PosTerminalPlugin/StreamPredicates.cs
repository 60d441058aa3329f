using System;
using System.Collections.Generic;

namespace PosTerminalPlugin
{
	/// <summary>
	/// The ESC/POS commands of the printer stream. A command is the prefix byte (ESC, GS, FS, DLE)
	/// followed by its code byte, written as one 16-bit value (ESC @ is 0x1B40); the prefix bytes
	/// are dropped, a command's parameters are skipped, and only the text to print is kept.
	/// </summary>
	internal static class StreamPredicates
	{
		private const int Esc = 0x1B;
		private const int Gs = 0x1D;
		private const int Fs = 0x1C;
		private const int Dle = 0x10;

		/// <summary>
		/// The prefix bytes, shifted as the first byte of a command: they are never printed.
		/// </summary>
		public static readonly HashSet<int> BlockSizes = new HashSet<int> { Esc << 8, Gs << 8, Fs << 8, Dle << 8 };

		/// <summary>
		/// Commands that print the line and feed the paper: each ends a line of the text.
		/// </summary>
		public static readonly HashSet<int> LineBreakCommands = new HashSet<int>
		{
			(Esc << 8) + 'd', // ESC d n: print and feed n lines
			(Esc << 8) + 'J', // ESC J n: print and feed n dots
		};

		/// <summary>
		/// Commands with a fixed number of parameter bytes, by command.
		/// </summary>
		public static readonly Dictionary<int, int> CodeWidths = new Dictionary<int, int>
		{
			{ (Esc << 8) + '@', 0 }, // initialize
			{ (Esc << 8) + '2', 0 }, // default line spacing
			{ (Esc << 8) + 'i', 0 }, // partial cut
			{ (Esc << 8) + 'm', 0 }, // partial cut
			{ (Esc << 8) + '!', 1 }, // print mode
			{ (Esc << 8) + '-', 1 }, // underline
			{ (Esc << 8) + '3', 1 }, // line spacing
			{ (Esc << 8) + 'E', 1 }, // emphasized
			{ (Esc << 8) + 'G', 1 }, // double strike
			{ (Esc << 8) + 'M', 1 }, // font
			{ (Esc << 8) + 'R', 1 }, // international character set
			{ (Esc << 8) + 'V', 1 }, // rotation
			{ (Esc << 8) + 'a', 1 }, // justification
			{ (Esc << 8) + 'c', 2 }, // paper sensors: ESC c 3 n, ESC c 4 n, ESC c 5 n
			{ (Esc << 8) + 'd', 1 }, // print and feed n lines
			{ (Esc << 8) + 'J', 1 }, // print and feed n dots
			{ (Esc << 8) + 't', 1 }, // code table
			{ (Esc << 8) + '{', 1 }, // upside down
			{ (Esc << 8) + '$', 2 }, // absolute position
			{ (Esc << 8) + '\\', 2 }, // relative position
			{ (Esc << 8) + 'p', 3 }, // cash drawer pulse
			{ (Gs << 8) + '!', 1 }, // character size
			{ (Gs << 8) + 'B', 1 }, // reverse printing
			{ (Gs << 8) + 'H', 1 }, // barcode text position
			{ (Gs << 8) + 'f', 1 }, // barcode text font
			{ (Gs << 8) + 'h', 1 }, // barcode height
			{ (Gs << 8) + 'w', 1 }, // barcode width
			{ (Gs << 8) + 'b', 1 }, // smoothing
			{ (Gs << 8) + 'L', 2 }, // left margin
			{ (Gs << 8) + 'W', 2 }, // print area width
			{ (Fs << 8) + '.', 0 }, // cancel Kanji mode
			{ (Fs << 8) + '&', 0 }, // Kanji mode
			{ (Fs << 8) + 'p', 2 }, // print stored logo
			{ (Dle << 8) + 0x04, 1 }, // real-time status
		};

		/// <summary>
		/// Commands whose length depends on their parameters: each handler reads the command's
		/// bytes and answers whether it reached the command's end.
		/// </summary>
		public static readonly Dictionary<int, Func<PosStreamReader, bool>> CommandHandlers =
			new Dictionary<int, Func<PosStreamReader, bool>>
			{
				{ (Gs << 8) + 'V', SkipCut },
				{ (Gs << 8) + 'k', SkipBarcode },
				{ (Gs << 8) + '(', SkipLengthPrefixed },
				{ (Gs << 8) + 'v', SkipRasterImage },
				{ (Esc << 8) + '*', SkipBitImage },
			};

		/// <summary>
		/// A paper cut: the printer has printed the whole receipt.
		/// </summary>
		public static bool IsReceiptEnd(int command)
		{
			return command == (Gs << 8) + 'V' || command == (Esc << 8) + 'i' || command == (Esc << 8) + 'm';
		}

		/// <summary>
		/// Skips count bytes; false when the stream ends before.
		/// </summary>
		public static bool SkipRecords(PosStreamReader reader, int count)
		{
			for (var i = 0; i < count; i++)
			{
				if (!reader.TryReadByte(out _))
				{
					return false;
				}
			}

			return true;
		}

		// GS V m, and GS V m n when m is 65 or 66 (feed and cut).
		private static bool SkipCut(PosStreamReader reader)
		{
			if (!reader.TryReadByte(out var mode))
			{
				return false;
			}

			return mode == 65 || mode == 66 ? SkipRecords(reader, 1) : true;
		}

		// GS k m d1...dk NUL (m 0-6), or GS k m n d1...dn (m 65-79).
		private static bool SkipBarcode(PosStreamReader reader)
		{
			if (!reader.TryReadByte(out var mode))
			{
				return false;
			}

			if (mode >= 65)
			{
				return reader.TryReadByte(out var length) && SkipRecords(reader, length);
			}

			while (reader.TryReadByte(out var value))
			{
				if (value == 0)
				{
					return true;
				}
			}

			return false;
		}

		// GS ( fn pL pH data: pL + pH * 256 bytes of data.
		private static bool SkipLengthPrefixed(PosStreamReader reader)
		{
			if (!reader.TryReadByte(out _) || !reader.TryReadByte(out var low) || !reader.TryReadByte(out var high))
			{
				return false;
			}

			return SkipRecords(reader, low + high * 256);
		}

		// GS v 0 m xL xH yL yH data: (xL + xH * 256) * (yL + yH * 256) bytes of data.
		private static bool SkipRasterImage(PosStreamReader reader)
		{
			if (!SkipRecords(reader, 2) || !reader.TryReadByte(out var xLow) || !reader.TryReadByte(out var xHigh)
				|| !reader.TryReadByte(out var yLow) || !reader.TryReadByte(out var yHigh))
			{
				return false;
			}

			return SkipRecords(reader, (xLow + xHigh * 256) * (yLow + yHigh * 256));
		}

		// ESC * m nL nH data: nL + nH * 256 columns of 1 (m 0, 1) or 3 (m 32, 33) bytes.
		private static bool SkipBitImage(PosStreamReader reader)
		{
			if (!reader.TryReadByte(out var mode) || !reader.TryReadByte(out var low) || !reader.TryReadByte(out var high))
			{
				return false;
			}

			return SkipRecords(reader, (low + high * 256) * (mode >= 32 ? 3 : 1));
		}
	}
}

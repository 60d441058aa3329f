/*
 * Declares plain data types shared by the queue counter, its events and its settings: a
 * sensitivity level, two regions given by four corners, and the count result for each zone. The
 * region structs use sequential layout with 8-byte packing, so the order of their fields fixes
 * their memory layout. DetectionResultFloat is the element type of QueueCountVisEvent.ObjCMTList.
 * QueueCountZoneData is the element type of its Data list.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;
using Gardalor;

namespace QueueCounter.Common
{
	/// <summary> Чувствительность к смещениям объектов </summary>
	/// <remarks>
	/// Используется при удалении статических объектов
	/// </remarks>
	public enum BackgroundSensitivity : int
	{
		/// <summary>
		/// Each Description holds a localization key, not display text. The members take the
		/// implicit values 0 to 4, and QueueCounterSettings stores this enum, so reordering the
		/// members changes the meaning of saved settings.
		/// </summary>
		[System.ComponentModel.Description("GUI.Tracker.PCSettingsControl.OpticalFlowSensitivityMin")]
		Minimum,
		[System.ComponentModel.Description("GUI.Tracker.PCSettingsControl.OpticalFlowSensitivityLow")]
		Low,
		[System.ComponentModel.Description("GUI.Tracker.PCSettingsControl.OpticalFlowSensitivityMed")]
		Medium,
		[System.ComponentModel.Description("GUI.Tracker.PCSettingsControl.OpticalFlowSensitivityHigh")]
		High,
		[System.ComponentModel.Description("GUI.Tracker.PCSettingsControl.OpticalFlowSensitivityMax")]
		Maximum,
	}

	/// <summary> Структура для описания области ROI </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
	public struct DetectionResult
	{
		/// <summary> Координаты первой точки </summary>
		public Int32 LeftTopX, LeftTopY;

		/// <summary> Координаты второй точки </summary>
		public Int32 LeftBottomX, LeftBottomY;

		/// <summary> Координаты третьей точки </summary>
		public Int32 RightBottomX, RightBottomY;

		/// <summary> Координаты четвертой точки</summary>
		public Int32 RightTopX, RightTopY;
	}

	/// <summary> Структура для описания области ROI (float) </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
	public struct DetectionResultFloat
	{
		/// <summary> Координаты первой точки </summary>
		public float LeftTopX, LeftTopY;

		/// <summary> Координаты второй точки </summary>
		public float LeftBottomX, LeftBottomY;

		/// <summary> Координаты третьей точки </summary>
		public float RightBottomX, RightBottomY;

		/// <summary> Координаты четвертой точки</summary>
		public float RightTopX, RightTopY;
	}

	/// <summary> Тип данных для передачи результата детекции плагинам </summary>
	[Serializable]
	public struct QueueCountZoneData
	{
		/// <summary> Координаты зоны </summary>
		public Rect ZoneRect;

		/// <summary> Количество объектов </summary>
		public int Cnt;

		/// <summary> Тревожный уровень количества объектов в заданной зоне </summary>
		public int MaxCnt;

		/// <summary> Средний уровен количества объектов в заданной зоне </summary>
		public int MedCnt;

		/// <summary> Имя </summary>
		public string Name;
	}
}

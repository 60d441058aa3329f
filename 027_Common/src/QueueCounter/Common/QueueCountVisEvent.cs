/*
 * Defines a serializable event that carries one frame's visualization data: counts per zone,
 * rectangles of people, processing rate and reference points of objects. It is one of the three
 * event types that CrowdCounterPlugin.Initialize registers with the host. The constructor stores
 * the comment and creates three empty lists, so a new event never holds a null list and a producer
 * only has to add items.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System.Windows;

namespace QueueCounter.Common
{
	/// <summary> Событие информирования о количестве объектов в очереди </summary>	
	[Serializable]
	[Gardalor.RealTimeFrameProviding.EventLocalizedName("Plugins.CrowdCounter.CrowdCountEventName")]
	[Gardalor.RealTimeFrameProviding.EventNotUseInScenarios]
	[Gardalor.RealTimeFrameProviding.EventSourceAttribute("AFB97843-1E21-432D-92D7-B7A8E271B321")]
	[System.Runtime.InteropServices.Guid("978BAAF4-0586-4728-8601-0A9FB63F5820")]
	public class QueueCountVisEvent : RawEvent
	{
		/// <summary> Данные о количестве объектов в очереди </summary>		
		public List<QueueCountZoneData> Data;
		/// <summary> Координаты людей в кадре </summary>		
		public List<Rect> ObjCoordList;
		/// <summary> Скорость обработки в кадрах в секунду </summary>		
		public double Fps;
		/// <summary> Опорные точки целевых объектов </summary>		
		public List<DetectionResultFloat> ObjCMTList;

		/// <summary>
		/// Конструктор коммуникационного события о количестве объектов в очереди
		/// </summary>
		/// <param name="comment">Строка комментария.</param>
		public QueueCountVisEvent(string comment)
		{
			Comment = comment;
			// Fps is not set here, so it stays 0 until the producer assigns it.
			Data = new List<QueueCountZoneData>();
			ObjCoordList = new List<Rect>();
			ObjCMTList = new List<DetectionResultFloat>();
		}
	}

}

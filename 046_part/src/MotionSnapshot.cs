/*
 * Records one motion event by copying the caller's image bytes and turning each motion object in
 * the map into a Rect via GetRelativeResponse; IntQuad is a separate holder for four ints.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.Analysis;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
public class IntQuad
{
	public IntQuad() { }

	public IntQuad(int i, int j, int k, int t) 
	{
		Value1 = i; Value2 = j; Value3 = k;
		Value4 = t;
	}
	
	public int Value1 = 0;
	public int Value2 = 0;
	public int Value3 = 0;
	public int Value4 = 0;
}

public class MotionSnapshot
{
	public DateTime Timestamp;
	public int Level, Mode, Channel;
	public byte[] ImageData;
	public List<Rect> MotionRects;
	
	public MotionSnapshot(DateTime timestamp, int level, int mode, int channel,
		byte[] imageData, MotionMap motionMap)
	{
		// Copying keeps later changes to the caller's buffer out of this snapshot; a null
		// imageData throws here.
		byte[] copy = new byte[imageData.Length];
		Buffer.BlockCopy(imageData, 0, copy, 0, imageData.Length);
		
		Timestamp = timestamp;
		Level = level;
		Mode = mode;
		Channel = channel;
		ImageData = copy;
		
		// With no map, MotionRects stays null rather than empty, so readers must check for null.
		if (motionMap != null) 
		{
			// Presizing to the object count avoids list growth during the loop.
			MotionRects = new List<Rect>(motionMap.motionObjects.Count);
			foreach(MotionObject motionObject in motionMap.motionObjects)
			{
				MotionRects.Add(motionObject.GetRelativeResponse());
			}
		}
	}
	
	
}

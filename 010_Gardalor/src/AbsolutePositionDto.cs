/*
 * Carries a camera's absolute pan, tilt and zoom as whole numbers, which Json.NET serializes under
 * the short keys x, y and z.
 */
using System;
using Newtonsoft.Json;

class AbsolutePositionDto
{
	[JsonProperty(PropertyName = "x")]
	public Int32 PanPosition
	{
		get => _panPosition;
		set => _panPosition = value;
	}

	[JsonProperty(PropertyName = "y")]
	public Int32 TiltPosition
	{
		get => _tiltPosition;
		set => _tiltPosition = value;
	}

	[JsonProperty(PropertyName = "z")]
	public Int32 ZoomPosition
	{
		get => _zoomPosition;
		set => _zoomPosition = value;
	}

	Int32 _panPosition;
	Int32 _tiltPosition;
	Int32 _zoomPosition;
}

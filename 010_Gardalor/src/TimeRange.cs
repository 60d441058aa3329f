/*
 * Describes one timelapse interval as two 64-bit values, from and to, for Json.NET; the code sets
 * no unit and does not enforce any order between them.
 */
using System;
using Newtonsoft.Json;

/// <summary>
/// Класс описывает интервал таймлапса.
/// </summary>
class TimeRange
{
	/// <summary>
	/// Начало интервала.
	/// </summary>
	[JsonProperty(PropertyName = "from")]
    public Int64 From
	{
		get => _from;
		set => _from = value;
	}

	/// <summary>
	/// Конец интервала.
	/// </summary>
	[JsonProperty(PropertyName = "to")]
    public Int64 To
	{
		get => _to;
		set => _to = value;
	}

	Int64 _from;
	Int64 _to;
}

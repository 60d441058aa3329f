/*
 * Read-only view of a stream: its time range, format, channel id, active flag and readiness.
 */
#region Using directives

using System;

#endregion

public interface IStreamInfo
{
  double StartTime { get; }
  ChannelFormat Format { get; }
  bool IsActive { get; }
  Guid ChannelId { get; }
  double EndTime { get; }
  bool IsReady();
}

/*
 * Handles the authenticated exportarchive request. It reads the time range and export options,
 * checks that the range is valid and that archive fragments exist, then exports the channel's
 * video for that range and streams it back as an .mp4 attachment. Exports that request timestamps
 * or the HEVC tag are serialized across all instances through a static one-slot semaphore, with a
 * bounded static list of waiting requests; other exports run immediately. When the exporter
 * returns no stream, its result text is sent instead.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RawProcessors.ExternalCommands;
using Gardalor.Config;
using Gardalor.Gui.Exporting;

[RawRequestProcessorRegInfo(NeedAuth = true, RequestProcessorType = typeof(ExportArchiveProcessor), RequestName = "exportarchive")]
internal class ExportArchiveProcessor : RawRequestProcessorBase
{
   private const int MaxQueueLength = 10;
   private const int MaxConcurrentExports = 1;
   /// <summary>
   /// Shared by every instance, and with one slot, at most one queued export runs at a time.
   /// </summary>
   private static readonly Semaphore ExportSemaphore = new Semaphore(MaxConcurrentExports, MaxConcurrentExports);
   /// <summary>
   /// Holds requests blocked on the semaphore; only its count is used, to refuse new work once ten
   /// are waiting.
   /// </summary>
   private static readonly List<ExportArchiveProcessor> WaitingExports = new List<ExportArchiveProcessor>(MaxQueueLength);
   private static readonly object QueueLock = new object();
   private readonly IChannelsConfigReader _channelsConfigReader;
   private readonly FrameDecodingService _frameDecodingService;
   private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
   private readonly IMultiServerConfigReader _multiServerConfigReader;
   private readonly PlatformServices _platformServices;
   private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

   public ExportArchiveProcessor(RequestValidator requestValidator, IAuthorizator authorizator, IChannelsConfigReader channelsConfigReader, FrameDecodingService frameDecodingService, ArchiveFramesReceiverFactory archiveFramesReceiverFabric, IMultiServerConfigReader multiServerConfigReader, PlatformServicesProvider platformServicesProvider, ITimeZoneSettingsProvider timeZoneSettingsProvider)
      : base(requestValidator, authorizator, channelsConfigReader)
   {
      _channelsConfigReader = channelsConfigReader;
      _frameDecodingService = frameDecodingService;
      _archiveFramesReceiverFactory = archiveFramesReceiverFabric;
      _multiServerConfigReader = multiServerConfigReader;
      _timeZoneSettingsProvider = timeZoneSettingsProvider;
      _platformServices = platformServicesProvider.GetPlatformServices();
   }

   public override void Process()
   {
      EventLog.Log("ExportArchive");
      ValidateRequest();
      CheckChannelAccess();
      if (!TryGetDateTimeParameter("fromtime", out DateTime fromTime)) return;
      if (!TryGetDateTimeParameter("totime", out DateTime toTime)) return;
      bool useTimestamps = GetParameter("usetimestamps", false);
      int fps = GetParameter("fps", 30);
      bool sound = GetParameter("sound", "off") == "on";
      bool exportFromDevice = GetParameter("fromdevice", false);
      bool addHvc1TagForHevc = GetParameter("addhvc1tagforhevc", false);
      if (!ValidateInterval(fromTime, toTime))
      {
         return;
      }
      // Only exports needing timestamps or the HEVC tag go through the queue. The direct path
      // passes false for needCloseSocket, and the queued path passes true.
      if (!useTimestamps && !addHvc1TagForHevc)
      {
         ExportArchive(SecChannel, fromTime, toTime, useTimestamps, fps, sound, exportFromDevice, addHvc1TagForHevc, false);
         return;
      }
      // The capacity check and the insertion share one lock, so two requests cannot both take the
      // last place.
      lock (QueueLock)
      {
         if (WaitingExports.Count >= MaxQueueLength)
         {
            SendResponse(HttpStatusCode.ServiceUnavailable, "The export queue is full. Try later.");
            return;
         }
         WaitingExports.Add(this);
      }
      // Blocks until the running export releases the slot. A request leaves the waiting list only
      // after it acquires the slot, so a running export no longer counts toward the limit.
      ExportSemaphore.WaitOne();
      lock (QueueLock)
      {
         WaitingExports.Remove(this);
      }
      try
      {
         ExportArchive(SecChannel, fromTime, toTime, useTimestamps, fps, sound, exportFromDevice, addHvc1TagForHevc, true);
      }
      finally
      {
         // Released in finally, so an export that throws does not leave later requests blocked.
         ExportSemaphore.Release();
      }
   }

   private bool ValidateInterval(DateTime fromTime, DateTime toTime)
   {
      if (fromTime >= toTime)
      {
         SendResponse(HttpStatusCode.BadRequest, "Parameter \"totime\" must be greater than parameter \"fromtime\"");
         return false;
      }
      // The span may be at most one hour: 10:00:00 to 11:00:00 passes, but 10:00:00 to 11:00:01
      // (3601 s) is rejected.
      if ((toTime - fromTime).TotalSeconds > 3600)
      {
         SendResponse(HttpStatusCode.BadRequest, string.Format("The time interval should not exceed {0} seconds", 3600));
         return false;
      }
      AuthInfo authInfo = CurrentUser.GetAuthInfo();
      // At least one archive fragment must exist in the range; otherwise the reply is 404.
      if (_archiveFramesReceiverFactory.CreateFragmentsReceiver(authInfo).GetOriginalFragments(ChannelId, fromTime, toTime, 50000, authInfo).Count == 0)
      {
         SendResponse(HttpStatusCode.NotFound, "Archive not found");
         return false;
      }
      return true;
   }

   private void ExportArchive(IChannelDescription channel, DateTime fromTime, DateTime toTime, bool useTimestamps, double fps, bool sound, bool exportFromDevice, bool addHvc1TagForHevc, bool needCloseSocket)
   {
      ArchiveEditor editor = new ArchiveEditor(_archiveFramesReceiverFactory, _channelsConfigReader, _multiServerConfigReader, base.User);
      TimeZoneInfo timeZoneInfo = _timeZoneSettingsProvider.GetCameraTimeZoneOrLocal(channel.Id);
      Guid channelId = channel.Id;
      string channelName = channel.Name;
      Guid devTypeId = channel.DevTypeId;
      // The request uses rotation mode 0 and whichever time zone the provider returns for the
      // camera.
      ArchiveRequest exportInfo = new ArchiveRequest(channelId, channelName, addHvc1TagForHevc, RotationModes.RotationMode0, devTypeId, exportFromDevice, timeZoneInfo, new Gardalor.Action_.TimeInterval(fromTime, toTime));
      using (ArchiveExporter exportVideoProcessor = new ArchiveExporter(_frameDecodingService, editor, _timeZoneSettingsProvider))
      {
         using (System.IO.Stream stream = exportVideoProcessor.Export(exportInfo, exportFromDevice, fps, useTimestamps, needCloseSocket, sound))
         {
            // A null stream means there is nothing to download; the exporter's Result is then
            // reported as text with status 200.
            if (stream != null)
            {
               // Each bound is formatted as day-month-year_hour:minute:second, the two are joined
               // by a dash, and .mp4 is appended.
               string name = fromTime.ToString("dd-MM-yyyy_hh:mm:ss") + "-" + toTime.ToString("dd-MM-yyyy_hh:mm:ss") + ".mp4";
               SendFile(stream, name);
            }
            else
            {
               SendResponse(HttpStatusCode.OK, exportVideoProcessor.Result.ToString());
            }
         }
      }
   }

   private void SendFile(System.IO.Stream fileStream, string fileName)
   {
      using (ResponseOutputStream outputStream = _platformServices.CreateResponseOutputStream(GetHttpResponse().GetOutputStream(), 5, 0))
      {
         // Length is read up front for Content-Length, so the stream must support Length; chunked
         // encoding is switched off to match.
         GetHttpResponse().SetContentLength(fileStream.Length);
         GetHttpResponse().SetSendChunked(false);
         GetHttpResponse().SetContentType("application/octet-stream");
         GetHttpResponse().AddHeader("Content-disposition", "attachment; filename=" + fileName);

         // A 2 MiB copy buffer; the loop ends when Read returns 0 at the end of the stream.
         byte[] buffer = new byte[2097152];
         int count;
         while ((count = fileStream.Read(buffer, 0, buffer.Length)) > 0)
         {
            outputStream.Write(buffer, 0, count, true);
         }
      }
   }
}

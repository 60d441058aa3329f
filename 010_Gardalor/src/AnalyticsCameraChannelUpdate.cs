/*
 * Turns an AnalyticsCameraInfo into a SecChannel and puts it into the server configuration,
 * replacing any channel that has the same camera id. ApplyOperationOnConfig removes the old
 * channel, builds the new one with ConvertToSecChannel, then adds it under the root object. The
 * added channel is bound to the server given by the asId, and the first user group is granted
 * configure, real-time and archive access. The channel always points at the loopback address with
 * archiving off and analysts on. Stream, analyst, motion-detection and perspective data are copied
 * only when the matching input section is non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.VideoAnalyticsServer;

//Класс команды на добавление конфигурации камеры в конфигурацию сервера
internal class AnalyticsCameraChannelUpdate : ConfigOperation
{
    /// <summary>
    /// Device type id given to every channel this operation builds.
    /// </summary>
    private const string CAMERA_DEV_TYPE_GUID = "7B5D4376-F650-4A9B-8A53-C4157A5A0FA1";


    //Список идентификаторов аналитик, которые не требуется добавлять в конфигурацию.
    private static readonly List<Guid> _noFileEventReceiverAdditionListIds = new List<Guid>
    {
        Guid.Parse("BB3B38A2-22D4-41B1-A577-32F2CF109F2B")
    };

    private readonly AnalyticsCameraInfo _cameraInfo;
    private readonly Guid _asId;


    public AnalyticsCameraChannelUpdate(
        AnalyticsCameraInfo     cameraInfo,
        Guid                    asId)
    {
        _cameraInfo = cameraInfo;
        _asId    = asId;
    }


    private AnalyticsCameraInfo CameraInfo
    {
        get { return _cameraInfo; }
    }


    private Guid AsId
    {
        get { return _asId; }
    }


    public override void ApplyOperationOnConfig(CommonConfig config)
    {
        // Removing first makes the operation a replace, so the channel is rebuilt from the current
        // camera info rather than merged with an older entry.
        RemoveSecChannelFromConfig(config, CameraInfo.CameraId);
        SecChannel secChannel = ConvertToSecChannel(CameraInfo);
        AddSecChannelToConfig(config, secChannel);
    }


    private void RemoveSecChannelFromConfig(CommonConfig config, Guid cameraId)
    {
        // An absent channel is a no-op, and no change notification is sent.
        if (!config.ChannelsConfig.HasSecChannel(cameraId))
            return;
        config.ChannelsConfig.RemoveSecChannel(cameraId);
        config.NotifyChannelsConfigChanged();
    }


    //Добавляет камеру в конфигурацию сервера
    private void AddSecChannelToConfig(CommonConfig config, SecChannel secChannel)
    {
        // The new channel is always attached to the root object of the channel tree.
        SecObject owner = config.ChannelsConfig.RootSecObject;
        // Only this first group receives the rights granted below.
        UserGroup userGroup = config.UserGroups.First();
        config.ChannelsConfig.AddChannel(owner, secChannel);
        config.NotifyChannelsConfigChanged();
        // The channel is bound and its rights are granted only after it has been added and the
        // change announced.
        config.BindChannelToServer(secChannel.Id, AsId);
        config.AllowChannelToConfigure(secChannel.Id, userGroup);
        config.AllowRTchannel(secChannel.Id, userGroup);
        config.AllowArchiveChannel(secChannel.Id, userGroup);
        config.CheckConfigIntegrityAndFixIfCan();
    }


    //Метод выполняет конвертирование AnalyticsCameraInfo в SecChannel
    private SecChannel ConvertToSecChannel(AnalyticsCameraInfo cameraInfo)
    {
        SecChannel convertedCamera = new SecChannel()
        {
            DevTypeId = Guid.Parse(CAMERA_DEV_TYPE_GUID),
            Id = cameraInfo.CameraId,
            Ip = "127.0.0.1",
            Login = AuthInfo.GetDefault().UserName,
            Name = "VideoAnalyticsServerCamera",
            AnalyzeTemp = cameraInfo.AnalyzeTemp,

            UseAnalysts = true,
            ArchiveEnabled = false,
            IsUseAnalyzeTemp = true,
            IsMotionDetectorEnabled = false,
            PerspectiveEnable = false
        };

        //Установка видеопотока для детектора и анализа
        if (cameraInfo.StreamSettings != null)
        {
            // One stream serves both detection and analysis: with stream type S, AnalyseStreamType
            // becomes S and StreamsSettings[S] is enabled with the MotionDetector and VMDA roles.
            StreamTypes streamType = cameraInfo.StreamSettings.StreamType;
            convertedCamera.AnalyseStreamType = streamType;
            CameraStreamSettings streamSettings = new CameraStreamSettings(streamType)
            {
                IsEnabled = true,
                Parameters = cameraInfo.StreamSettings,
                RotationMode = cameraInfo.StreamRotationMode
            };
            convertedCamera.StreamsSettings[streamType] = streamSettings;
            convertedCamera.StreamsSettings[streamType].StreamRoles.Add(CameraStreamRole.MotionDetector);
            convertedCamera.StreamsSettings[streamType].StreamRoles.Add(CameraStreamRole.VMDA);
        }


        //Установка аналитик
        if (cameraInfo.AnalystsSettings != null)
        {
            // The ids come from AttachedAnalystsForEditing, but the loop runs only when
            // AnalystsSettings is non-null.
            foreach (Guid analystId in cameraInfo.AttachedAnalystsForEditing)
            {
                // Listed ids and the one checked next are left off the channel, along with their
                // settings.
                if (_noFileEventReceiverAdditionListIds.Contains(analystId))
                    continue;
                if (analystId == Guid.Parse("62389AA2-1481-4278-BB15-AC4996BF4418"))
                    continue;
                // Each kept analyst is added to both the attached list and the settings map, so
                // the two stay in step.
                byte[] analystSettings = cameraInfo.AnalystsSettings[analystId];
                convertedCamera.AttachedAnalystsForEditing.Add(analystId);
                convertedCamera.AnalystsSettings.Add(analystId, analystSettings);
            }
        }

        //Установка параметров детектора
        if (cameraInfo.MotionDetectionSettings != null)
        {
            convertedCamera.MdConfigMode = cameraInfo.MotionDetectionSettings.ConfigurationMode;
            // This overrides the false set in the initializer, so detection is on only if the
            // input enables it.
            convertedCamera.IsMotionDetectorEnabled = cameraInfo.MotionDetectionSettings.IsEnabled;
            convertedCamera.MotionStartEndEventEnabled = cameraInfo.MotionDetectionSettings.StartEndEventEnabled;
            convertedCamera.IsCamMDEnabled = cameraInfo.MotionDetectionSettings.IsCameraMotionDetectorUsed;
            foreach (MDZoneDef zone in cameraInfo.MotionDetectionSettings.DetectingZones)
                convertedCamera.AddZone(zone);
        }

        if (cameraInfo.PerspectiveSettings != null)
        {
            // Perspective is switched on only when settings are supplied; otherwise the
            // initializer leaves it off.
            convertedCamera.PerspectiveEnable = true;
            convertedCamera.PerspectiveSettings = cameraInfo.PerspectiveSettings;
        }

        return convertedCamera;
    }
}

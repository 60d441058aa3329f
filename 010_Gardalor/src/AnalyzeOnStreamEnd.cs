/*
 * Declares the analytics-server exception with the usual constructor set, plus a config operation
 * that deletes a camera's channel by id. The removal can be repeated: when the channel is absent,
 * the configuration is left untouched and no change notification is sent.
 */
using Gardalor;
using Gardalor.Config;

/// <summary>
/// Ошибка сервера видеоаналитики.
/// </summary>
public class AnalyticsServerException : GardalorException
{
    public AnalyticsServerException()
    {
    }


    public AnalyticsServerException(string message) : base(message)
    {
    }


    public AnalyticsServerException(string message, System.Exception innerException) : base(message, innerException)
    {
    }


    /// <summary>
    /// Serialization constructor, passed to the base exception so that instances can be rebuilt
    /// from serialized data.
    /// </summary>
    protected AnalyticsServerException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }
}


//Класс команды на удаление конфигурации камеры из конфигурации сервера
internal class RemoveCameraChannelOperation : ConfigOperation
{
    private readonly System.Guid _cameraId;


    public RemoveCameraChannelOperation(System.Guid cameraId)
    {
        _cameraId = cameraId;
    }


    private System.Guid CameraId
    {
        get { return _cameraId; }
    }


    public override void ApplyOperationOnConfig(CommonConfig config)
    {
        ChannelsConfig channelsConfig = config.ChannelsConfig;
        if (!channelsConfig.HasSecChannel(CameraId))
            return;
        channelsConfig.RemoveSecChannel(CameraId);
        // Listeners are notified only when a channel was actually removed.
        config.NotifyChannelsConfigChanged();
    }
}

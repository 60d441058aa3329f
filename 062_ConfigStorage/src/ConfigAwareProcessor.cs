using Gardalor.Config;
using Newtonsoft.Json;

/// <summary>
/// A raw HTTP processor that answers only once the server has its config: its CreateResponse gives the
/// answer (text as it is, any other object as JSON); before there is a config it answers 503.
/// </summary>
internal abstract class ConfigAwareProcessor : HttpHandlerBase
{
    private readonly ICommonConfigReader _commonConfigReader;

    protected ConfigAwareProcessor(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
    }

    protected abstract object CreateResponse(HttListenerContextWrapper context);

    public override void ProcessRequest()
    {
        try
        {
            _commonConfigReader.GetCommonConfig();
        }
        catch (CommonConfigNotFoundException)
        {
            SendResponse(System.Net.HttpStatusCode.ServiceUnavailable, "The server is not configured");
            return;
        }
        object response = CreateResponse(new HttListenerContextWrapper(Context));
        SendResponse(System.Net.HttpStatusCode.OK, response as string ?? JsonConvert.SerializeObject(response));
    }
}

using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Gardalor.ClientServer.RawProcessors.MotionFragments;
using Newtonsoft.Json;

/// <summary>
/// What a web API request asks of the answer's form: the JSONP callback ("callback" parameter,
/// where the handler allows one) that wraps it.
/// </summary>
public class RequestContext
{
    private RequestContext(string jsonCallBack)
    {
        JsonCallBack = jsonCallBack;
    }

    /// <summary>The JSONP callback, or null.</summary>
    public string JsonCallBack { get; }

    public static RequestContext Create(Dictionary<string, string> parameters, NameValueCollection headers, bool allowJsonCallBack)
    {
        string callBack;
        if (!allowJsonCallBack || parameters == null || !parameters.TryGetValue("callback", out callBack) || string.IsNullOrEmpty(callBack))
        {
            callBack = null;
        }
        return new RequestContext(callBack);
    }

    /// <summary>The fragments as a JSON array of {"cameraId", "fromTime", "toTime"}, times in UTC ISO 8601.</summary>
    public string MotionFragmentsToJson(List<MotionFragment> fragments)
    {
        return JsonConvert.SerializeObject(fragments.Select(fragment => new
        {
            cameraId = fragment.CameraId,
            fromTime = fragment.FromTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
            toTime = fragment.ToTimeUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"),
        }));
    }
}

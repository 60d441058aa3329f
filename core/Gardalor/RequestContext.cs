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

    /// <summary>The content type the answer is sent in: XML when the request's Accept header asks for it, else JSON.</summary>
    public string ContentType { get; private set; } = "application/json";

    /// <summary>The answer in the request's content type (XML under a "Response" element), wrapped in the JSONP callback when there is one.</summary>
    public string Serialize(object value)
    {
        string json = JsonConvert.SerializeObject(value);
        if (ContentType == "application/xml")
        {
            return JsonConvert.DeserializeXNode("{\"Result\":" + json + "}", "Response").ToString();
        }
        return JsonCallBack == null ? json : JsonCallBack + "(" + json + ")";
    }

    public static RequestContext Create(Dictionary<string, string> parameters, NameValueCollection headers, bool allowJsonCallBack)
    {
        string callBack;
        if (!allowJsonCallBack || parameters == null || !parameters.TryGetValue("callback", out callBack) || string.IsNullOrEmpty(callBack))
        {
            callBack = null;
        }
        string accept = headers == null ? null : headers["Accept"];
        return new RequestContext(callBack)
        {
            ContentType = accept != null && accept.Contains("application/xml") ? "application/xml" : "application/json"
        };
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

using Newtonsoft.Json;
using FluentFTP;
using System.Text;

class EventDeserializer
{
    public LanvizaEventRecord Deserialize(byte[] i)
    {
        // Each packet is decoded as UTF-8 JSON; a null result passes on to handlers as it is.
        string j = System.Text.Encoding.UTF8.GetString(i);
        LanvizaEventRecord k = Newtonsoft.Json.JsonConvert.DeserializeObject<LanvizaEventRecord>(j);
        return k;
    }
}

/*
 * Turns each received packet into an event record by reading its bytes as UTF-8 JSON.
 */
using Newtonsoft.Json;
using FluentFTP;
using System.Text;

class EventDeserializer
{
    public LanvizaEventRecord Deserialize(byte[] packet)
    {
        string json = System.Text.Encoding.UTF8.GetString(packet);
        return Newtonsoft.Json.JsonConvert.DeserializeObject<LanvizaEventRecord>(json);
    }
}

/*
 * Holds one access-control event read from or written to JSON with Newtonsoft.Json. Each
 * JsonProperty attribute fixes the JSON key, so property names can differ from the keys; PinCode,
 * for example, maps to "pin".
 */
using Newtonsoft.Json;

namespace ZkBioSecurity.Common
{
    public class AccessEventRecord
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// The time stays as raw JSON text and nothing here parses it, so callers must convert it
        /// and cope with whatever format arrives.
        /// </summary>
        [JsonProperty("eventTime")]
        public string EventTime { get; set; }
        [JsonProperty("pin")]
        public string PinCode { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        [JsonProperty("deptName")]
        public string DepartmentName { get; set; }
        [JsonProperty("areaName")]
        public string AreaName { get; set; }
        [JsonProperty("cardNo")]
        public string CardNumber { get; set; }
        [JsonProperty("devSn")]
        public string DeviceSerialNumber { get; set; }
        [JsonProperty("verifyModeName")]
        public string VerifyMode { get; set; }
        [JsonProperty("eventName")]
        public string EventName { get; set; }
        [JsonProperty("eventPointName")]
        public string EventPointName { get; set; }
        [JsonProperty("readerName")]
        public string ReaderName { get; set; }
        [JsonProperty("accZone")]
        public string AccessZone { get; set; }
        [JsonProperty("devName")]
        public string DeviceName { get; set; }
        [JsonProperty("logId")]
        public string LogId { get; set; }
        /// <summary>
        /// The only non-string property. When the JSON has no "eventNo" key it keeps the default 0,
        /// so 0 cannot tell a missing number from a real one.
        /// </summary>
        [JsonProperty("eventNo")]
        public int EventNumber { get; set; }
        [JsonProperty("eventLevel")]
        public string EventLevel { get; set; }
        [JsonProperty("doorName")]
        public string DoorName { get; set; }
    }
}

/*
 * Implements the reply envelope, binding Code, Message and Data to the JSON keys code, message and
 * data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZkBioSecurity.Common.Devices.Dto
{
    class Response<T> : IResponse<T>
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public List<T> Data { get; set; }
    }
}

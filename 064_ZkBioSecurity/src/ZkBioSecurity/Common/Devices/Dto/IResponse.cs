/*
 * Generic reply envelope holding a code, a message and a typed data list.
 */
using System.Collections.Generic;

namespace ZkBioSecurity.Common.Devices.Dto
{
    interface IResponse<T>
    {
        string Code { get; set; }

        string Message { get; set; }

        List<T> Data { get; set; }
    }
}

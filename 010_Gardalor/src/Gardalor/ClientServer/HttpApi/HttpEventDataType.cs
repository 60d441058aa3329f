/*
 * Type tags for HTTP event data values, numbered from 0 for Primitive through 8 for Unknow.
 */
using System;

namespace Gardalor.ClientServer.HttpApi
{
    public enum HttpEventDataType
    {
        Primitive = 0,
        DateTime,
        VarChar,
        Blob,
        String,
        Guid,
        EnumCollection,
        TimeStamp,
        Unknow
    }
}

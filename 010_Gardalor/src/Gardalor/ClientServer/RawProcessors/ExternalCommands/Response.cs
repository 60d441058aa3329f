/*
 * Code and message pair, serialized as the body of formatted replies.
 */
using System;

namespace Gardalor.ClientServer.RawProcessors.ExternalCommands
{
   [Serializable, GardalorSerializable]
   public class Response
   {
      public int Code { get; set; }

      public string Message { get; set; }
   }
}

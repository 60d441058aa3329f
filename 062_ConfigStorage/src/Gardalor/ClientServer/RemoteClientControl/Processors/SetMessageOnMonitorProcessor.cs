using System;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>
    /// Has a desktop client show a message on a monitor; also the outside command
    /// /command?type=setmessageonmonitor&amp;monitorid=...&amp;message=....
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SetMessageOnMonitorProcessor : ClientSideProcessor
    {
        public string Message { get; set; }

        protected override void ReadArguments()
        {
            base.ReadArguments();
            string message;
            if (Arguments.TryGetValue("message", out message))
            {
                Message = message;
            }
        }

        public override bool ValidateArguments()
        {
            return base.ValidateArguments() && !string.IsNullOrEmpty(Message);
        }
    }
}

namespace PaxtonPlugin.EventReceiving.LiveEvent
{
    /// <summary>One live event of the Paxton server: what happened, to whom, where and who operated.</summary>
    public class LiveEventModel
    {
        public int EventType { get; set; }

        public int EventSubType { get; set; }

        public string TokenType { get; set; }

        public int TokenNumber { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public int DeviceId { get; set; }

        public int DoorId { get; set; }

        public int OperatorId { get; set; }

        public string AreaName { get; set; }

        public string Details { get; set; }
    }
}

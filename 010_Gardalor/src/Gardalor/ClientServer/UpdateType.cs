namespace Gardalor.ClientServer
{
    /// <summary>The update a client asks for: how urgent, for which bitness, of what.</summary>
    public struct UpdateType
    {
        public AutoUpdateLevels UpdateLevel { get; set; }

        public bool Is64Bit { get; set; }

        public AutoUpdateType UpdateTargetType { get; set; }
    }
}
